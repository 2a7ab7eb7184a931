/*
 * Shows one contact in a window: SetInfo, called after construction, writes the name into
 * NameBlock, hands the contact's phone list to PhoneList and sets MyColor, whose setter notifies
 * listeners so anything bound to it can refresh; the button closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using BrivaNix.HelpFunc;
namespace BrivaNix
{
    /// <summary>
    /// DisplayContact.xaml 的交互逻辑
    /// </summary>
    public partial class DisplayContact : Window, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string _color = "Blue";
        public string MyColor
        {
            get { return _color; }
            set
            {
                _color = value;
                // With no handler attached the event is null, so the check skips raising it.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("MyColor"));
            }
        }
        public DisplayContact()
        {
            InitializeComponent();
            
        }

        public void SetInfo(ContactInfo i, string col = "Blue")
        {
            NameBlock.Text = i.name;
            // The list is shown as the same instance, and List raises no change events, so numbers
            // added later are not displayed.
            PhoneList.ItemsSource = i.number;
            MyColor = col;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
