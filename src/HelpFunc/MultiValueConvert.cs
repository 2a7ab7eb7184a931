/*
 * Maps a button name and a theme colour from a multi-binding to a BitmapImage whose pack URI shows
 * the button's visual state. The name selects a base URI. The parameter ("Over", "Disable",
 * "Pressed" or null) then edits that URI by string replacement, with its own rule per button
 * family: digit swaps for the main buttons and "_n" suffix swaps for the login and transfer
 * buttons. The final URI is loaded at once with OnLoad caching. ConvertBack splits a string on
 * spaces instead of rebuilding the inputs.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace BrivaNix.HelpFunc
{
    public class MultiValueConvert : IMultiValueConverter
    {
        /// <summary>
        /// The Over and Disable branches cast values[1] straight to string, so the colour must be
        /// bound as a string there.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string _value = "";
            // values[0] = FBB Name, values[1] = FBB Color
            // parameter = Over, Disable, Pressed
            switch (values[0].ToString())
            {
                #region Main function
                //Login
                case "Login":
                    // Main-function URIs end in "1" for the normal state. The state branches turn
                    // that digit into the number of the hover, pressed or per-colour disabled
                    // image.
                    _value = "pack://application:,,,/Image/main buttonA1.png";
                    break;
                //Scan
                case "Scan":
                    _value = "pack://application:,,,/Image/main buttonB1.png";
                    break;
                //Home Cloud
                case "HomeCloud":
                    _value = "pack://application:,,,/Image/main buttonC1.png";
                    break;
                //Remote OC
                case "RemoteOC":
                    _value = "pack://application:,,,/Image/main buttonD1.png";
                    break;
                //Auto Green
                case "AutoGreen":
                    _value = "pack://application:,,,/Image/main buttonE1.png";
                    break;
                //Hot Spot
                case "HotSpot":
                    _value = "pack://application:,,,/Image/main buttonF1.png";
                    break;
                #endregion
                #region V2 Name
                // Login-provider images end in "_n", and every non-null state maps them to the
                // "_o" image.
                case "FbLogin":
                    _value = "pack://application:,,,/ImgV2/f_n.png";
                    break;
                case "GgLogin":
                    _value = "pack://application:,,,/ImgV2/g_n.png";
                    break;
                case "WlLogin":
                    _value = "pack://application:,,,/ImgV2/w_n.png";
                    break;
                #endregion
                case "ReScan":
                    // For ReScan the state is carried by the "4" in "button-04"; this URI contains
                    // no "1".
                    _value = "pack://application:,,,/Image/button-04.png";
                    break;
                #region Home Cloud
                case "Upload":
                    _value = "pack://application:,,,/ImgV2/upload_n.png";
                    break;
                case "Download":
                    _value = "pack://application:,,,/ImgV2/download_n.png";
                    break;
                #endregion
            }

            // With a null parameter no state branch runs, and the base image for the name is
            // returned.
            string s_0 = (string)parameter;
            if (s_0 != null)
            {
                switch (s_0)
                {
                    #region Over
                    case "Over":
                        if (values[0].ToString().Equals("FbLogin") || values[0].ToString().Equals("GgLogin") || values[0].ToString().Equals("WlLogin"))
                        {
                            // Example: "GgLogin" turns ".../ImgV2/g_n.png" into
                            // ".../ImgV2/g_o.png".
                            _value = _value.Replace("_n", "_o");
                        }
                        else if (values[0].ToString().Equals("ReScan"))
                        {
                            // "button-04.png" becomes "button-05.png". This is the only "4" in the
                            // URI.
                            _value = _value.Replace("4", "5");
                        }
                        else if (values[0].ToString().Equals("Upload") || values[0].ToString().Equals("Download"))
                        {
                            // Upload and Download use the colour for the hover image, so
                            // "Download" with "Orange" gives "download_o.png". An unknown colour
                            // leaves "_n".
                            switch ((string)values[1])
                            {
                                case "Green":
                                    _value = _value.Replace("_n", "_g");
                                    break;
                                case "Blue":
                                    _value = _value.Replace("_n", "_b");
                                    break;
                                case "Orange":
                                    _value = _value.Replace("_n", "_o");
                                    break;
                                case "Red":
                                    _value = _value.Replace("_n", "_r");
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // Main buttons have every "1" in the URI replaced, so "main
                            // buttonD1.png" becomes "main buttonD2.png". These base URIs hold no
                            // other "1".
                            _value = _value.Replace("1", "2");
                        }
                        break;
                    #endregion
                    #region Disable
                    case "Disable":
                        if (values[0].ToString().Equals("FbLogin") || values[0].ToString().Equals("GgLogin") || values[0].ToString().Equals("WlLogin"))
                        {
                            _value = _value.Replace("_n", "_o");
                            // This break leaves the Disable case early, so the colour switch below
                            // does not also rewrite login images.
                            break;
                        }

                        // Disabled main-button images are chosen per colour. For example,
                        // "HotSpot" with "Red" turns "main buttonF1.png" into "main buttonF4.png".
                        switch ((string)values[1])
                        {
                            case "Green":
                                _value = _value.Replace("1", "7");
                                break;
                            case "Blue":
                                _value = _value.Replace("1", "5");
                                break;
                            case "Orange":
                                _value = _value.Replace("1", "6");
                                break;
                            case "Red":
                                _value = _value.Replace("1", "4");
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion
                    #region Pressed
                    case "Pressed":
                        if (values[0].ToString().Equals("FbLogin") || values[0].ToString().Equals("GgLogin") || values[0].ToString().Equals("WlLogin"))
                        {
                            _value = _value.Replace("_n", "_o");
                        }
                        else if (values[0].ToString().Equals("ReScan"))
                        {
                            // A pressed ReScan turns "button-04.png" into "button-06.png".
                            _value = _value.Replace("4", "6");
                        }
                        else if (values[0].ToString().Equals("Upload"))
                        {
                            _value = _value.Replace("45", "47");
                        }
                        else if (values[0].ToString().Equals("Download"))
                        {
                            _value = _value.Replace("42", "44");
                        }
                        else
                        {
                            // Pressed main buttons use image number 3, so "main buttonA1.png"
                            // becomes "main buttonA3.png".
                            _value = _value.Replace("1", "3");
                        }
                        break;
                    #endregion
                }
            }

            BitmapImage ImageSource = new BitmapImage();
            ImageSource.BeginInit();
            ImageSource.CacheOption = BitmapCacheOption.OnLoad;
            // The Uri constructor needs an absolute URI, and each matched name above supplies one
            // as a pack URI.
            ImageSource.UriSource = new Uri(_value);
            ImageSource.EndInit();

            return ImageSource;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The reverse direction treats the target value as a space-separated string and
            // returns its pieces as the source values.
            string[] responses = ((string)value).Split(' ');
            return responses;
        }
    }
}
