/*
 * Compares version strings, and reads or writes a version value stored under the current user's
 * Software\Classes registry branch.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Windows.Forms;

namespace UpdaterUtils
{
    public static class VersionChecker
    {
        public static bool CanUpdate(string clientVer, string latestVer, out string message)
        {
            Version clientVersion = new Version(clientVer);
            Version latestVersion = new Version(latestVer);
            bool result;
            if (clientVersion != latestVersion)
            {
                message = string.Format("New version of tordano Stock PickUp Launcher {0} is available now. Please update your application.", Utils.GetDisplayVersion(latestVer));
                result = true;
            }
            else
            {
                message = "";
                result = false;
            }
            return result;
        }

        public static string GetAppVersion(string key, string broker)
        {
            // Opens each level with write access. Returns null when the broker subkey or the named
            // value is missing.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("Classes", true).OpenSubKey(broker, true);
            string result;
            if (registryKey != null)
            {
                result = registryKey.GetValue(key)?.ToString();
            }
            else
            {
                result = null;
            }
            return result;
        }

        public static void SetSetting(string version, string key, string broker)
        {
            // Does nothing when the broker subkey is missing. Otherwise the version is stored as a
            // string value.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("Classes", true).OpenSubKey(broker, true);
            if (registryKey != null)
            {
                registryKey.SetValue(key, version);
            }
        }
    }
}
