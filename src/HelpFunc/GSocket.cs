/*
 * Runs a TCP server on a port, 1976 by default, and serves one numbered command per connection,
 * each on its own thread. It serves only connections from the address in the ComputerInfo passed
 * to SetCmp. A command is a comma-separated line that starts with a number. Depending on that
 * number, run receives lines into a file, sends an XML file back line by line, or parses a value,
 * then notifies MainWindow. The setters must be called before a client connects, because run reads
 * their fields directly. The handler threads set fileCheck and TempCheck, and the setters or
 * ResetFileCheck clear them, so other code can poll whether a transfer finished.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;

namespace BrivaNix.HelpFunc
{
    public class GSocket
    {
        private int port;
        /// <summary>
        /// The file that commands 1 and 14 write into; SetFileName sets it and also creates its
        /// folder.
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// Commands 8 and 16 write the incoming data to tempPath first and move it to this path
        /// only after the end marker arrives.
        /// </summary>
        private string realPath;
        private string tempPath;
        TcpListener listener;
        /// <summary>
        /// Worker threads set this to true when a command 1 or 14 file completes or a command 13
        /// value arrives.
        /// </summary>
        public bool fileCheck;
        /// <summary>
        /// Set to true once a command 16 file has been moved into realPath.
        /// </summary>
        public bool TempCheck;
        private int QBoost;
        /// <summary>
        /// The folder that holds Freq.xml and volt.xml; command 2 sends its text to the client. If
        /// it is null or empty when command 15 or 19 runs, it is filled with the entry assembly's
        /// folder and kept.
        /// </summary>
        private string cmdPath;
        private MainWindow mw;
        /// <summary>
        /// True while the listener is running; CheckState reads it.
        /// </summary>
        private bool flag;
        CancellationTokenSource cts = new CancellationTokenSource();
        /// <summary>
        /// Must be set through SetCmp before any client connects, since run reads target.IPAddr for
        /// every connection.
        /// </summary>
        private ComputerInfo target;
        public GSocket()
        {
            port = 1976;
        }

        public GSocket(int Port)
        {
            port = Port;
        }

        public void SetMainWindows(MainWindow win)
        {
            mw = win;
        }

        public void SetCommandPath(string path)
        {
            cmdPath = path;
        }

        /// <summary>
        /// Also clears TempCheck, so a later true means a file arrived after this call.
        /// </summary>
        public void SetDynFileName(string real, string temp)
        {
            realPath = real;
            tempPath = temp;
            TempCheck = false;
        }

        /// <summary>
        /// Creates the destination folder up front so commands 1 and 14 can open the file, and
        /// clears fileCheck.
        /// </summary>
        public void SetFileName(string file)
        {
            fileName = file;
            FileInfo fi = new FileInfo(fileName);
            if (!Directory.Exists(fi.DirectoryName))
            {
                Directory.CreateDirectory(fi.DirectoryName);
            }
            fileCheck = false;
        }

        public void SetCmp(ComputerInfo info)
        {
            target = info;
        }

        /// <summary>
        /// Blocks the calling thread, accepting clients and starting run on a new thread for each
        /// one. Any accept error, including the one raised when Close stops the listener, ends the
        /// loop. If binding or starting the listener fails, flag is set to false.
        /// </summary>
        public void StartListener()
        {
            try
            {
                listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
                flag = true;
                while (true)
                {
                    try
                    {
                        TcpClient tcp = listener.AcceptTcpClient();
                        Thread t = new Thread(run);
                        t.Start(tcp);
                    }
                    catch(Exception)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
            }
        }

        /// <summary>
        /// Returns the integer before the first comma, so "13,250," gives 13. Returns -1 when the
        /// text has no comma. A non-numeric prefix makes int.Parse throw, and run's catch absorbs
        /// the exception.
        /// </summary>
        public int Get_Fun_Sel(string Command_Str)
        {
            int ret = -1;

            int CommandStartPos = Command_Str.IndexOf(",");
            if (CommandStartPos != -1)
            {
                ret = int.Parse(Command_Str.Substring(0, CommandStartPos));
            }
            return ret;
        }

        public void Get_Remote_IP(string Command_Str)
        {
            int Start_Flag_Pos = 0;
            int Last_Flag_Pos = -1;
            int Next_Flag_Pos = -1;

            int state = 0;
            int Port;
            string IP;

            while (true)
            {
                Last_Flag_Pos = Command_Str.IndexOf(",", Start_Flag_Pos);
                if (Last_Flag_Pos == -1)
                {
                    break;
                }
                Start_Flag_Pos = Last_Flag_Pos + 1;
                Next_Flag_Pos = Command_Str.IndexOf(",", Start_Flag_Pos);
                if (Next_Flag_Pos != -1)
                {
                    switch (state)
                    {
                        case 0:
                            state = 1;
                            break;
                        case 1:
                            state = 2;
                            Port = int.Parse(Command_Str.Substring(Start_Flag_Pos, Next_Flag_Pos - Start_Flag_Pos));
                            break;
                        case 2:
                            IP = Command_Str.Substring(Start_Flag_Pos, Next_Flag_Pos - Start_Flag_Pos);
                            state = 3;
                            break;
                    }
                }
            }
        }

        public int GetQBoost()
        {
            return QBoost;
        }

        /// <summary>
        /// Handles one connection. It rejects any peer other than target.IPAddr, sends OK, reads
        /// one command line and acknowledges it, then acts on the command number. All exceptions
        /// are swallowed, and the socket is closed in finally.
        /// </summary>
        public void run(object param)
        {
            TcpClient tcp = (TcpClient)param;
            IPEndPoint ipEnd = (IPEndPoint)tcp.Client.RemoteEndPoint;
            // The addresses are compared as text, so target.IPAddr must be written exactly as
            // IPAddress.ToString() formats it.
            if (ipEnd.Address.ToString() != target.IPAddr)
            {
                tcp.Close();
                return;
            }
            try
            {
                NetworkStream networkStream = tcp.GetStream();
                StreamReader reader = new StreamReader(networkStream);
                StreamWriter writer = new StreamWriter(networkStream);
                string data = "";

                writer.Write("OK\r\n");
                writer.Flush();

                // If the client closes before sending a command, data is null and nothing is
                // dispatched.
                data = reader.ReadLine();
                writer.Write("OK\r\n");
                writer.Flush();
                int selNum;
                if (data != null)
                do
                {
                    selNum = Get_Fun_Sel(data);
                    switch (selNum)
                    {
                        // These command numbers get the earlier OK and no further action.
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                            break;
                        case 0:
                            {
                                Get_Remote_IP(data);
                            }
                            break;

                        // Receives lines until one contains "1,OK," or "14,OK,". Each line is
                        // written to fileName without its line break and then acknowledged, so
                        // "<a>", "<b>", "1,OK," stores "<a><b>". Only the end marker sets
                        // fileCheck and notifies MainWindow; a closed stream leaves a partial file
                        // with no notice.
                        case 1:
                        case 14:
                            {
                                StreamWriter sw = new StreamWriter(new FileStream(fileName, FileMode.Create));
                                while (networkStream.CanRead)
                                {
                                    data = reader.ReadLine();
                                    if (data != null)
                                    {
                                        if (data.IndexOf("1,OK,") == -1 && data.IndexOf("14,OK,") == -1)
                                        {
                                            sw.Write(data);
                                            writer.Write("OK\r\n");
                                            writer.Flush();
                                        }
                                        else
                                        {
                                            sw.Close();
                                            fileCheck = true;
                                            mw.UpdateTunnerInfo(fileName);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        sw.Close();
                                        break;
                                    }
                                }
                            }
                            break;
                        case 2:
                            // Sends cmdPath between <BIOS> tags and reads one reply line after
                            // each part to keep the exchange in step. The final "2,OK," has no
                            // line break.
                            writer.Write("<BIOS>\r\n");
                            writer.Flush();
                            data = reader.ReadLine();
                            writer.Write(cmdPath);
                            writer.Flush();
                            data = reader.ReadLine();
                            writer.Write("</BIOS>\r\n");
                            writer.Flush();
                            data = reader.ReadLine();
                            writer.Write("2,OK,");
                            writer.Flush();
                            break;

                        // Uses the same receive loop as command 1 but writes into tempPath. On the
                        // "8,OK," marker the file is moved to realPath, which must not already
                        // exist for the move to succeed. No flag or window update follows.
                        case 8:
                            {
                                StreamWriter sw = new StreamWriter(new FileStream(tempPath, FileMode.Create));
                                while (networkStream.CanRead)
                                {
                                    data = reader.ReadLine();
                                    if (data != null)
                                    {
                                        if (data.IndexOf("8,OK,") == -1)
                                        {
                                            sw.Write(data);
                                            writer.Write("OK\r\n");
                                            writer.Flush();
                                        }
                                        else
                                        {
                                            sw.Close();
                                            FileInfo file = new FileInfo(tempPath);
                                            file.MoveTo(realPath);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        sw.Close();
                                        break;
                                    }
                                }
                            }
                            break;

                        case 13:
                            {
                                string cstr;
                                // Takes the second comma-separated field as the value, so
                                // "13,250," gives 250. With only one comma, the second IndexOf
                                // returns -1 and Substring throws, which ends the connection
                                // silently.
                                cstr = data;
                                cstr = cstr.Substring(cstr.IndexOf(",") + 1);
                                cstr = cstr.Substring(0, cstr.IndexOf(","));
                                QBoost = int.Parse(cstr);
                                fileCheck = true;
                                mw.UpdateQBoostValueBySocket(QBoost);
                            }
                            break;


                        case 15:
                            {
                                // Falls back to the executable's folder and keeps the result in
                                // cmdPath for later commands.
                                if (cmdPath == "" || cmdPath == null)
                                {
                                    cmdPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                                }
                                StreamReader sr = new StreamReader(new FileStream(cmdPath + "/Freq.xml", FileMode.Open));

                                // Streams the file line by line, adding back the line break and
                                // reading one reply line from the client after each line sent. It
                                // then ends with "15,OK,".
                                while ((data = sr.ReadLine()) != null)
                                {
                                    data = data + "\r\n";
                                    writer.Write(data);
                                    writer.Flush();
                                    data = reader.ReadLine();
                                }
                                writer.Write("15,OK,\r\n");
                                writer.Flush();

                                sr.Close();
                            }
                            break;

                        // Works like command 8, except that any existing realPath is deleted
                        // before the move. Afterwards it sets TempCheck and asks MainWindow to
                        // refresh.
                        case 16:
                            {
                                StreamWriter sw = new StreamWriter(new FileStream(tempPath, FileMode.Create));
                                
                                while (networkStream.CanRead)
                                {
                                    data = reader.ReadLine();
                                    if (data != null)
                                    {
                                        if (data.IndexOf("16,OK,") == -1)
                                        {
                                            sw.Write(data);
                                            writer.Write("OK\r\n");
                                            writer.Flush();
                                        }
                                        else
                                        {
                                            sw.Close();
                                            FileInfo file = new FileInfo(tempPath);
                                            File.Delete(realPath);
                                            file.MoveTo(realPath);
                                            TempCheck = true;
                                            mw.UpdateTempInfo();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        sw.Close();
                                        break;
                                    }
                                }
                            }
                            break;
                        // Uses the same exchange as command 15, but sends volt.xml and ends with
                        // "19,OK,".
                        case 19:
                            {
                                if (cmdPath == "" || cmdPath == null)
                                {
                                    cmdPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                                }
                                StreamReader sr = new StreamReader(new FileStream(cmdPath + "/volt.xml", FileMode.Open));

                                while ((data = sr.ReadLine()) != null)
                                {
                                    data = data + "\r\n";
                                    writer.Write(data);
                                    writer.Flush();
                                    data = reader.ReadLine();
                                }
                                writer.Write("19,OK,\r\n");
                                writer.Flush();

                                sr.Close();
                            }
                            break;
                        default:
                            break;
                    }
                } while (false);
                reader.Close();
                writer.Close();
                networkStream.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                tcp.Close();
            }
        }
        
        public bool CheckState()
        {
            return flag;
        }
        
        /// <summary>
        /// Stopping the listener makes the blocked AcceptTcpClient throw, which ends the loop in
        /// StartListener. Handler threads that are already running keep going.
        /// </summary>
        public void Close()
        {
            if (listener != null)
            {
                listener.Stop();
                flag = false;
            }
        }

        /// <summary>
        /// Sets fileCheck and TempCheck together to the same value.
        /// </summary>
        public void ResetFileCheck(bool val)
        {
            fileCheck = val;
            TempCheck = val;
        }
    }
}
