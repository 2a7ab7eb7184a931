/*
 * Maps a single bound name to a pack URI string for WPF bindings rather than to a loaded image.
 * The name picks a normal-state URI, and unknown names fall back to the Music image. A parameter
 * of "Over" then picks again from a second table, which moves the Default, Light, Medium and
 * Extreme images to their hover set. The original name is kept apart because the first lookup
 * overwrites the result variable. ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace BrivaNix.HelpFunc
{
    class NameToImg : IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ToString is called on value, so the binding must supply a non-null name.
            string OrgStr = value.ToString();
            string result = value.ToString();
            string over = (string)parameter;
            
            switch (result)
            {
                #region Home Cloud
                case "Music":
                    result = "pack://application:,,,/image/HCloud/m_n.png";
                    break;
                case "Video":
                    result = "pack://application:,,,/image/HCloud/v_n.png";
                    break;
                case "Photo":
                    result = "pack://application:,,,/image/HCloud/p_n.png";
                    break;
                case "AllFiles":
                    result = "pack://application:,,,/image/HCloud/a_n.png";
                    break;
                case "Contact":
                    result = "pack://application:,,,/image/HCloud/c_n.png";
                    break;
                case "Calllogs":
                    result = "pack://application:,,,/image/HCloud/ca_n.png";
                    break;
                #endregion
                #region SN Reboot2
                case "Shutdown":
                    result = "pack://application:,,,/ImgV2/shutdown_n.png";
                    break;
                case "Reboot":
                    result = "pack://application:,,,/ImgV2/reboot_n.png";
                    break;
                #endregion
                #region FMode
                case "Default":
                    result = "pack://application:,,,/Image/RemoteOC/bn0.png";
                    break;
                case "Light":
                    result = "pack://application:,,,/Image/RemoteOC/bn1.png";
                    break;
                case "Medium":
                    result = "pack://application:,,,/Image/RemoteOC/bn2.png";
                    break;
                case "Extreme":
                    result = "pack://application:,,,/Image/RemoteOC/bn3.png";
                    break;
                #endregion
                #region Call logs
                // Call1, Call2 and Call3 each map to their own call image in the normal table.
                case "Call1":
                    result = "pack://application:,,,/ImgV2/RCall.png";
                    break;
                case "Call2":
                    result = "pack://application:,,,/ImgV2/OCall.png";
                    break;
                case "Call3":
                    result = "pack://application:,,,/ImgV2/MCall.png";
                    break;
                #endregion
                // The switch is case-sensitive, so names such as "music" fall back to the Music
                // image too.
                default:
                    result = "pack://application:,,,/image/HCloud/m_n.png";
                    break;
            }
            
            if (over != null)
            {
                // Any parameter other than an exact "Over" leaves the normal URI.
                if (over.Equals("Over"))
                {
                    #region Over Image Modify for HomeCloud
                    // The hover table is keyed on the original name, since result already holds a
                    // URI.
                    switch (OrgStr)
                    {
                        // Home Cloud names keep their "_n" image on hover, the same URI as in the
                        // normal table.
                        case "Music":
                            result = "pack://application:,,,/image/HCloud/m_n.png";
                            break;
                        case "Video":
                            result = "pack://application:,,,/image/HCloud/v_n.png";
                            break;
                        case "Photo":
                            result = "pack://application:,,,/image/HCloud/p_n.png";
                            break;
                        case "AllFiles":
                            result = "pack://application:,,,/image/HCloud/a_n.png";
                            break;
                        case "Contact":
                            result = "pack://application:,,,/image/HCloud/c_n.png";
                            break;
                        case "Calllogs":
                            result = "pack://application:,,,/image/HCloud/ca_n.png";
                            break;
                        case "Default":
                            // Mode images move from the "bn" set to the "bo" set, so "Light"
                            // becomes ".../RemoteOC/bo1.png".
                            result = "pack://application:,,,/Image/RemoteOC/bo0.png";
                            break;
                        case "Light":
                            result = "pack://application:,,,/Image/RemoteOC/bo1.png";
                            break;
                        case "Medium":
                            result = "pack://application:,,,/Image/RemoteOC/bo2.png";
                            break;
                        case "Extreme":
                            result = "pack://application:,,,/Image/RemoteOC/bo3.png";
                            break;
                        // Names missing from this table, such as Shutdown, Reboot and Call1 to
                        // Call3, show the Music image on hover rather than their normal image.
                        default:
                            result = "pack://application:,,,/image/HCloud/m_n.png";
                            break;
                    }
                    #endregion
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
