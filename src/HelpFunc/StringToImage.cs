/*
 * Turns a bound string into a loaded BitmapImage. The converter parameter names the image family
 * to look in: theme backgrounds and contact icons keyed by colour name, call-log icons keyed by
 * "1" to "3", and V2 button images keyed by feature name in normal or disabled form. The chosen
 * pack URI replaces the input string and is then loaded at once with OnLoad caching. ConvertBack
 * ignores the image and returns 1 for a Visible value and 0 otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace BrivaNix.HelpFunc
{
    class StringToImage : IValueConverter
    {
        public StringToImage()
        {
        }

        #region IValueConverter 成員
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An unset binding value gives null instead of an image, before any cast to string.
            if (value.Equals(DependencyProperty.UnsetValue))
                return null;

            // The variable Color first holds the input and then the URI chosen for it.
            string Color = (string)value;
            string _parameter = (string)parameter;
            BitmapImage ImageSource = new BitmapImage();

            // Parameter matching is exact and case-sensitive. For "Files", or any parameter naming
            // no family here, the input string itself is used as the URI.
            if (parameter.Equals("MainBack"))
            {
                switch (Color)
                {
                    case "Green":
                        Color = "pack://application:,,,/BrivaNix;component/image/bk_g.png";
                        break;
                    case "Blue":
                        Color = "pack://application:,,,/BrivaNix;component/image/bk_b.png";
                        break;
                    case "Orange":
                        Color = "pack://application:,,,/BrivaNix;component/image/bk_o.png";
                        break;
                    case "Red":
                        Color = "pack://application:,,,/BrivaNix;component/image/bk_r.png";
                        break;
                    default:
                        // Unknown colours fall back to the green background, whereas the Contact
                        // and Contact2 families below fall back to blue images.
                        Color = "pack://application:,,,/BrivaNix;component/image/bk_g.png";
                        break;
                }
            }
            else if (parameter.Equals("Contact"))
            {
                switch (Color)
                {
                    case "Green":
                        Color = "pack://application:,,,/BrivaNix;component/image/HCloud/c_g.png";
                        break;
                    case "Blue":
                        Color = "pack://application:,,,/BrivaNix;component/image/HCloud/c_b.png";
                        break;
                    case "Orange":
                        Color = "pack://application:,,,/BrivaNix;component/image/HCloud/c_o.png";
                        break;
                    case "Red":
                        Color = "pack://application:,,,/BrivaNix;component/image/HCloud/c_r.png";
                        break;
                    default:
                        Color = "pack://application:,,,/BrivaNix;component/image/HCloud/c_b.png";
                        break;
                }
            }
            else if (parameter.Equals("Calllogs"))
            {
                switch (Color)
                {
                    // Call-log types arrive as digit strings, and "3" shares its image with every
                    // other value.
                    case "1":
                        Color = "pack://application:,,,/Image/HCloud/button-95.png";
                        break;
                    case "2":
                        Color = "pack://application:,,,/Image/HCloud/button-94.png";
                        break;
                    case "3":
                        Color = "pack://application:,,,/Image/HCloud/button-96.png";
                        break;
                    default:
                        Color = "pack://application:,,,/Image/HCloud/button-96.png";
                        break;
                }
            }
            else if (parameter.Equals("Contact2"))
            {
                switch (Color)
                {
                    case "Green":
                        Color = "pack://application:,,,/image/ButtonB-09.png";
                        break;
                    case "Blue":
                        Color = "pack://application:,,,/image/ButtonB-08.png";
                        break;
                    case "Orange":
                        Color = "pack://application:,,,/image/ButtonB-07.png";
                        break;
                    case "Red":
                        Color = "pack://application:,,,/image/ButtonB-06.png";
                        break;
                    default:
                        Color = "pack://application:,,,/image/ButtonB-08.png";
                        break;
                }
            }
            else if (parameter.Equals("Files"))
            {
            }
            else if (parameter.Equals("V2Name"))
            {
                // Feature names map to "_1" images here and to "_2" images under V2NameDisable,
                // except Upload and Download, which use "_n" and "_d". An unmatched name is left
                // in place as the URI string.
                switch (Color)
                {
                    case "Login":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/login_1.png";
                        break;
                    case "Scan":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/scan_1.png";
                        break;
                    case "HomeCloud":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/homecloud_1.png";
                        break;
                    case "RemoteOC":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/remoteoc_1.png";
                        break;
                    case "AutoGreen":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/autogreen_1.png";
                        break;
                    case "HotSpot":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/hotspot_1.png";
                        break;
                    case "Upload":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/upload_n.png";
                        break;
                    case "Download":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/download_n.png";
                        break;
                }
            }
            else if (parameter.Equals("V2NameDisable"))
            {
                switch (Color)
                {
                    case "Login":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/login_2.png";
                        break;
                    case "Scan":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/scan_2.png";
                        break;
                    case "HomeCloud":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/homecloud_2.png";
                        break;
                    case "RemoteOC":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/remoteoc_2.png";
                        break;
                    case "AutoGreen":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/autogreen_2.png";
                        break;
                    case "HotSpot":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/hotspot_2.png";
                        break;
                    case "Upload":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/upload_d.png";
                        break;
                    case "Download":
                        Color = "pack://application:,,,/BrivaNix;component/imgV2/download_d.png";
                        break;
                }
            }

            ImageSource.BeginInit();
            ImageSource.CacheOption = BitmapCacheOption.OnLoad;
            // The Uri constructor needs an absolute URI, so in the branches that keep the input,
            // the bound text must itself be one.
            ImageSource.UriSource = new Uri(Color);
            // With OnLoad caching the image is fully decoded during EndInit, so a resource path
            // that cannot be loaded raises its exception from this call.
            ImageSource.EndInit();
            return ImageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast expects a Visibility value, and both Hidden and Collapsed map to 0.
            var v = (Visibility)value;
            if (v == Visibility.Visible)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion
    }
}
