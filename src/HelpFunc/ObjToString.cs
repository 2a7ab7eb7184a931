/*
 * Converts a bound name to a string: an image path for buttons, or a display label for the
 * call-log entries. The parameter picks the Over, Disable or Pressed variant by string
 * replacement. For the disabled state, the colour comes from the application setting "Color", read
 * at conversion time, instead of from a binding, so a change to that setting shows only on the
 * next conversion. A name that matches no case passes through unchanged, and ConvertBack throws
 * NotSupportedException.
 */
using BrivaNix.Properties;
using System;
using System.Windows;
using System.Windows.Data;

namespace BrivaNix.HelpFunc
{
    class ObjToString : IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast needs a string or null. A null name comes back as null only when the
            // parameter is also null, because the state branches call Equals on it.
            string strOrgName = (string)value;
            string strNewName = (string)value;
            string _themeColor;

            switch (strOrgName)
            {
                #region Main function
                //Login
                case "Login":
                    // These paths are returned in the form written here, which differs between
                    // entries: some carry a component prefix, some are root-relative and one is a
                    // full pack URI.
                    strNewName = "/BrivaNix;Component/Image/main buttonA1.png";
                    break;
                //Scan
                case "Scan":
                    strNewName = "/Image/main buttonB1.png";
                    break;
                //Home Cloud
                case "HomeCloud":
                    strNewName = "/Image/main buttonC1.png";
                    break;
                //Remote OC
                case "RemoteOC":
                    strNewName = "/Image/main buttonD1.png";
                    break;
                //Auto Green
                case "AutoGreen":
                    strNewName = "/Image/main buttonE1.png";
                    break;
                //Hot Spot
                case "HotSpot":
                    strNewName = "/Image/main buttonF1.png";
                    break;
                #endregion
                #region V2 Name
                case "FbLogin":
                    strNewName = "BrivaNix;Component/ImgV2/f_n.png";
                    break;
                case "GgLogin":
                    strNewName = "BrivaNix;Component/ImgV2/g_n.png";
                    break;
                case "WlLogin":
                    strNewName = "BrivaNix;Component/ImgV2/w_n.png";
                    break;
                #endregion
                case "ReScan":
                    strNewName = "BrivaNix;Component/Image/button-04.png";
                    break;
                #region Home Cloud
                case "Upload":
                    strNewName = "/image/HCloud/button-45.png";
                    break;
                case "Download":
                    strNewName = "pack://application:,,,/Image/HCloud/button-42.png";
                    break;
                #endregion
                #region Call logs
                case "Call1":
                    // Call entries become display text. The state replacements below only change a
                    // "1", which these labels lack, so they come back unchanged.
                    strNewName = "Received Calls";
                    break;
                case "Call2":
                    strNewName = "outgoing Calls";
                    break;
                case "Call3":
                    strNewName = "Missed Calls";
                    break;
                #endregion
            }

            string s_0 = (string)parameter;
            if (s_0 != null)
            {
                switch (s_0)
                {
                    #region Over
                    case "Over":
                        if (strOrgName.Equals("FbLogin") || strOrgName.Equals("GgLogin") || strOrgName.Equals("WlLogin"))
                        {
                            strNewName = strNewName.Replace("_n", "_o");
                        }
                        else if (strOrgName.Equals("ReScan"))
                        {
                            // "BrivaNix;Component/Image/button-04.png" becomes ".../button-05.png".
                            strNewName = strNewName.Replace("4", "5");
                        }
                        else
                        {
                            // Example: "Scan" turns "/Image/main buttonB1.png" into "/Image/main
                            // buttonB2.png".
                            strNewName = strNewName.Replace("1", "2");
                        }
                        break;
                    #endregion
                    #region Disable
                    case "Disable":
                        if (strOrgName.Equals("FbLogin") || strOrgName.Equals("GgLogin") || strOrgName.Equals("WlLogin"))
                        {
                            strNewName = strNewName.Replace("_n", "_o");
                            // This break leaves the Disable case, so login images are not then
                            // recoloured.
                            break;
                        }
                        // A setting that is not a string becomes null through "as", and null
                        // matches no colour, so the path stays unchanged.
                        _themeColor = Settings.Default["Color"] as string;

                        switch (_themeColor)
                        {
                            case "Green":
                                // Example with "Green": "main buttonE1.png" becomes "main
                                // buttonE7.png".
                                strNewName = strNewName.Replace("1", "7");
                                break;
                            case "Blue":
                                strNewName = strNewName.Replace("1", "5");
                                break;
                            case "Orange":
                                strNewName = strNewName.Replace("1", "6");
                                break;
                            case "Red":
                                strNewName = strNewName.Replace("1", "4");
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion
                    #region Pressed
                    case "Pressed":
                        if (strOrgName.Equals("FbLogin") || strOrgName.Equals("GgLogin") || strOrgName.Equals("WlLogin"))
                        {
                            strNewName = strNewName.Replace("_n", "_o");
                        }
                        else if (strOrgName.Equals("ReScan"))
                        {
                            // A pressed ReScan turns "button-04.png" into "button-06.png".
                            strNewName = strNewName.Replace("4", "6");
                        }
                        else
                        {
                            // Pressed main buttons take image number 3. The Upload and Download
                            // paths hold no "1", so they are left as they are.
                            strNewName = strNewName.Replace("1", "3");
                        }
                        break;
                    #endregion
                }
            }

            return strNewName;
        }

        public object ConvertBack(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
