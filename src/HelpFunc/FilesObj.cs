namespace BrivaNix.HelpFunc
{
    /// <summary>
    /// One file to send or fetch: sel marks it for the transfer, FullCmd is its request URL.
    /// </summary>
    public class FilesObj
    {
        public bool sel { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FullCmd { get; set; }

        public FilesObj()
        {
            sel = false;
            FileName = "";
            FilePath = "";
            FullCmd = "";
        }
    }
}
