/*
 * Holds two binding helpers. IntToImg maps a state number to a button image and maps Visibility
 * back to 1 or 0; it has converter-shaped methods but declares no converter interface. MultiToVis
 * shows an element only when three bound booleans are all true.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows;

namespace BrivaNix.HelpFunc
{
    /// <summary>radioButton</summary>
    class IntToImg
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str= "";
            // value must be a boxed int. 1, 2 and 3 pick different images, and any other number
            // falls back to the image for 3.
            switch ((int)value)
            {
                case 1:
                    str = "pack://application:,,,/Image/HCloud/button-95.png";
                    break;
                case 2:
                    str = "pack://application:,,,/Image/HCloud/button-94.png";
                    break;
                case 3:
                    str = "pack://application:,,,/Image/HCloud/button-96.png";
                    break;

                default:
                    str = "pack://application:,,,/Image/HCloud/button-96.png";
                    break;
            }
            BitmapImage bitmapimage = new BitmapImage();
            bitmapimage.BeginInit();
            bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapimage.UriSource = new Uri(str);
            bitmapimage.EndInit();
            return bitmapimage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a Visibility. Visible gives 1, and both Hidden and Collapsed give 0.
            Visibility vi = (Visibility)value;
            if (vi == Visibility.Visible) { return 1; }
            else { return 0; ; }
        }
      


    }
    

    class MultiToVis : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An input that is still unset collapses the element before the casts below run, since
            // casting the unset marker to bool would fail.
            if (values[0].Equals(System.Windows.DependencyProperty.UnsetValue))
            { return System.Windows.Visibility.Collapsed; }
            if (values[2].Equals(System.Windows.DependencyProperty.UnsetValue))
            { return System.Windows.Visibility.Collapsed; }  
            if (values[1].Equals(System.Windows.DependencyProperty.UnsetValue))
            { return System.Windows.Visibility.Collapsed; }
        
            bool b_re = (bool)values[0];
            bool b_temp = (bool)values[1];
            bool b_type = (bool)values[2];

            // The nested checks are equivalent to b_re && b_temp && b_type.
            if (b_re){
                if (b_temp){
                    if (b_type){
                        return System.Windows.Visibility.Visible;
                    }
                }
            }

            return System.Windows.Visibility.Collapsed;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {

            throw new NotImplementedException();
        }



    }
}
