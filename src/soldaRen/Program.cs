/*
 * Runs the launcher. Main builds a small window with a version label, a progress bar and a percent
 * label, and hands the first argument, the link, to Start once the window is shown. Start reads
 * LauncherConfig.json beside the executable for a default host and scheme, then downloads the
 * remote config from a URL built from the link and those defaults. That config goes into the
 * static Utils.Config, which the later calls read. If VersionChecker.CanUpdate accepts the
 * registered launcher version against the remote launcher_version, Start closes the running client
 * and downloads a launcher update. Otherwise it closes clients of other versions and opens the
 * installed one with the link. Any exception shows an error and closes the window, which ends
 * Application.Run.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using UpdaterUtils;

namespace soldaRen
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // With no argument the link is empty, and InitialConfigUrl then falls back to the
            // defaults for every field, as the tests show.
            string link = args.Length > 0 ? args[0] : "";
            Form form = new Form();
            form.Text = "tordano Stock PickUp Launcher" + Utils.GetAppVersion();
            form.ClientSize = new System.Drawing.Size(420, 90);
            form.Controls.Add(new Label { Name = "lblefinStockPickUpVersion", Left = 10, Top = 10, Width = 400 });
            form.Controls.Add(new ProgressBar { Name = "pgb", Left = 10, Top = 35, Width = 340 });
            form.Controls.Add(new Label { Name = "lblPercent", Left = 360, Top = 38, Width = 50 });
            // Start runs on the UI thread from the Shown event, so the controls it looks up by
            // name already exist and are on screen.
            form.Shown += (sender, e) => Start(form, link);
            Application.Run(form);
        }

        private static void Start(Form form, string link)
        {
            try
            {
                // Read from the executable's folder, not the working directory; the tests write
                // default_url as host:port and default_scheme as http here.
                Utils.AppConfig settings = Utils.ConvertStringJsonToObject(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "LauncherConfig.json"));
                using (WebClient webClient = new WebClient())
                {
                    // The URL's path is /SmartPortal/soldaRen/LauncherConfig.asp with user_id,
                    // client_version and launcher_version taken from the link.
                    Utils.Config = Utils.ConvertStringJsonToObject(webClient.DownloadString(Utils.InitialConfigUrl(link, settings.default_url, settings.default_scheme)));
                }
                // ConvertStringJsonToObject returns null for empty or malformed JSON and leaves
                // the reason in _strErrorConvertConfig, which becomes this exception's message.
                if (Utils.Config == null)
                {
                    throw new Exception(Utils._strErrorConvertConfig);
                }
                string message;
                // Read from value CurrentUpdaterVersion under
                // HKCU\Software\Classes\<tordano_stock_pickup_name>; the launcher tests seed it
                // there.
                string current = VersionChecker.GetAppVersion("CurrentUpdaterVersion", Utils.Config.tordano_stock_pickup_name);
                if (VersionChecker.CanUpdate(current, Utils.Config.launcher_version, out message))
                {
                    // Shows CanUpdate's message, e.g. "New version of ... Launcher 1.0.1 is
                    // available now..." for launcher_version 1.0.1.0.
                    form.Controls["lblefinStockPickUpVersion"].Text = message;
                    Utils.KillProcessefinStockPickUpClient();
                    DownloadFile.StartDownloadUpdater(form, Utils.Config.launcher_url, Utils.Config.launcher_version, Utils.Config.tordano_stock_pickup_name, link);
                }
                else
                {
                    Utils.KillProcessefinStockPickUpClientOtherVersion(Utils.Config.tordano_stock_pickup_version);
                    Utils.OpenApp(new string[] { AppDomain.CurrentDomain.BaseDirectory, "application", Utils.Config.tordano_stock_pickup_version.Replace(".", "_"), Utils.Config.tordano_stock_pickup_exe_name }, link, form, true, Utils.Config.compat);
                }
            }
            catch (Exception ex)
            {
                // GetCurrentMethod names Start as the place of the error; closing the only form
                // lets Main return.
                Utils.DisplayErrorMsg(MethodBase.GetCurrentMethod().ToString(), ex, "");
                form.Close();
            }
        }
    }
}
