/*
 * Turns a colour name into either an image URI string or a brush, depending on the converter
 * parameter. With a parameter, it returns a pack URI as text from one of three image sets:
 * "GAMEBAR", "APPLOGO", or any other text. Without a parameter, it returns a new SolidColorBrush
 * for colour names, call-state names and the digits 0 to 2. Unknown names fall back to the blue
 * variant in every branch, and converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
namespace BrivaNix.HelpFunc
{
    /// <summary>for panel color</summary>
    class StringToColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must not be null, since Equals is called on it, and must be a string for the
            // switches below.
            if (value.Equals(DependencyProperty.UnsetValue))
            {
                return null;
            }

            // The parameter only selects the image set. It is compared exactly, so "gamebar" falls
            // through to the point images.
            if (parameter != null)
            {
                 string str_pic = "";
                if (((string)parameter).Equals("GAMEBAR"))
                { 
                    switch ((string)value)
                    {
                        case "Green":
                        str_pic = "pack://application:,,,/ImgV2/top_G.png";
                        break;

                        case "Blue":
                        str_pic = "pack://application:,,,/ImgV2/top_B.png";
                        break;

                        case "Orange":
                        str_pic = "pack://application:,,,/ImgV2/top_O.png";
                        break;

                        case "Red":
                        str_pic = "pack://application:,,,/ImgV2/top_R.png";
                        break;

                        default:
                        str_pic = "pack://application:,,,/ImgV2/top_B.png";
                        break;
                    }

                }
                else if (((string)parameter).Equals("APPLOGO"))
                {
                    switch ((string)value)
                    {
                        case "Green":
                            str_pic = "pack://application:,,,/ImgV2/CStation_G.png";
                            break;

                        case "Blue":
                        str_pic = "pack://application:,,,/ImgV2/CStation_B.png";
                        break;

                        case "Orange":
                        str_pic = "pack://application:,,,/ImgV2/CStation_O.png";
                        break;

                        case "Red":
                        str_pic = "pack://application:,,,/ImgV2/CStation_R.png";
                        break;

                        default:
                        str_pic = "pack://application:,,,/ImgV2/CStation_B.png";
                        break;
                    }

                }
                else { 
                
                    switch ((string)value)
                    {
                        case "Green":
                            str_pic = "pack://application:,,,/ImgV2/point_g.png";
                            break;

                        case "Blue":
                        str_pic = "pack://application:,,,/ImgV2/point_b.png";
                        break;

                        case "Orange":
                        str_pic = "pack://application:,,,/ImgV2/point_o.png";
                        break;

                        case "Red":
                        str_pic = "pack://application:,,,/ImgV2/point_r.png";
                        break;

                        default:
                        str_pic = "pack://application:,,,/ImgV2/point_b.png";
                        break;
                    }                   
                }


                // The URI is returned as plain text rather than as an image object.
                return str_pic;
            }
            else
            {

                // Each call creates a new brush instance.
                Brush b;

                switch ((string)value)
                {
                    case "Green":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 200, 0));
                        break;

                    case "Blue":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 110, 255));
                        break;

                    case "Orange":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 100, 0));
                        break;

                    case "Red":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        break;

                    // Call1, Call2 and Call3 reuse the green, blue and red of the colour names
                    // above.
                    case "Call1":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 200, 0));
                        break;

                    case "Call2":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 110, 255));
                        break;

                    case "Call3":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        break;


                    // The digit names give black, white and a near-black grey (37, 37, 37).
                    case "0":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0));
                        break;

                    case "1":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                        break;

                    case "2":
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 37, 37, 37));
                        break;

                    default:
                        // The default is the same blue as the "Blue" case, (0, 110, 255).
                        b = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 110, 255));
                        break;
                }
                return b;
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
