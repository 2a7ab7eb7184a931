/*
 * Holds two binding types. CalllogInfo is a call-log record whose four fields are all strings.
 * ContactToImg is a one-way converter that turns a colour name into a contact icon: it builds a
 * BitmapImage from the chosen pack URI and hands it to the binding. Converting back is not
 * supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace BrivaNix.HelpFunc
{
    //通聯
    public class CalllogInfo
    {
        public string number { get; set; }
        public string duration { get; set; }
        public string date { get; set; }
        public string type { get; set; }
        /// <summary>
        /// Every field starts as an empty string rather than null, so a new record binds and prints
        /// as blank text until it is filled in.
        /// </summary>
        public CalllogInfo()
        {
            number = "";
            duration = "";
            type = "";
            date = "";                    
        }
    }
}

namespace BrivaNix.HelpFunc
{
    /// <summary>通訊錄</summary>
    class ContactToImg : IValueConverter
    {
        /// <summary>
        /// Maps a colour name to a contact icon in the BrivaNix assembly's resources. Unknown names
        /// fall back to blue. parameter must be a string or null, and both branches pick the same
        /// image for a given colour.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An unset source yields null so the target shows nothing. value itself must not be
            // null, since Equals is called on it, and must be a string for the cast below.
            if (value.Equals(DependencyProperty.UnsetValue))
            {
                return null;
            }
            string temp = (string)value;
            // A parameter that is not a string throws InvalidCastException at the cast below.
            if (parameter != null)
            {
                string str_ = (string)parameter;
                switch (temp)
                {
                    case "Green":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_g.png";
                        break;

                    case "Blue":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_b.png";
                        break;

                    case "Orange":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_o.png";
                        break;

                    case "Red":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_r.png";
                        break;

                    default:
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_b.png";
                        break;
                }
            }
            else
            {
                switch (temp)
                {
                    case "Green":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_g.png";
                        break;

                    case "Blue":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_b.png";
                        break;

                    case "Orange":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_o.png";
                        break;

                    case "Red":
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_r.png";
                        break;

                    default:
                        temp = "pack://application:,,,/BrivaNix;component/image/HCloud/c_b.png";
                        break;
                }
            }
            BitmapImage bitmapimage = new BitmapImage();
            bitmapimage.BeginInit();
            // OnLoad reads the whole image during EndInit, so the returned bitmap does not hold
            // the resource stream open.
            bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapimage.UriSource = new Uri(temp);
            bitmapimage.EndInit();
            return bitmapimage;
        }

        /// <summary>
        /// Only one-way bindings can use this converter, because any write back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
