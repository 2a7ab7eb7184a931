/*
 * Holds a contact's name and phone numbers; assigning name raises PropertyChanged for bound views,
 * while replacing number raises nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace BrivaNix.HelpFunc
{
    /// <summary>
    /// Data for contact person
    /// </summary>
    public class ContactInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public List<string> number { get; set; }
        private string _name;
        public string name
        {
            get { return _name; }
            set
            {
                _name = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("name"));
            }
        }
        /// <summary>
        /// Both members start empty rather than null, so SetInfo can read them before any data is
        /// filled in.
        /// </summary>
        public ContactInfo()
        {
            name = "";
            number = new List<string>();
            number.Clear();
        }
    }
}
