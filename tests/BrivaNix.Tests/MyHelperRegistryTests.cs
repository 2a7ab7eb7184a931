/*
 * These tests exercise MyHelper's helpers under HKEY_LOCAL_MACHINE by seeding raw values with
 * Write and reading them back through MyHelper. They pin down several behaviours: adding a name is
 * deduplicated, removal matches by substring, a missing list reads as "N/A", and colour numbers,
 * type codes, flags, stored strings and a version check each map to fixed results. The constructor
 * and Dispose both delete every value name that any test touches, so each test starts from absent
 * values. Writing to this hive needs rights to change machine-wide keys.
 */
using System;
using BrivaNix.HelpFunc;
using Microsoft.Win32;
using Xunit;

namespace BrivaNix.Tests
{
    /// <summary>
    /// MyHelper against the registry (emulated in files under Mono). All registry tests stay in
    /// this one class so that they never run in parallel; each one starts and ends with the
    /// values below deleted.
    /// </summary>
    public class MyHelperRegistryTests : IDisposable
    {
        /// <summary>
        /// The removal test seeds TestList here and reads it back through Get_OEM_Key, so the list
        /// values are stored under this key.
        /// </summary>
        private const string ApInfo = @"SOFTWARE\NORRANO\AppCenter\ApInfo\Cloudstation_PC";
        /// <summary>
        /// This path and ApInfo differ in letter case from each other. Windows registry key names
        /// are case-insensitive.
        /// </summary>
        private const string AppCenter = @"Software\norrano\appcenter";
        private const string IE = @"software\Microsoft\Internet Explorer";

        public MyHelperRegistryTests()
        {
            DeleteValues();
        }

        public void Dispose()
        {
            DeleteValues();
        }

        /// <summary>
        /// Any new value name that a test writes must be added here too, or it will survive into
        /// later tests and runs.
        /// </summary>
        private static void DeleteValues()
        {
            Delete(ApInfo, "Owner", "TestList", "TestVersion");
            Delete(AppCenter, "color", "Type", "TestFlag");
            Delete(IE, "Version");
        }

        private static void Delete(string path, params string[] names)
        {
            foreach (string name in names)
            {
                // CreateSubKey opens or creates the key, so cleanup never fails on a missing key.
                // The false argument ignores a value that is absent.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(path);
                key.DeleteValue(name, false);
                key.Close();
            }
        }

        // A new key for each write: Mono drops an emptied key's handle when another one closes.
        private static void Write(string path, string name, object value, RegistryValueKind kind)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(path);
            key.SetValue(name, value, kind);
            key.Close();
        }

        [Fact]
        public void AddToOwnList_AddsANameOnce()
        {
            MyHelper.Add_to_Own_List("Alice");
            // The second call with the same name must not add another entry.
            MyHelper.Add_to_Own_List("Alice");

            Assert.Equal(new[] { "Alice" }, MyHelper.Get_OEM_Key("Owner"));
        }

        [Fact]
        public void SetOEMKey_AppendsNewNamesAndNeverARepeat()
        {
            MyHelper.Set_OEM_Key("One", "TestList");
            MyHelper.Set_OEM_Key("Two", "TestList");
            // Repeating "One" leaves the list as One, Two, in their first order.
            MyHelper.Set_OEM_Key("One", "TestList");

            Assert.Equal(new[] { "One", "Two" }, MyHelper.Get_OEM_Key("TestList"));
        }

        [Fact]
        public void RemoveOEMKey_DropsEveryEntryContainingTheNameAndKeepsTheOrder()
        {
            // Both "MyApp" and "App" contain "App", so both are removed. The other three keep
            // their relative order.
            Write(ApInfo, "TestList", new[] { "Alpha", "MyApp", "Beta", "App", "Gamma" }, RegistryValueKind.MultiString);

            MyHelper.Remove_OEM_Key("App", "TestList");

            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, MyHelper.Get_OEM_Key("TestList"));
        }

        [Fact]
        public void GetOEMKey_OfAMissingValueGivesNA()
        {
            // A missing value gives a one-element array, not null or an empty array.
            Assert.Equal(new[] { "N/A" }, MyHelper.Get_OEM_Key("TestList"));
        }

        [Fact]
        public void GetColorSetting_MapsTheColourNumber()
        {
            // With no value stored, the result is "Blue", the same as for 0. The numbers 0 to 3
            // then map in order to Blue, Orange, Green and Red.
            Assert.Equal("Blue", MyHelper.GetColorSetting("color"));
            string[] colours = { "Blue", "Orange", "Green", "Red" };
            for (int i = 0; i < colours.Length; i++)
            {
                Write(AppCenter, "color", i, RegistryValueKind.DWord);
                Assert.Equal(colours[i], MyHelper.GetColorSetting("color"));
            }
        }

        [Fact]
        public void GetColorSetting_MapsTheType()
        {
            Write(AppCenter, "Type", "AOR", RegistryValueKind.String);
            // The results are strings: "AOR" gives "1", "NRM" gives "2", and any other text gives
            // "0".
            Assert.Equal("1", MyHelper.GetColorSetting("Type"));
            Write(AppCenter, "Type", "NRM", RegistryValueKind.String);
            Assert.Equal("2", MyHelper.GetColorSetting("Type"));
            Write(AppCenter, "Type", "XYZ", RegistryValueKind.String);
            Assert.Equal("0", MyHelper.GetColorSetting("Type"));
        }

        [Fact]
        public void GetColorSetting_ReadsOtherNamesAsAFlag()
        {
            // A missing value and 0 both give "0". A nonzero number such as 7 gives "1".
            Assert.Equal("0", MyHelper.GetColorSetting("TestFlag"));
            Write(AppCenter, "TestFlag", 0, RegistryValueKind.DWord);
            Assert.Equal("0", MyHelper.GetColorSetting("TestFlag"));
            Write(AppCenter, "TestFlag", 7, RegistryValueKind.DWord);
            Assert.Equal("1", MyHelper.GetColorSetting("TestFlag"));
        }

        [Fact]
        public void RegKeyValue_GivesBackWhatWasSetAndNullWhenMissing()
        {
            // A missing value gives null here, unlike Get_OEM_Key, which gives "N/A".
            Assert.Null(MyHelper.Get_Reg_KeyValue("TestVersion"));

            MyHelper.Set_Reg_KeyValue("TestVersion", "2.1.0");

            Assert.Equal("2.1.0", MyHelper.Get_Reg_KeyValue("TestVersion"));
        }

        [Fact]
        public void CheckIEVersion_IsFalseOnlyForVersion8()
        {
            // "8.0.7601" gives false and "11.0" gives true. No other versions are checked.
            Write(IE, "Version", "8.0.7601", RegistryValueKind.String);
            Assert.False(MyHelper.CheckIE_Version());
            Write(IE, "Version", "11.0", RegistryValueKind.String);
            Assert.True(MyHelper.CheckIE_Version());
        }
    }
}
