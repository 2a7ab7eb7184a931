using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BrivaNix.HelpFunc;
using Xunit;

namespace BrivaNix.Tests
{
    public class NetworkSendTests
    {
        // Accepts one connection, reads what the sender wrote and answers with reply.
        private static Task<string> Answer(TcpListener listener, string reply)
        {
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream ns = client.GetStream();
                    byte[] buffer = new byte[1024];
                    int n = ns.Read(buffer, 0, buffer.Length);
                    byte[] answer = Encoding.UTF8.GetBytes(reply);
                    ns.Write(answer, 0, answer.Length);
                    return Encoding.UTF8.GetString(buffer, 0, n);
                }
            });
        }

        [Fact]
        public async Task CommandSend_DeliversTheCommandAndAcceptsOK()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> received = Answer(listener, "OK");
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;

                Assert.True(NetworkSend.CommandSend("127.0.0.1", port, "13,5,"));
                Assert.Equal("13,5,", await received);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
