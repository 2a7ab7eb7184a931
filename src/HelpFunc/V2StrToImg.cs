/*
 * Maps a colour name to a pack URI string for a Change_ image. For the parameters "SCAN" and "TB",
 * it swaps that prefix for scan_ or tb_. The URI is returned as text, not as an image object.
 */
using System;
using System.Windows.Data;

namespace BrivaNix.HelpFunc
{
    //UI 圖片轉換
    internal class V2StrToImg : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This first value is always replaced by the switch below, whose default is the
            // lowercase-b blue file.
            string str_pic = value.ToString();

            switch (value.ToString())
            {
                case "Blue":
                    str_pic = "pack://application:,,,/imgV2/Change_B.png";
                    break;

                case "Orange":
                    str_pic = "pack://application:,,,/imgV2/Change_o.png";
                    break;

                case "Green":
                    str_pic = "pack://application:,,,/imgV2/Change_g.png";
                    break;

                case "Red":
                    str_pic = "pack://application:,,,/imgV2/Change_r.png";
                    break;

                default:
                    str_pic = "pack://application:,,,/imgV2/Change_b.png";
                    break;
            }
            switch (parameter.ToString())
            {
                case "SCAN":
                    str_pic = str_pic.Replace(@"Change_", @"scan_");
                    break;
                case "TB":
                    str_pic = str_pic.Replace(@"Change_", @"tb_");
                    break;
            }

            return str_pic;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }



}
