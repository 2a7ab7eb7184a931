/*
 * These tests check NetworkSend.CommandSend against a one-shot loopback listener. They show that
 * the command arrives as UTF-8 text, that the result is true only when the reply contains OK, and
 * that it is false when nothing is listening. The Send helper accepts the connection on a Task, so
 * CommandSend can connect from the test thread.
 */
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
        /// <summary>
        /// Sends cmd to a listener on 127.0.0.1 that reads what comes and answers reply. Gives
        /// CommandSend's result and puts what the listener read in received.
        /// </summary>
        private static bool Send(string cmd, string reply, out string received)
        {
            // Port 0 lets the operating system choose a free port, which is read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Task<string> read = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream ns = client.GetStream();
                        byte[] buffer = new byte[1024];
                        // A single Read takes whatever has arrived, up to 1024 bytes. The short
                        // commands used here fit in that.
                        int n = ns.Read(buffer, 0, buffer.Length);
                        byte[] answer = Encoding.UTF8.GetBytes(reply);
                        ns.Write(answer, 0, answer.Length);
                        return Encoding.UTF8.GetString(buffer, 0, n);
                    }
                });
                bool result = NetworkSend.CommandSend("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, cmd);
                // GetResult waits for the listener task and rethrows its exception directly rather
                // than wrapped in an AggregateException.
                received = read.GetAwaiter().GetResult();
                return result;
            }
            finally
            {
                // Stopping the listener in finally frees the port even when CommandSend throws.
                listener.Stop();
            }
        }

        [Fact]
        public void CommandSend_DeliversTheCommandAndAcceptsOK()
        {
            string received;

            Assert.True(Send("13,5,", "OK", out received));
            Assert.Equal("13,5,", received);
        }

        [Fact]
        public void CommandSend_IsFalseWhenTheAnswerHasNoOK()
        {
            string received;

            // "FAIL" does not contain "OK", so the result must be false.
            Assert.False(Send("13,5,", "FAIL", out received));
        }

        [Fact]
        public void CommandSend_IsFalseWhenNothingListens()
        {
            // Binding and then stopping the listener gives a port that was just free and now has
            // no listener, so the connection is refused.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.False(NetworkSend.CommandSend("127.0.0.1", port, "13,5,"));
        }
    }
}
