/*
 * Shows a progress window that moves the selected entries of a file list to or from a remote
 * computer over HTTP. The constructor stores the direction, the list, the target computer, the
 * account and a category name. Window_Loaded then captures the UI synchronization context and
 * starts one background thread running either the upload or the download routine. Each routine
 * walks the entries whose sel flag is set, posts an "n / total" progress line to ShowText through
 * the captured context and moves each file. It then shows a completion message and closes the
 * window on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using BrivaNix.HelpFunc;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Media.Animation;
using System.Net;
using System.IO;

namespace BrivaNix
{
    /// <summary>
    /// DataTrans.xaml 的互動邏輯
    /// </summary>
    public partial class DataTrans : Window
    {
        /// <summary>
        /// Picks upload or download when the window loads, and which routine the timer and
        /// storyboard handlers run.
        /// </summary>
        private bool NowUpload;
        private ObservableCollection<FilesObj> files;
        private string account;
        private ComputerInfo target;
        /// <summary>
        /// Captured in Window_Loaded on the UI thread. The worker threads use it with Send, which
        /// waits until the UI update has run, so the progress text is written before the next file
        /// starts.
        /// </summary>
        private SynchronizationContext uiContext;
        DispatcherTimer dt = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(3.0) };
        Storyboard sb = new Storyboard() { Duration = TimeSpan.FromSeconds(3.0) };
        string hcName = "";
        /// <summary>
        /// hcname selects the download destination folder in StartFilesDownload; the default
        /// "AllFiles" maps to the user's Personal folder.
        /// </summary>
        public DataTrans(bool upload, ObservableCollection<FilesObj> f, ComputerInfo com, string acc,string hcname= "AllFiles") {
            this.InitializeComponent();
            this.NowUpload = upload;
            this.files = f;
            this.target = com;
            this.account = acc;
            hcName = hcname;
        }

        /// <summary>
        /// Runs on the background thread. A first pass assigns FullCmd to every selected entry and
        /// counts them, so the total is known before any progress line is shown; a second pass
        /// uploads them in the same order.
        /// </summary>
        private void StartFilesUpload() {

            Thread.Sleep(1000);
            int int_x = 0;
            foreach (var i in files) {
                if (i.sel) {
                    // Both URL forms carry the same query: Action=4, the target computer name, the
                    // file name, a fresh GUID per file and the account as FromDev. GoRelay picks a
                    // fixed relay host instead of the target's own IPAddr and HttpPort.
                    if (target.GoRelay) {
                        i.FullCmd = "http://relay.example:80/" + i.FileName + "?Action=4&TarCmp=" + target.ComputerName + "&File_name=" + i.FileName +
                     "&File_ID=" + Guid.NewGuid().ToString() + "&FromDev=" + account;
                    }
                    else {
                        i.FullCmd = "http://" + target.IPAddr + ":" + target.HttpPort + "//" +
                     i.FileName + "?Action=4&TarCmp=" + target.ComputerName + "&File_name=" + i.FileName +
                     "&File_ID=" + Guid.NewGuid().ToString() + "&FromDev=" + account;
                    }

                    int_x = int_x + 1;
                }
            }
            // Counter is 1-based so the text shows the current file's position; with three
            // selected files it reads (1 / 3), (2 / 3), (3 / 3).
            int cum_y = 1;
            string str = "";
            foreach (var i in files) {
                if (i.sel) {
                    uiContext.Send(new SendOrPostCallback(delegate { str = "Start to update files.....(" + cum_y.ToString() + " / " + int_x.ToString() + ")."; ShowText.Text = str; }), null);
                    Thread.Sleep(2000);
                    // The local path is FilePath and FileName joined with a backslash. The return
                    // value is not checked, so the loop goes on to the next file either way.
                    UploadFiles(i.FullCmd, i.FilePath + "\\" + i.FileName);
                    cum_y = cum_y + 1;
                }
            }
            str = "Update completed....";
            // The one-second pause runs inside the UI callback, so the completion text stays
            // visible before Close is called on the UI thread.
            uiContext.Send(new SendOrPostCallback(delegate { ShowText.Text = str; Thread.Sleep(1000); this.Close(); }), null);
        }

        /// <summary>
        /// POSTs the raw bytes of localFile to remoteFile and returns 1 when the response status
        /// description is exactly "OK", otherwise 0. Exceptions from opening the file or from the
        /// request are not caught here.
        /// </summary>
        private int UploadFiles(string remoteFile, string localFile)
        {
            System.IO.Stream postStream;
            System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(remoteFile);
            if (httpWebRequest != null)
            {
                httpWebRequest.Method = "POST";
                // 3000 ms limit on each read or write of the request stream.
                httpWebRequest.ReadWriteTimeout = 3000;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                System.IO.FileStream fs = new System.IO.FileStream(localFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // ContentLength has to be set to the file size before GetRequestStream, because
                // the body is then written in 4096-byte chunks straight from the file.
                httpWebRequest.ContentLength = fs.Length;
                postStream = httpWebRequest.GetRequestStream();
                byte[] RecvBuff = new byte[4096];//加快上傳速率
                int RecvBytes = 0;
                while ((RecvBytes = fs.Read(RecvBuff, 0, RecvBuff.Length)) != 0)
                {
                    postStream.Write(RecvBuff, 0, RecvBytes);
                }
                postStream.Close();


                using (System.Net.WebResponse response = httpWebRequest.GetResponse())
                {

                    if (((System.Net.HttpWebResponse)response).StatusDescription == "OK")//傳送成功
                    {

                        if (fs != null)
                            fs.Close();
                        return 1;
                    }

                }

            }
            return 0;
        }

        /// <summary>
        /// Runs on the background thread and follows the same shape as StartFilesUpload. It uses
        /// the FullCmd already on each selected entry and counts the selections in a separate first
        /// pass.
        /// </summary>
        private void StartFilesDownload() {
            Thread.Sleep(1000);
            int int_x = 0;
            foreach (var i in files) {
                if (i.sel) {
                    int_x++;
                }
            }

            string destFolder = "";
            // Category names other than the four listed leave destFolder empty, which
            // IsInsideFolder treats as the current directory.
            switch (hcName) {
                case "AllFiles":
                    destFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    break;

                case "Photo":
                    destFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    break;

                case "Video":
                    destFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
                    break;

                case "Music":
                    destFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                    break;
            }

            string OldFile = "";
            string str = "";
            int cum_y = 1;
            foreach (var i in files) {
                if (i.sel) {
                    uiContext.Send(new SendOrPostCallback(delegate { str = "Start to download files.....(" + cum_y.ToString() + " / " + int_x.ToString() + ")."; ShowText.Text = str; }), null);
                    // A rooted FileName is returned unchanged by Path.Combine, and ".." segments
                    // can resolve outside destFolder. IsInsideFolder rejects such paths, so the
                    // entry is skipped while the counter still advances.
                    OldFile = System.IO.Path.Combine(destFolder, i.FileName);
                    if (IsInsideFolder(destFolder, OldFile))
                        DownloadFiles(i.FullCmd, OldFile);
                    cum_y = cum_y + 1;
                }
            }
            str = "Download completed....";
            uiContext.Send(new SendOrPostCallback(delegate { ShowText.Text = str; Thread.Sleep(1000); this.Close(); }), null);

        }

        /// <summary>
        /// Resolves both paths to absolute form and checks that path starts with folder plus one
        /// trailing separator, ignoring case. The added separator stops a sibling such as
        /// C:\Data\Docs2 from matching C:\Data\Docs. Any exception while resolving yields false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                    .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                    + System.IO.Path.DirectorySeparatorChar;
                return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// GETs RemoteFiles into localFiles, overwriting an existing file, and returns the number
        /// of bytes written. Errors go to the console rather than being thrown, so a failed
        /// transfer returns 0 or the count reached before the failure.
        /// </summary>
        private int DownloadFiles(string RemoteFiles, string localFiles)
        {
            int bytesProcessed = 0;
            Stream remoteStream = null;
            Stream localStream = null;
           
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RemoteFiles);
                    if (request != null)
                    {
                        request.Method = "GET";
                        // 300000 ms, five minutes, for each read of the response stream.
                        request.ReadWriteTimeout = 300000;
                        using (WebResponse response = request.GetResponse())
                        {
                            if (response != null)
                            {
                                remoteStream = response.GetResponseStream();
                                localStream = File.Create(localFiles);

                                byte[] buffer = new byte[1024];
                                int bytesRead;
                                // The last Read returns 0, so the final pass writes nothing and
                                // ends the loop.
                                do
                                {
                                    bytesRead = remoteStream.Read(buffer, 0, buffer.Length);
                                    localStream.Write(buffer, 0, bytesRead);
                                    bytesProcessed += bytesRead;
                                } while (bytesRead > 0);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                Console.Write(ex.Message);
                }
            
            finally
            {
                if (remoteStream != null)
                    remoteStream.Close();

                if (localStream != null)
                    localStream.Close();
            }

            return bytesProcessed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Has to run before the worker starts, because both routines call uiContext.Send. The
            // thread is a background thread, so it does not keep the process alive after the
            // application exits.
            uiContext = SynchronizationContext.Current;
            Thread thread;
            if (NowUpload) {
                ShowText.Text = "Start to upload files.....";
                thread = new Thread(StartFilesUpload);
                thread.IsBackground = true;
                thread.Start();
            }else {
                ShowText.Text = "Start to download files.....";
                thread = new Thread(StartFilesDownload);
                thread.IsBackground = true;
                thread.Start();
                
            }
       
        }

        /// <summary>
        /// Stops the timer first so each start leads to a single run, then runs the matching
        /// routine on the thread that raised Tick.
        /// </summary>
        private void dt_Tick(object sender, EventArgs e) {
            dt.Stop();
            if (NowUpload) {               
                StartFilesUpload();
            }
            else {
                StartFilesDownload();
            }
            
        }

        /// <summary>
        /// Runs the upload routine when the storyboard completes; in download mode completion does
        /// nothing.
        /// </summary>
        private void sb_Completed(object sender, EventArgs e) {
            if (NowUpload) {
                StartFilesUpload();
            }
        }

    }
}
