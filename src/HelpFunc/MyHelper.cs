/*
 * Static helpers that shrink an image file into a temp folder beside the running executable and
 * read and write values under the application's keys in HKEY_LOCAL_MACHINE. The owner-list methods
 * share one multi-string value. Get returns the stored array or a one-item "N/A" placeholder, and
 * Set appends a name only when it is absent. Remove rebuilds the list by deleting the value and
 * re-adding the remaining names one at a time through Set. Other helpers read the theme colour and
 * type settings, get and set string values, and check the browser version value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace BrivaNix.HelpFunc
{
    class MyHelper
    {
        #region Image Resize
        /// <summary>
        /// Returns the new file's path, or "" when the file is missing, is not .jpg, .png, .bmp or
        /// .gif (case-insensitive), or already fits within longSide on both sides. Callers must
        /// read "" as "keep the original".
        /// </summary>
        public static string ResizeImage(string strFilePath, int longSide)
        {
            float fResizeScale;
            int iWidth;
            int iHeight;
            string postfix = "_s";

            //判斷檔案是否存在
            if (!File.Exists(strFilePath))
                return "";

            //判斷檔案是否為圖檔
            if (Path.GetExtension(strFilePath).ToLower() != ".jpg" && Path.GetExtension(strFilePath).ToLower() != ".png" && Path.GetExtension(strFilePath).ToLower() != ".bmp" && Path.GetExtension(strFilePath).ToLower() != ".gif")
                return "";

            string strNewFile;
            Image img = Image.FromFile(strFilePath);

            //根據圖檔寬高及設定的長邊計算的等比例檔案寬高
            if (img.Width <= longSide && img.Height <= longSide)
                return "";

            //計算適合長寬的Resize Rate
            if (img.Width > img.Height)
                fResizeScale = ((float)longSide / (float)img.Width);
            else
                fResizeScale = ((float)longSide / (float)img.Height);

            //計算等比例長寬
            iWidth = ((int)(img.Width * fResizeScale));
            // Scaling by the longer side keeps the aspect ratio. A 4000x3000 image with longSide
            // 1000 gets scale 0.25 and becomes 1000x750. A square image takes the height branch,
            // and the int casts drop any fraction.
            iHeight = ((int)(img.Height * fResizeScale));

            //進行縮圖，並設定新檔案名稱
            Bitmap bmp = new Bitmap(img, new Size(iWidth, iHeight));

            string strFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            strFolder = System.IO.Path.Combine(strFolder, "temp");
            // "_s" goes before the extension, so "C:\pics\cat.png" is written as "<exe
            // folder>\temp\cat_s.png". The temp folder must already exist, because nothing here
            // creates it.
            strNewFile = String.Format(@"{0}\{1}{2}{3}", strFolder, Path.GetFileNameWithoutExtension(strFilePath), postfix, Path.GetExtension(strFilePath));
            bmp.Save(strNewFile);           //將圖檔儲存至指定的資料夾

            return strNewFile;
        }


        #endregion

        #region Registry操做
        /// <summary>
        /// Adds Owner to the "Owner" list only when it is not already there. Set_OEM_Key repeats
        /// the same check, so a duplicate is never stored.
        /// </summary>
        public static void Add_to_Own_List(string Owner)
        {
            string[] Own_String_temp = Get_OEM_Key("Owner");
            if (Array.IndexOf(Own_String_temp, Owner) == -1)
            {
                Set_OEM_Key(Owner, "Owner");
            }
        }
        public static void Set_OEM_Key(string Program_name, string Key_name)
        {
            // CreateSubKey opens the key and creates it if it is missing. Write access under
            // HKEY_LOCAL_MACHINE normally needs elevated rights.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\NORRANO\AppCenter\ApInfo\Cloudstation_PC", RegistryKeyPermissionCheck.ReadWriteSubTree);
            string[] Own_String;
            if (key.GetValue(Key_name) != null)
            {
                Own_String = (string[])key.GetValue(Key_name);
                // For an existing list, the array grows by one and the name is appended. If the
                // name is already present, the unchanged array is written back.
                if (Array.IndexOf(Own_String, Program_name) == -1)
                {
                    Array.Resize(ref Own_String, Own_String.Length + 1);
                    Own_String[Own_String.Length - 1] = Program_name;
                }
            }
            else
            {
                // With no value yet, the list starts with this one name.
                Own_String = new string[1];
                Own_String[0] = Program_name;
            }
            // The list is stored as REG_MULTI_SZ, which is why reads cast the value to string[].
            key.SetValue(Key_name, Own_String, RegistryValueKind.MultiString);
            key.Close();
        }
        public static void Remove_OEM_Key(string Program_name, string Key_name)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\NORRANO\AppCenter\ApInfo\Cloudstation_PC");
            string[] Own_String;
            if (key.GetValue(Key_name) != null)
            {
                Own_String = (string[])key.GetValue(Key_name);
                // The value is deleted first, so Set_OEM_Key can re-append each remaining name and
                // create the list again from the first of them.
                key.DeleteValue(Key_name);
                foreach (string Program in Own_String)
                {
                    // Matching is by substring, so removing "App" also drops "App2" and "MyApp".
                    // If no names remain, the value stays deleted.
                    if (Program.IndexOf(Program_name) == -1)
                        Set_OEM_Key(Program, Key_name);
                }
            }
            else
            {
                Own_String = new string[1];
                Own_String[0] = "N/A";
            }
            key.Close();
        }
        public static string[] Get_OEM_Key(string Key_name)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\NORRANO\AppCenter\ApInfo\Cloudstation_PC");
            string[] Own_String;

            if (key.GetValue(Key_name) != null)
            {
                Own_String = (string[])key.GetValue(Key_name);
            }
            else
            {
                // A missing value yields {"N/A"} rather than null or an empty array, so callers
                // see a placeholder entry.
                Own_String = new string[1];
                Own_String[0] = "N/A";
            }

            key.Close();
            return Own_String;
        }

        //Theme Color Setting
        public static string GetColorSetting(string key_name)
        {
            // The form of the result depends on key_name: "color" yields a colour name, while
            // "Type" and any other name yield a digit string.
            string color = "Green";
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\norrano\appcenter");

            if (key_name.Equals("color"))
            {
                if (key.GetValue(key_name) != null)
                {
                    // The colour is stored as a DWORD index: 0 Blue, 1 Orange, 2 Green, 3 Red. Any
                    // other number keeps the initial "Green", while a missing value gives "Blue".
                    switch ((int)key.GetValue(key_name))
                    {
                        case 0:
                            color = "Blue"; break;
                        case 1:
                            color = "Orange"; break;
                        case 2:
                            color = "Green"; break;
                        case 3:
                            color = "Red"; break;
                    }
                }
                else
                    color = "Blue";
            }
            else if (key_name.Equals("Type"))
            {
                if (key == null)
                    return "0";

                if (key.GetValue(key_name) != null)
                {
                    // "AOR" maps to "1" and "NRM" to "2". Any other text, or a missing value,
                    // gives "0".
                    if (((string)key.GetValue(key_name)).Equals("AOR"))
                        color = "1";
                    else if (((string)key.GetValue(key_name)).Equals("NRM"))
                        color = "2";
                    else
                        color = "0";
                }
                else
                    color = "0";
            }
            else if (key.GetValue(key_name) != null)
            {
                // Any other named value is read as a DWORD flag: 0 or missing gives "0", and any
                // non-zero number gives "1".
                if ((int)key.GetValue(key_name) == 0)
                    color = "0";
                else
                    color = "1";
            }
            else
                color = "0";
            key.Close();
            return color;
        }

        #region Get Version
        public static Object Get_Reg_KeyValue(string KeyName)
        {
            object Value;
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"software\norrano\appcenter\apinfo\cloudstation_PC", RegistryKeyPermissionCheck.ReadWriteSubTree);

            // Returns null when the value does not exist, and the caller must cast the result to
            // the stored type.
            Value = key.GetValue(KeyName);
            key.Close();
            return Value;
        }
        #endregion

        #region Set Version
        public static void Set_Reg_KeyValue(string KeyName, string KeyValue)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"software\norrano\appcenter\apinfo\cloudstation_PC", RegistryKeyPermissionCheck.ReadWriteSubTree);

            // The value is always written as REG_SZ.
            key.SetValue(KeyName, KeyValue, RegistryValueKind.String);
            key.Close();
        }

        #region Check IE Version
        public static bool CheckIE_Version()
        {
            object o;
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"software\Microsoft\Internet Explorer", RegistryKeyPermissionCheck.ReadSubTree);

            o = key.GetValue("Version");
            key.Close();

            string o6 = (string)o;
            // Only the first character of the version string is kept. "8.0" gives "8" and returns
            // false, "9.11" gives "9" and returns true, and "11.0" gives "1" and also returns
            // true.
            o6 = o6.Remove(1, o6.Length - 1);

            if (o6.Equals("8"))
                return false;
            else
                return true;
        }
        #endregion
        #endregion
        #endregion
    }
}
