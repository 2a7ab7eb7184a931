/*
 * Holds the name, address, ports and feature flags of one remote computer; GSocket uses IPAddr
 * from it to decide which incoming connections to serve. The constructor and reset put every
 * property into the same starting state: empty name and address, all ports zero except MultiPort
 * at 1980, and all flags false. This lets one instance be reused.
 */
namespace BrivaNix.HelpFunc
{
    public class ComputerInfo
    {
        public string ComputerName { get; set; }
        public string IPAddr { get; set; }
        public int HttpPort { get; set; }
        public int MultiPort { get; set; }
        public int RecvPort { get; set; }
        public int SendPort { get; set; }

        public bool HomeCloudSup { get; set; }
        public bool RemoteCtlSup { get; set; }
        public bool RemoteOCSup { get; set; }
        public bool AutoGreenRunning { get; set; }
        public bool HotspotRunning { get; set; }
        public bool GoRelay { get; set; }

        public ComputerInfo()
        {
            ComputerName = "";
            IPAddr = "";
            HttpPort = 0;
            MultiPort = 1980;
            RecvPort = 0;
            SendPort = 0;
            HomeCloudSup = false;
            RemoteCtlSup = false;
            RemoteOCSup = false;
            AutoGreenRunning = false;
            HotspotRunning = false;
            GoRelay = false;
        }

        /// <summary>
        /// Keep this in step with the constructor, or a property set in only one of them will
        /// survive a reset.
        /// </summary>
        public void reset()
        {
            ComputerName = "";
            IPAddr = "";
            HttpPort = 0;
            MultiPort = 1980;
            RecvPort = 0;
            SendPort = 0;
            HomeCloudSup = false;
            RemoteCtlSup = false;
            RemoteOCSup = false;
            AutoGreenRunning = false;
            HotspotRunning = false;
            GoRelay = false;
        }
    }
}
