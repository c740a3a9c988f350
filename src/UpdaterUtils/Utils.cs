/*
 * Builds a configuration request URL from the query string of a launch URL, turns the server's
 * JSON reply into an AppConfig, and starts the client executable. OpenApp moves the call onto the
 * form's UI thread and passes it to OpenAppProcess. OpenAppProcess may first write a
 * per-executable Windows compatibility layer with reg.exe, then starts the target and ends the
 * launcher process. Config, the cached system information and the cached version string are shared
 * static state, and Config must be assigned before OpenAppProcess takes its download or
 * missing-file branch. Errors are mostly swallowed or shown in a message box through
 * DisplayErrorMsg instead of being rethrown.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace UpdaterUtils
{
    public static class Utils
    {
        /// <summary>
        /// Settings read from the server's JSON reply. Property names are the JSON keys that
        /// Json.NET matches, and any key missing from the reply keeps the initializer value shown
        /// here.
        /// </summary>
        public class AppConfig
        {
            public string tordano_stock_pickup_version { get; set; } = "1.0.1.0";

            public string launcher_version { get; set; } = "1.0.0.0";

            public string tordano_stock_pickup_url { get; set; } = "";

            public string launcher_url { get; set; } = "";

            public string launcher_name { get; set; } = "soldaRen.exe";

            public string tordano_stock_pickup_name { get; set; } = "soldaRen";

            public string tordano_stock_pickup_exe_name { get; set; } = "SmartPortal.exe";

            public string tordano_stock_pickup_zip_name { get; set; } = "1_0_0_0.zip";

            public string default_url { get; set; } = "";

            public string default_scheme { get; set; } = "";

            public string keep_old_version_number { get; set; } = "30";

            public string compat { get; set; } = "";
        }

        /// <summary>
        /// Shared configuration, null until something assigns it. OpenAppProcess reads it when the
        /// target file is missing, so it must be set before that path runs.
        /// </summary>
        public static Utils.AppConfig Config;

        /// <summary>
        /// Format template filled by InitialConfigUrl: {0} scheme, {1} server name, {2} user id,
        /// {3} client version, {4} launcher version. Values are inserted as parsed, without URL
        /// encoding.
        /// </summary>
        public static string Prod = "{0}://{1}/SmartPortal/soldaRen/LauncherConfig.asp?user_id={2}&secret=SECRET_PLACEHOLDER&client_version={3}&launcher_version={4}";

        /// <summary>
        /// Set by ConvertStringJsonToObject to explain why it returned null. A later success does
        /// not clear it.
        /// </summary>
        public static string _strErrorConvertConfig = "";

        /// <summary>
        /// Cache for GetSystemInfomations. Empty means not yet fetched, so an empty result is
        /// fetched again on the next call.
        /// </summary>
        private static string _SystemInformations = "";

        /// <summary>
        /// Cache for GetAppVersion. It holds a leading space plus the product version, or stays
        /// empty if the file was not found.
        /// </summary>
        public static string _strAppVersion = "";

        /// <summary>
        /// Kills every running process with the client's process name. A failure on one process,
        /// such as access denied or a process that already exited, is ignored and the loop goes on.
        /// </summary>
        public static void KillProcessefinStockPickUpClient()
        {
            foreach (Process process in Process.GetProcessesByName("SmartPortal"))
            {
                try
                {
                    process.Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        public static void KillProcessefinStockPickUpClientOtherVersion(string version)
        {
            version = version.Replace(".", "_");
            foreach (Process process in Process.GetProcessesByName("SmartPortal"))
            {
                try
                {
                    // Reading MainModule can throw for processes the launcher cannot inspect. Such
                    // processes fall into the empty catch and keep running.
                    if (!process.MainModule.FileName.Contains(version))
                    {
                        process.Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns OS details as "Name : value" lines and caches the first non-empty result.
        /// PowerShell's Get-CimInstance is tried first, and WMI through ManagementObjectSearcher is
        /// used only if starting PowerShell throws. A successful start counts as done even when the
        /// output is empty, so the WMI fallback is then skipped. Returns an empty string if
        /// everything fails.
        /// </summary>
        private static string GetSystemInfomations()
        {
            string result = "";
            bool bDone = false;
            try
            {
                if (Utils._SystemInformations == "")
                {
                    if (!bDone)
                    {
                        try
                        {
                            Process process = new Process();
                            string arguments = "Get-CimInstance Win32_OperatingSystem | Format-List Caption,Version,OSArchitecture,OSLanguage,RegisteredUser,SystemDirectory,Organization,BuildNumber";
                            process.StartInfo.FileName = "PowerShell.exe";
                            process.StartInfo.Arguments = "/c " + arguments;
                            process.StartInfo.UseShellExecute = false;
                            process.StartInfo.RedirectStandardOutput = true;
                            process.StartInfo.CreateNoWindow = true;
                            process.Start();
                            // ReadToEnd returns only when PowerShell closes its output, so this
                            // call waits for the command to finish.
                            Utils._SystemInformations = process.StandardOutput.ReadToEnd();
                            bDone = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (!bDone)
                    {
                        try
                        {
                            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                            {
                                ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();
                                if (managementObjectCollection != null)
                                {
                                    foreach (ManagementObject managementObject in managementObjectCollection)
                                    {
                                        // Builds the same "Name : value" layout as the PowerShell
                                        // Format-List output, so OpenAppProcess can parse either
                                        // source by splitting on ':'.
                                        Utils._SystemInformations = Utils._SystemInformations + "Caption : " + managementObject["Caption"].ToString() + "\nVersion : " + managementObject["Version"].ToString() + "\n";
                                        Utils._SystemInformations = Utils._SystemInformations + "OSArchitecture : " + managementObject["OSArchitecture"].ToString() + "\nOSLanguage : " + managementObject["OSLanguage"].ToString() + "\n";
                                        Utils._SystemInformations = Utils._SystemInformations + "RegisteredUser : " + managementObject["RegisteredUser"].ToString() + "\nSystemDirectory : " + managementObject["SystemDirectory"].ToString() + "\n";
                                        Utils._SystemInformations = Utils._SystemInformations + "Organization :  " + managementObject["Organization"].ToString() + "\nBuildNumber : " + managementObject["BuildNumber"].ToString() + "\n";
                                    }
                                }
                                // Replaces these two NT version strings with Windows names
                                // wherever they appear in the collected text.
                                Utils._SystemInformations = Utils._SystemInformations.Replace("NT 5.1.2600", "XP");
                                Utils._SystemInformations = Utils._SystemInformations.Replace("NT 5.2.3790", "Server 2003");
                                Utils._SystemInformations = Utils._SystemInformations.Trim();
                                bDone = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                result = Utils._SystemInformations;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Starts the executable at the combined path and then ends the launcher with
        /// Environment.Exit. If the file is missing, it passes control to
        /// DownloadFile.StartDownloadClient when dl is true, or else reports the path and exits.
        /// Exceptions are shown through DisplayErrorMsg and the launcher keeps running.
        /// </summary>
        public static void OpenAppProcess(string[] path, string args, Form form, bool dl = false, string compat = "")
        {
            try
            {
                string strAppPath = Path.Combine(path);
                if (File.Exists(strAppPath))
                {
                    string strRegArgs = "";
                    string strSystemInformations = Utils.GetSystemInfomations();
                    // For the client executable with a non-empty compat value, that value is
                    // written as this executable's compatibility layer under the current user's
                    // AppCompatFlags\Layers key.
                    if (strAppPath.ToLower().IndexOf("smartportal.exe") >= 0 && compat != "")
                    {
                        // Only letters, digits, underscore, tilde and space are kept, so the value
                        // cannot close the quoted /d argument or add reg.exe switches. For
                        // example, WIN8RTM" /f becomes WIN8RTM f.
                        string safeCompat = Regex.Replace(compat ?? "", "[^A-Za-z0-9_~ ]", "");
                        strRegArgs = "add \"HKCU\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers\" /v \"" + strAppPath + "\" /d \"" + safeCompat + "\" /f";
                    }
                    else if (strSystemInformations != "" && strAppPath.ToLower().IndexOf("smartportal.exe") >= 0 && strSystemInformations.ToLower().Replace(" ", "").IndexOf("windows11") >= 0)
                    {
                        // Carriage returns are removed so the text splits into lines on '\n', and
                        // each line is then split into a name and a value around ':'.
                        strSystemInformations = strSystemInformations.Replace("\r", "");
                        string[] fieldValue = null;
                        foreach (string strLine in strSystemInformations.Split(new char[] { '\n' }))
                        {
                            if (strLine.Trim() != "")
                            {
                                fieldValue = strLine.Split(new char[] { ':' });
                                if (fieldValue[0].Trim().ToLower() == "buildnumber")
                                {
                                    fieldValue[1].Trim();
                                }
                            }
                        }
                        if (compat != "")
                        {
                            strRegArgs = "add \"HKCU\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers\" /v \"" + strAppPath + "\" /d \"WIN8RTM\" /f";
                        }
                    }
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    processStartInfo.FileName = "reg.exe";
                    processStartInfo.Arguments = strRegArgs;
                    processStartInfo.RedirectStandardOutput = false;
                    processStartInfo.UseShellExecute = false;
                    processStartInfo.CreateNoWindow = false;
                    if (strAppPath.ToLower().IndexOf("soldaren.exe") >= 0)
                    {
                        processStartInfo.Verb = "runas";
                    }
                    using (Process process = new Process())
                    {
                        // reg.exe runs only when strRegArgs was set, and WaitForExit makes sure
                        // the compatibility entry is written before the application starts.
                        if (strRegArgs != "")
                        {
                            process.StartInfo = processStartInfo;
                            process.Start();
                            process.WaitForExit();
                        }
                        // Starts the target with the original args whether or not a registry entry
                        // was written. This static Process.Start returns a separate Process, not
                        // the one held by the using block.
                        Process.Start(strAppPath, args);
                    }
                    if (form != null)
                    {
                        form.Close();
                    }
                    // Ends the launcher right after the target starts, so no code after a
                    // successful OpenApp call runs.
                    Environment.Exit(0);
                }
                else if (dl)
                {
                    // Download path: hands the configured client version, the launch arguments and
                    // compat to the downloader. Config must already be set.
                    DownloadFile.StartDownloadClient(form, Utils.Config.tordano_stock_pickup_version, args, compat);
                }
                else
                {
                    MessageBox.Show("Can not find application " + strAppPath + "\n\n" + Utils.Config.tordano_stock_pickup_url, "[tordano Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    if (form != null)
                    {
                        form.Close();
                    }
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        public static string GetAppVersion()
        {
            string result = "";
            try
            {
                if (Utils._strAppVersion == "")
                {
                    string strAppPath = AppDomain.CurrentDomain.BaseDirectory + "soldaRen.exe";
                    if (File.Exists(strAppPath))
                    {
                        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(strAppPath);
                        Utils._strAppVersion = " " + versionInfo.ProductVersion;
                    }
                }
                result = Utils._strAppVersion;
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
            return result;
        }

        /// <summary>
        /// Starts the target from any thread. Off the UI thread it calls form.Invoke, which blocks
        /// until OpenAppProcess finishes on the form's thread. Unlike OpenAppProcess, this method
        /// needs a non-null form, and a null form throws an exception that DisplayErrorMsg reports.
        /// </summary>
        public static void OpenApp(string[] path, string args, Form form, bool dl = false, string compat = "")
        {
            try
            {
                if (form.InvokeRequired)
                {
                    form.Invoke(new Utils.OpenAppProcessHandler(Utils.OpenAppProcess), new object[]
                    {
                        path,
                        args,
                        form,
                        dl,
                        compat
                    });
                }
                else
                {
                    Utils.OpenAppProcess(path, args, form, dl, compat);
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Shows a modal error box whose title carries the launcher version, and adds strPath to
        /// the message when it is given. Any failure while showing the box is swallowed, so
        /// reporting an error never throws to the caller.
        /// </summary>
        public static void DisplayErrorMsg(string strMethodName, Exception ex, string strPath = "")
        {
            try
            {
                string strMessage = ex.Message;
                if (strPath != "")
                {
                    strMessage = strMessage + ", " + strPath;
                }
                MessageBox.Show(strMethodName + " : \n\n" + strMessage, "[tordano Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a stored version into display form by changing underscores to dots and dropping
        /// the last component. For example, "1_0_1_0" splits into 1, 0, 1, 0 and the loop joins the
        /// first three as "1.0.1". A single component such as "5", or null, gives an empty string.
        /// </summary>
        public static string GetDisplayVersion(string version)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string result = "";
            string[] versionParts = null;
            try
            {
                if (version == null)
                {
                    version = "";
                }
                version = version.Trim().Replace("_", ".");
                versionParts = version.Split(new char[] { '.' });
                for (int i = 0; i < versionParts.Length - 1; i++)
                {
                    if (stringBuilder.Length != 0)
                    {
                        stringBuilder.Append(".");
                    }
                    stringBuilder.Append(versionParts[i].Trim());
                }
                result = stringBuilder.ToString().Trim();
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
            return result;
        }

        /// <summary>
        /// Builds the configuration URL from the query part of a launch URL. The keys servername,
        /// version, user_id, scheme and launcher_version are matched case-insensitively after
        /// trimming, other keys are ignored, and a repeated key keeps its last value.
        /// </summary>
        public static string InitialConfigUrl(string strUrl, string _defaultUrl, string _defaultScheme)
        {
            string result = "";
            string strScheme = "";
            string strServerName = "";
            string strUserId = "";
            string strClientVersion = "";
            string[] fieldList = null;
            string[] keyValue = null;
            string strLauncherVersion = "";
            try
            {
                if (!string.IsNullOrWhiteSpace(strUrl) && strUrl.Contains("?"))
                {
                    // Only the text after the first '?' is parsed. A value that itself contains
                    // '=' is cut there, because only keyValue[1] is kept; "a=b=c" yields "b".
                    fieldList = strUrl.Substring(strUrl.IndexOf('?') + 1).Split(new char[] { '&' });
                    if (fieldList != null && fieldList.Length != 0)
                    {
                        foreach (string field in fieldList)
                        {
                            if (field.Trim() != "")
                            {
                                keyValue = field.Split(new char[] { '=' });
                                if (keyValue.Length >= 2 && keyValue[0].Trim().ToLower() == "servername")
                                {
                                    strServerName = keyValue[1].Trim();
                                }
                                else if (keyValue.Length >= 2 && keyValue[0].Trim().ToLower() == "version")
                                {
                                    strClientVersion = keyValue[1].Trim();
                                }
                                else if (keyValue.Length >= 2 && keyValue[0].Trim().ToLower() == "user_id")
                                {
                                    strUserId = keyValue[1].Trim();
                                }
                                else if (keyValue.Length >= 2 && keyValue[0].Trim().ToLower() == "scheme")
                                {
                                    strScheme = keyValue[1].Trim();
                                }
                                else if (keyValue.Length >= 2 && keyValue[0].Trim().ToLower() == "launcher_version")
                                {
                                    strLauncherVersion = keyValue[1].Trim();
                                }
                            }
                        }
                    }
                }
                // Server and scheme fall back in this order: the query value, then the passed
                // default, then the built-in default. When the query lacks the key, a null default
                // throws here, the error is shown and an empty string is returned.
                if (strServerName.Trim() == "" && _defaultUrl.Trim() != "")
                {
                    strServerName = _defaultUrl;
                }
                if (strScheme.Trim() == "" && _defaultScheme.Trim() != "")
                {
                    strScheme = _defaultScheme;
                }
                if (strServerName.Trim() == "")
                {
                    strServerName = "www.portal.example";
                }
                if (strScheme.Trim() == "")
                {
                    strScheme = "https";
                }
                if (strServerName != "")
                {
                    result = string.Format(Utils.Prod, new object[]
                    {
                        strScheme,
                        strServerName,
                        strUserId,
                        strClientVersion,
                        strLauncherVersion
                    });
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
            return result;
        }

        /// <summary>
        /// Turns the server reply into an AppConfig. On empty input or a parse error it returns
        /// null and leaves the reason in _strErrorConvertConfig instead of throwing. The JSON text
        /// null also yields null, but without an error message.
        /// </summary>
        public static Utils.AppConfig ConvertStringJsonToObject(string strRet)
        {
            Utils.AppConfig result = null;
            try
            {
                if (strRet != "")
                {
                    result = JsonConvert.DeserializeObject<Utils.AppConfig>(strRet);
                }
                else
                {
                    Utils._strErrorConvertConfig = "Can not convert empty result to object config.!";
                }
            }
            catch (Exception ex)
            {
                Utils._strErrorConvertConfig = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Matches OpenAppProcess so that OpenApp can call it through Control.Invoke. Invoke passes
        /// all five arguments explicitly, so the defaults here are never used.
        /// </summary>
        private delegate void OpenAppProcessHandler(string[] path, string args, Form form, bool dl = false, string compat = "");
    }
}
