/*
 * Sends one UTF-8 text command over a new TCP connection and reports success when the reply
 * contains "OK". An exception while parsing the address, connecting, writing or reading yields
 * false.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace BrivaNix.HelpFunc
{
    public class NetworkSend
    {
        public static bool CommandSend(string ip, int port, string cmd)
        {
            TcpClient tcp = new TcpClient();
            bool sndResult = false;

            try
            {
                IPEndPoint ipep = new IPEndPoint(IPAddress.Parse(ip), port);
                tcp.Connect(ipep);
                NetworkStream ns = tcp.GetStream();
                byte[] senddata = Encoding.UTF8.GetBytes(cmd);

                ns.Write(senddata, 0, senddata.Length);
                ns.Flush();

                byte[] data = new byte[1024];
                // Only a single Read of up to 1024 bytes is checked, so an "OK" that arrives in a
                // later packet is not seen.
                ns.Read(data, 0, data.Length);

                string s = Encoding.UTF8.GetString(data);

                if (s.IndexOf("OK") != -1)
                {
                    sndResult = true;
                }

                ns.Close();

                return sndResult;
            }
            catch
            {
                return false;
            }
        }
    }
}
