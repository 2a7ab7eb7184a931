/*
 * The main window binds its controls to one ComputerInfo and passes that object, the program
 * folder and three tuner file paths to a GSocket. It then starts the socket's listener on a
 * background thread. The listener calls back into the three public Update methods: one replaces
 * the tuner list from an XML file, one copies temperature values from Dyn.xml onto matching
 * tuners, and one shows a QBoost number. Window_Loaded must run before those callbacks, because it
 * sets the Dyn.xml path. The buttons build FilesObj or ContactInfo data from the text boxes and
 * open DataTrans or DisplayContact as modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using BrivaNix.HelpFunc;
using BrivaNix.Properties;
using Microsoft.Win32;

namespace BrivaNix
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// This one object is the DataContext, is given to the socket and to every DataTrans
        /// dialog, and supplies IPAddr and HttpPort for download URLs.
        /// </summary>
        private ComputerInfo target = new ComputerInfo();
        private GSocket socket = new GSocket();
        /// <summary>
        /// It starts empty, so temperature updates that arrive before any list has been received
        /// match nothing.
        /// </summary>
        private List<Tunner> tunners = new List<Tunner>();
        /// <summary>
        /// It stays null until Window_Loaded sets it, and UpdateTempInfo opens it.
        /// </summary>
        private string dynFile;

        public MainWindow()
        {
            this.InitializeComponent();
            this.DataContext = target;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every tuner file lives in the Tunner subfolder next to the entry assembly.
            string exeFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            dynFile = Path.Combine(exeFolder, "Tunner", "Dyn.xml");
            // All of these setters run before the thread starts, so the listener begins with the
            // paths and the window already set.
            socket.SetMainWindows(this);
            socket.SetCmp(target);
            socket.SetCommandPath(exeFolder);
            socket.SetFileName(Path.Combine(exeFolder, "Tunner", "Tunner.xml"));
            socket.SetDynFileName(dynFile, Path.Combine(exeFolder, "Tunner", "Dyn.tmp"));
            Thread thread = new Thread(socket.StartListener);
            // Because it is a background thread, it does not keep the process alive once the
            // window has closed.
            thread.IsBackground = true;
            thread.Start();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            socket.Close();
        }

        /// <summary>
        /// Called by GSocket on its own thread once the tuner list has been received.
        /// </summary>
        public void UpdateTunnerInfo(string fileName)
        {
            // FileMode.Open throws if the file is missing, and the exception goes to the caller.
            XmlSerializer xs = new XmlSerializer(typeof(List<Tunner>));
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                tunners = (List<Tunner>)xs.Deserialize(fs);
            }
            // ItemsSource may only be set on the UI thread, so Invoke hands a new list object
            // across and waits until it has been assigned.
            this.Dispatcher.Invoke(new Action(delegate { TunnerList.ItemsSource = tunners; }));
        }

        /// <summary>
        /// Called by GSocket once Dyn.xml has been replaced; sets each kept tuner's TempValue by num.
        /// </summary>
        public void UpdateTempInfo()
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<OutXMLFile>));
            List<OutXMLFile> values;
            using (FileStream fs = new FileStream(dynFile, FileMode.Open))
            {
                values = (List<OutXMLFile>)xs.Deserialize(fs);
            }
            // Each value is applied to every tuner with the same num, so duplicate nums all get
            // it, and values with no match are ignored. For example, a value "21.5" sets TempValue
            // to 21.5. double.Parse uses the current culture and throws on text it cannot read.
            foreach (OutXMLFile o in values)
            {
                foreach (Tunner t in tunners)
                {
                    if (t.num == o.num)
                        t.TempValue = double.Parse(o.value);
                }
            }
        }

        public void UpdateQBoostValueBySocket(int value)
        {
            // The call marshals onto the UI thread, and the socket thread waits until the text is
            // set.
            this.Dispatcher.Invoke(new Action(delegate { QBoostText.Text = value.ToString(); }));
        }

        private void Upload_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            // ShowDialog returns a bool?, so cancelling or closing the dialog (false or null) ends
            // the method without opening a transfer.
            if (dlg.ShowDialog(this) != true)
                return;
            // Upload entries split each path into a file name and a folder, and they are all
            // preselected. FullCmd stays empty.
            ObservableCollection<FilesObj> files = new ObservableCollection<FilesObj>();
            foreach (string name in dlg.FileNames)
            {
                FilesObj f = new FilesObj();
                f.sel = true;
                f.FileName = Path.GetFileName(name);
                f.FilePath = Path.GetDirectoryName(name);
                files.Add(f);
            }
            // True marks an upload. The category is null when nothing is selected.
            new DataTrans(true, files, target, AccountBox.Text, (string)CategoryBox.SelectedItem).ShowDialog();
        }

        private void Download_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<FilesObj> files = new ObservableCollection<FilesObj>();
            // Splitting on both CR and LF with RemoveEmptyEntries keeps CRLF line ends from
            // producing blank names. For example, "a.txt\r\nb.txt" gives two entries. The names
            // are not trimmed.
            foreach (string name in RemoteFilesBox.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                FilesObj f = new FilesObj();
                f.sel = true;
                f.FileName = name;
                f.FullCmd = "http://" + target.IPAddr + ":" + target.HttpPort + "//" + name;
                files.Add(f);
            }
            new DataTrans(false, files, target, AccountBox.Text, (string)CategoryBox.SelectedItem).ShowDialog();
        }

        private void Contact_Click(object sender, RoutedEventArgs e)
        {
            ContactInfo contact = new ContactInfo();
            contact.name = ContactNameBox.Text;
            // Empty entries are dropped before Trim runs, so " , 5" yields "" and "5".
            foreach (string number in ContactNumbersBox.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                contact.number.Add(number.Trim());
            DisplayContact dc = new DisplayContact();
            dc.SetInfo(contact, Settings.Default.Color);
            dc.ShowDialog();
        }
    }
}
