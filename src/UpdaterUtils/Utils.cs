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

        public static Utils.AppConfig Config;

        public static string Prod = "{0}://{1}/SmartPortal/soldaRen/LauncherConfig.asp?user_id={2}&secret=SECRET_PLACEHOLDER&client_version={3}&launcher_version={4}";

        public static string _strErrorConvertConfig = "";

        private static string _SystemInformations = "";

        public static string _strAppVersion = "";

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

        private static string GetSystemInfomations()
        {
            string result = "";
            bool flag = false;
            try
            {
                if (Utils._SystemInformations == "")
                {
                    if (!flag)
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
                            Utils._SystemInformations = process.StandardOutput.ReadToEnd();
                            flag = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (!flag)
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
                                        Utils._SystemInformations = Utils._SystemInformations + "Caption : " + managementObject["Caption"].ToString() + "\nVersion : " + managementObject["Version"].ToString() + "\n";
                                        Utils._SystemInformations = Utils._SystemInformations + "OSArchitecture : " + managementObject["OSArchitecture"].ToString() + "\nOSLanguage : " + managementObject["OSLanguage"].ToString() + "\n";
                                        Utils._SystemInformations = Utils._SystemInformations + "RegisteredUser : " + managementObject["RegisteredUser"].ToString() + "\nSystemDirectory : " + managementObject["SystemDirectory"].ToString() + "\n";
                                        Utils._SystemInformations = Utils._SystemInformations + "Organization :  " + managementObject["Organization"].ToString() + "\nBuildNumber : " + managementObject["BuildNumber"].ToString() + "\n";
                                    }
                                }
                                Utils._SystemInformations = Utils._SystemInformations.Replace("NT 5.1.2600", "XP");
                                Utils._SystemInformations = Utils._SystemInformations.Replace("NT 5.2.3790", "Server 2003");
                                Utils._SystemInformations = Utils._SystemInformations.Trim();
                                flag = true;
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

        public static void OpenAppProcess(string[] path, string args, Form form, bool dl = false, string compat = "")
        {
            try
            {
                string path2 = Path.Combine(path);
                if (File.Exists(path2))
                {
                    string text = "";
                    string text2 = Utils.GetSystemInfomations();
                    if (path2.ToLower().IndexOf("smartportal.exe") >= 0 && compat != "")
                    {
                        string safeCompat = Regex.Replace(compat ?? "", "[^A-Za-z0-9_~ ]", "");
                        text = "add \"HKCU\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers\" /v \"" + path2 + "\" /d \"" + safeCompat + "\" /f";
                    }
                    else if (text2 != "" && path2.ToLower().IndexOf("smartportal.exe") >= 0 && text2.ToLower().Replace(" ", "").IndexOf("windows11") >= 0)
                    {
                        text2 = text2.Replace("\r", "");
                        string[] fieldValue = null;
                        foreach (string text3 in text2.Split(new char[] { '\n' }))
                        {
                            if (text3.Trim() != "")
                            {
                                fieldValue = text3.Split(new char[] { ':' });
                                if (fieldValue[0].Trim().ToLower() == "buildnumber")
                                {
                                    fieldValue[1].Trim();
                                }
                            }
                        }
                        if (compat != "")
                        {
                            text = "add \"HKCU\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers\" /v \"" + path2 + "\" /d \"WIN8RTM\" /f";
                        }
                    }
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    processStartInfo.FileName = "reg.exe";
                    processStartInfo.Arguments = text;
                    processStartInfo.RedirectStandardOutput = false;
                    processStartInfo.UseShellExecute = false;
                    processStartInfo.CreateNoWindow = false;
                    if (path2.ToLower().IndexOf("soldaren.exe") >= 0)
                    {
                        processStartInfo.Verb = "runas";
                    }
                    using (Process process = new Process())
                    {
                        if (text != "")
                        {
                            process.StartInfo = processStartInfo;
                            process.Start();
                            process.WaitForExit();
                        }
                        Process.Start(path2, args);
                    }
                    if (form != null)
                    {
                        form.Close();
                    }
                    Environment.Exit(0);
                }
                else if (dl)
                {
                    DownloadFile.StartDownloadClient(form, Utils.Config.tordano_stock_pickup_version, args, compat);
                }
                else
                {
                    MessageBox.Show("Can not find application " + path2 + "\n\n" + Utils.Config.tordano_stock_pickup_url, "[tordano Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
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
                    string str = AppDomain.CurrentDomain.BaseDirectory + "soldaRen.exe";
                    if (File.Exists(str))
                    {
                        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(str);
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

        public static void DisplayErrorMsg(string strMethodName, Exception ex, string strPath = "")
        {
            try
            {
                string str = ex.Message.ToString();
                if (strPath != "")
                {
                    str = str + ", " + strPath;
                }
                MessageBox.Show(strMethodName + " : \n\n" + str, "[tordano Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            catch (Exception)
            {
            }
        }

        public static string GetDisplayVersion(string version)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string result = "";
            string[] array = null;
            try
            {
                if (version == null)
                {
                    version = "";
                }
                version = version.Trim().Replace("_", ".");
                array = version.Split(new char[] { '.' });
                for (int i = 0; i < array.Length - 1; i++)
                {
                    if (stringBuilder.Length != 0)
                    {
                        stringBuilder.Append(".");
                    }
                    stringBuilder.Append(array[i].Trim());
                }
                result = stringBuilder.ToString().Trim();
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
            return result;
        }

        public static string InitialConfigUrl(string strUrl, string _defaultUrl, string _defaultScheme)
        {
            string result = "";
            string str = "";
            string str2 = "";
            string str3 = "";
            string str4 = "";
            string[] array = null;
            string[] array2 = null;
            string str5 = "";
            string str6 = "";
            try
            {
                if (!string.IsNullOrWhiteSpace(strUrl) && strUrl.Contains("?"))
                {
                    array = strUrl.Substring(strUrl.IndexOf('?') + 1).Split(new char[] { '&' });
                    if (array != null && array.Length != 0)
                    {
                        foreach (string text in array)
                        {
                            if (text.Trim() != "")
                            {
                                array2 = text.Split(new char[] { '=' });
                                if (array2.Length >= 2 && array2[0].Trim().ToLower() == "servername")
                                {
                                    str2 = array2[1].Trim();
                                }
                                else if (array2.Length >= 2 && array2[0].Trim().ToLower() == "version")
                                {
                                    str4 = array2[1].Trim();
                                }
                                else if (array2.Length >= 2 && array2[0].Trim().ToLower() == "user_id")
                                {
                                    str3 = array2[1].Trim();
                                }
                                else if (array2.Length >= 2 && array2[0].Trim().ToLower() == "scheme")
                                {
                                    str = array2[1].Trim();
                                }
                                else if (array2.Length >= 2 && array2[0].Trim().ToLower() == "launcher_version")
                                {
                                    str5 = array2[1].Trim();
                                }
                            }
                        }
                    }
                }
                str6 = str4;
                if (str2.Trim() == "" && _defaultUrl.Trim() != "")
                {
                    str2 = _defaultUrl;
                }
                if (str.Trim() == "" && _defaultScheme.Trim() != "")
                {
                    str = _defaultScheme;
                }
                if (str2.Trim() == "")
                {
                    str2 = "www.portal.example";
                }
                if (str.Trim() == "")
                {
                    str = "https";
                }
                if (str2 != "")
                {
                    result = string.Format("{0}://{1}/SmartPortal/soldaRen/LauncherConfig.asp?user_id={2}&secret=SECRET_PLACEHOLDER&client_version={3}&launcher_version={4}", new object[]
                    {
                        str,
                        str2,
                        str3,
                        str6,
                        str5
                    });
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
            return result;
        }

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
            catch (Exception ex2)
            {
                Utils._strErrorConvertConfig = ex2.Message;
            }
            return result;
        }

        private delegate void OpenAppProcessHandler(string[] path, string args, Form form, bool dl = false, string compat = "");
    }
}
