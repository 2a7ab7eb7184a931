/*
 * Converts a binding value into a WPF Visibility in one direction. With the parameter "Slider" the
 * value is read as a list of doubles and shown only when it does not hold exactly one entry.
 * Otherwise it is read as a bool, inverted by the parameter "reverse".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace BrivaNix.HelpFunc
{
    class BoolToVis : IValueConverter
    {
        public object Convert(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            if ((parameter != null)&&(parameter.ToString().Equals("Slider")))
            {
                List<double> list = (List<double>)value;
                // A list with exactly one entry collapses; an empty list or one with two or more
                // entries stays visible.
                if (list.Count == 1)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            else
            {
                bool myData = (bool)value;
                if ((parameter != null) && (((string)parameter).Equals("reverse")))
                {
                    myData = !myData;
                }
                if (myData)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Throws, so any binding through this converter must stay one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
