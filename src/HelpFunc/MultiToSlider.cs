/*
 * Converts between a slider position and a list of photo time values held in values[1]. With the
 * parameter "Label", the slider value is used as an index and the matching time is returned as
 * text. With "Slider", a time value is looked up and its index is returned. Any other parameter
 * yields null, and ConvertBack passes the value through as a one-element array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Controls;

namespace BrivaNix.HelpFunc
{
    /// <summary>相簿</summary>
    public class MultiToSlider : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[1].Equals(System.Windows.DependencyProperty.UnsetValue))
            {
                return null;
            }

            //判斷來源
            string str_Source = "";
            if (parameter != null) { str_Source = (string)parameter; }
           
            //取得顯示圖
            if (str_Source.Equals("Label"))
            {
                double d_value = (double)values[0];//取得slider的值
                double d_result = 0;
                List<double> dev = (List<double>)values[1];//取得照片時間數值
                // Positions past the end clamp to the last entry, and fractions are truncated by
                // the cast. With times [10, 20, 30], 1.7 gives "20" and 5 gives "30".
                if (d_value >= dev.Count) {
                    return dev[dev.Count - 1].ToString();
                }
                d_result = dev[(int)d_value];
                return d_result.ToString();
            }
    

            //取得SLIDER
            if (str_Source.Equals("Slider"))
            {
                string str_Value = values[0].ToString();//SLIDER顯示VALUE
                List<double> dev = (List<double>)values[1];//照片值
                double d_result = 0;
                // Counts entries up to the first equal value. With [10, 20, 30] and 20 it returns
                // 1; a value not in the list returns the list length, 3.
                foreach (double d in dev)
                {
                    if (d == System.Double.Parse(str_Value)) { break; }
                    d_result++;
                }
                return d_result;
            }
              

            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { value };
        }



    }
}
