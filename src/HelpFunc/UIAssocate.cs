/*
 * Holds string values for UI data binding, and tells binding listeners through PropertyChanged
 * whenever themeName or backgColor is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Runtime;
using BrivaNix.HelpFunc;
using System.Net.Sockets;
using System.Management;
namespace BrivaNix.HelpFunc
{
    public class UIAssocate : INotifyPropertyChanged
    {
     /// <summary>
     /// Raised with the property name as a string, which must match the property's name exactly for
     /// a binding to refresh.
     /// </summary>
     public event PropertyChangedEventHandler PropertyChanged;
     private String _LoginBtnImg; 
     public String LoginBtnImg
     {
         get{
             return _LoginBtnImg;
         }
         set
         {
             // Stores the value without raising PropertyChanged.
             _LoginBtnImg = value;
         }
     }
     private String _themeName; 
     public String themeName
     {
         get{
             
             return _themeName;
         }
         set
         {
             _themeName = value;
             // The event is null until something subscribes, so the check keeps the raise from
             // throwing.
             if (PropertyChanged != null)
                 PropertyChanged(this, new PropertyChangedEventArgs("themeName"));
         }
     }
     private String _bkColor;
     public String backgColor
     {
         get
         {
             return _bkColor;
         }
         set
         {
             _bkColor = value;
             // Raised on every set, even when the new value equals the old one.
             if (PropertyChanged != null)
                 PropertyChanged(this, new PropertyChangedEventArgs("backgColor"));
         }
     }
     
    }
}
