/*
 * Turns a bound item name and a colour name into a loaded BitmapImage for a WPF multi-binding. The
 * first value picks a base pack URI from fixed tables, and unknown names fall back to the Music
 * image. The converter parameter can then rewrite part of that URI, so the same name can yield a
 * normal image or a hover image in the current colour. The URI is loaded at once with OnLoad
 * caching, and the object goes back to the binding even when loading throws. Only one-way use
 * works, because ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace BrivaNix.HelpFunc
{
    /// <summary>
    /// Expects values[0] to be the item name and values[1] the colour name ("Green", "Blue",
    /// "Orange" or "Red"). The parameter is "nor", "Over" or null.
    /// </summary>
    internal class MNameToImg : IMultiValueConverter
    {
        #region IMultiValueConverter 成員

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With fewer than two values there is no colour to apply, so the binding gets null
            // instead of an image.
            if (values.Length < 2)
                return null;
            // The switch below always overwrites this first assignment; its default branch covers
            // names that match no case.
            string _value = values[0].ToString();
            string nor_over = (string)parameter;

            switch (values[0].ToString())
            {
                #region Home Cloud
                // Each base URI ends in a marker that the parameter branches below swap for a
                // colour and state code: "bn" for the OverClock modes and "_n" for the rest.
                case "Music":
                    _value = "pack://application:,,,/image/HCloud/m_n.png";
                    break;
                case "Video":
                    _value = "pack://application:,,,/image/HCloud/v_n.png";
                    break;
                case "Photo":
                    _value = "pack://application:,,,/image/HCloud/p_n.png";
                    break;
                case "AllFiles":
                    _value = "pack://application:,,,/image/HCloud/a_n.png";
                    break;
                case "Contact":
                    _value = "pack://application:,,,/image/HCloud/c_n.png";
                    break;
                case "Calllogs":
                    _value = "pack://application:,,,/image/HCloud/ca_n.png";
                    break;
                #endregion
                #region OverClock
                case "Default":
                    _value = "pack://application:,,,/Image/RemoteOC/bn0.png";
                    break;
                case "Light":
                    _value = "pack://application:,,,/Image/RemoteOC/bn1.png";
                    break;
                case "Medium":
                    _value = "pack://application:,,,/Image/RemoteOC/bn2.png";
                    break;
                case "Extreme":
                    _value = "pack://application:,,,/Image/RemoteOC/bn3.png";
                    break;
                #endregion
                #region SN Reboot2
                case "Shutdown":
                    _value = "pack://application:,,,/ImgV2/Shutdown_n.png";
                    break;
                case "Reboot":
                    _value = "pack://application:,,,/ImgV2/Reboot_n.png";
                    break;
                #endregion
                // Any other name, including an empty one, shows the Music image rather than
                // failing.
                default:
                    _value = "pack://application:,,,/image/HCloud/m_n.png";
                    break;
            }
            // A null parameter skips all rewriting, so the base image for the name is used as it
            // is.
            if (nor_over != null)
            {
                if (nor_over.Equals("nor"))
                {
                    #region OverClock
                    switch (values[0].ToString())
                    {
                        case "Default":
                        case "Light":
                        case "Medium":
                        case "Extreme":
                            // In the normal state only the four OverClock modes are recoloured.
                            // For example, "Light" with "Orange" turns bn1.png into on1.png, while
                            // Blue keeps bn1.png because its code is already "bn".
                            switch (values[1].ToString())
                            {
                                case "Green":
                                    _value = _value.Replace("bn", "gn");
                                    break;
                                case "Blue":
                                    _value = _value.Replace("bn", "bn");
                                    break;
                                case "Orange":
                                    _value = _value.Replace("bn", "on");
                                    break;
                                case "Red":
                                    _value = _value.Replace("bn", "rn");
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // Names outside the OverClock modes keep their base image in the normal
                        // state.
                        default:
                            break;
                    }
                    #endregion
                }
                else if (nor_over.Equals("Over"))
                {
                    #region Color Set
                    switch (values[0].ToString())
                    {
                        case "Default":
                        case "Light":
                        case "Medium":
                        case "Extreme":
                            // Example: "Medium" with "Red" turns ".../RemoteOC/bn2.png" into
                            // ".../RemoteOC/ro2.png".
                            switch (values[1].ToString())
                            {
                                case "Green":
                                    _value = _value.Replace("bn", "go");
                                    break;
                                case "Blue":
                                    _value = _value.Replace("bn", "bo");
                                    break;
                                case "Orange":
                                    _value = _value.Replace("bn", "oo");
                                    break;
                                case "Red":
                                    _value = _value.Replace("bn", "ro");
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:

                            // Every other name swaps its "_n" suffix for a colour letter, so
                            // "Calllogs" with "Green" gives "HCloud/ca_g.png". An unknown colour
                            // keeps the "_n" image.
                            switch (values[1].ToString())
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
                            break;
                    }
                    #endregion
                }
            }

            // OnLoad caching reads the whole image during EndInit, so the resource is not held
            // open after conversion.
            BitmapImage ImageSource = new BitmapImage();
            try
            {
                ImageSource.BeginInit();
                ImageSource.CacheOption = BitmapCacheOption.OnLoad;
                ImageSource.UriSource = new Uri(_value);
                ImageSource.EndInit();
            }
            catch (Exception ex)
            {
                // If building the URI or the image throws, the message is read into a local and
                // dropped, and the partly initialised BitmapImage below still goes back to the
                // binding.
                var message = ex.Message;
            }

            return ImageSource;
        }

        /// <summary>
        /// A two-way binding through this converter fails here, because no mapping leads from an
        /// image back to a name and colour.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
