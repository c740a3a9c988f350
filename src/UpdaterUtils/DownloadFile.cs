/*
 * Downloads a zip package with WebClient, shows its progress in controls found by name on a given
 * form, extracts it, and launches an executable from the result. The client flow extracts into
 * application\<version with dots turned into underscores> and then prunes older version folders
 * beyond a configured count. The updater flow downloads into an Installer folder, extracts into
 * the base directory, records the version through VersionChecker.SetSetting, launches the
 * configured launcher and exits the process. Completion handlers run from WebClient's
 * DownloadFileCompleted event, and UI updates go through SetControlText, which marshals onto the
 * form's thread when needed. Each method catches its own exceptions and passes them to
 * Utils.DisplayErrorMsg rather than rethrowing.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using UpdaterUtils;

namespace UpdaterUtils
{
    /// <summary>
    /// Holds no state of its own; everything a download needs is passed in as arguments or captured
    /// by the event lambdas.
    /// </summary>
    public static class DownloadFile
    {
        /// <summary>
        /// The form must contain controls named "pgb", "lblPercent" and the version label, or
        /// First() throws; the catch then reports the error and no download starts. The method
        /// returns at once, and the outcome is handled in DownloadClientCompleted.
        /// </summary>
        public static void StartDownloadClient(Form frm, string version, string appArgs, string compat)
        {
            try
            {
                // The path is built by plain concatenation onto BaseDirectory. Any leftover file
                // from an earlier run is removed so the download writes a fresh copy.
                string fileNameDownload = AppDomain.CurrentDomain.BaseDirectory + Utils.Config.tordano_stock_pickup_zip_name;

                if(File.Exists(fileNameDownload)==true)
                    File.Delete(fileNameDownload);

                // The |= adds these protocols to whatever is already enabled instead of replacing
                // the current set.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // Passing true to Find searches nested containers too; each cast throws if the
                // name belongs to a control of another type.
                ProgressBar pgb = (ProgressBar)frm.Controls.Find("pgb", true).First();
                Label lblPercent = (Label)frm.Controls.Find("lblPercent", true).First();
                Label lblVersion = (Label)frm.Controls.Find("lblefinStockPickUpVersion", true).First();

                WebClient webClient = new WebClient();
                // The closure passes the configured zip name and URL, so the completion handler
                // rebuilds the same path that the download writes to.
                webClient.DownloadFileCompleted += (x, y) => {
                    DownloadClientCompleted(frm, Utils.Config.tordano_stock_pickup_zip_name, version, appArgs, y, Utils.Config.tordano_stock_pickup_url, compat);
                };
                webClient.DownloadProgressChanged += (x, y) =>
                {
                    DownloadProgress(frm, y, pgb, lblPercent, lblVersion, version);
                };
                // The download runs asynchronously, and both lambdas fire later from WebClient's
                // events.
                webClient.DownloadFileAsync(new Uri(Utils.Config.tordano_stock_pickup_url), fileNameDownload);
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// If the download failed, the form is hidden, the URL and error message are shown, and the
        /// process exits with code 0.
        /// </summary>
        private static void DownloadClientCompleted(Form frm, string fileName, string version, string appArgs, AsyncCompletedEventArgs e, string url, string compat)
        {
            try
            {
                if (e.Error != null)
                {
                    frm.Hide();
                    MessageBox.Show("Download file is error !\n\n" + url + "\n\n" + e.Error.Message, "[efin Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Environment.Exit(0);
                }
                else
                {
                    string fileNameDownload = AppDomain.CurrentDomain.BaseDirectory + fileName;
                    FileInfo fileInfo = new FileInfo(fileNameDownload);
                    // When the file is missing, neither inner branch runs and the method returns
                    // without a message. A zero-length file is reported, and the process exits.
                    if (fileInfo.Exists)
                    {
                        if (fileInfo.Length > 0)
                        {
                            FastZip zips = new FastZip();

                            string password = null;
                            // For example, version "1.2.3" gives <base>application\1_2_3.
                            string outputFolder = AppDomain.CurrentDomain.BaseDirectory + "application\\" + version.Replace(".", "_");

                            // This delete is synchronous so the target folder for the same version
                            // is gone before extraction writes into it.
                            DeleteDirectoryByPath(outputFolder, false);

                            zips.ExtractZip(fileNameDownload, outputFolder, password);

                            // The zip is removed on a background worker, so the removal may still
                            // be pending while the next steps run.
                            DeleteFileByPath(fileNameDownload);

                            // Pruning runs after extraction, so the folder just created takes part
                            // in the newest-first ranking.
                            DeleteOldAppVersions();

                            string[] fileList = { AppDomain.CurrentDomain.BaseDirectory + "application\\" + version.Replace(".", "_") + "\\" + Utils.Config.tordano_stock_pickup_exe_name };
                            fileNameDownload = Path.Combine(fileList);

                            fileNameDownload = AppDomain.CurrentDomain.BaseDirectory + "application\\" + version.Replace(".", "_") + "\\" + Utils.Config.tordano_stock_pickup_exe_name;
                            // The app is launched only if the configured executable exists in the
                            // extracted folder. Otherwise the method ends with nothing started and
                            // the process stays alive.
                            if (File.Exists(fileNameDownload) == true)
                                Utils.OpenApp(fileList, appArgs, frm, false, compat);
                        }
                        else
                        {
                            MessageBox.Show("Can not find file efin Stock PickUp or File download is not complete !\n\n" + fileNameDownload, "[efin Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Keeps the newest N folders under application and deletes the rest in the background. For
        /// example, with keep_old_version_number "2" and folders A (newest), B and C: A gets i=1
        /// and B gets i=2, so both are kept, while C gets i=3 and is deleted. A non-numeric setting
        /// makes int.Parse throw, which is reported, and nothing is deleted.
        /// </summary>
        private static void DeleteOldAppVersions()
        {
            string appRootFolder = AppDomain.CurrentDomain.BaseDirectory + "application";

            try
            {
                int i = 1;

                int iKeepOldVersion = int.Parse(Utils.Config.keep_old_version_number);
                // A setting below 1 is raised to 1, so the newest folder always survives.
                if(iKeepOldVersion<1)
                    iKeepOldVersion = 1;

                // GetDirectories throws if the application folder does not exist; the catch
                // reports that.
                string[] folderList = Directory.GetDirectories(appRootFolder);
                // When there are no more folders than the number to keep, nothing is sorted or
                // deleted.
                if (folderList != null && folderList.Length > iKeepOldVersion)
                {
                    //Sort Descending by CreationTime   
                    var lstFolders = folderList.Select(dir => new System.IO.DirectoryInfo(dir))
                                                .OrderByDescending(d => d.CreationTime).ThenByDescending(d => d.Name)
                                                .ToList();

                    if (lstFolders != null && lstFolders.Count > 0)
                    {
                        foreach (System.IO.DirectoryInfo folder in lstFolders)
                        {
                            if(folder!=null)
                            {
                                // This uses the default asynchronous mode, so each deletion runs
                                // on its own BackgroundWorker.
                                if (i > iKeepOldVersion)
                                    DeleteDirectoryByPath(folder.FullName);
                                i++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Existence is checked here on the caller's thread and again inside the worker, because
        /// the file can change between the two checks.
        /// </summary>
        private static void DeleteFileByPath(string strPath)
        {
            try
            {
                if (File.Exists(strPath) == true)
                {
                    BackgroundWorker bgAPI = new BackgroundWorker();
                    bgAPI.DoWork += new DoWorkEventHandler(bgDeleteFileByPath_DoWork);
                    bgAPI.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgDeleteFileByPath_RunWorkerCompleted);
                    bgAPI.RunWorkerAsync(strPath);
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Runs on a worker thread. A failure is reported from that thread, with the path passed as
        /// extra detail.
        /// </summary>
        private static void bgDeleteFolderByPath_DoWork(object sender, DoWorkEventArgs e)
        {
            string strPath = e.Argument as string;
            try
            {
                if (Directory.Exists(strPath))
                {
                    Directory.Delete(strPath, true);
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, strPath);
            }
        }

        /// <summary>
        /// Disposes the worker that ran the folder delete once its work has finished.
        /// </summary>
        private static void bgDeleteFolderByPath_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                BackgroundWorker bgAPI = sender as BackgroundWorker;
                if (bgAPI != null)
                    bgAPI.Dispose();

                sender = null;
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        private static void bgDeleteFileByPath_DoWork(object sender, DoWorkEventArgs e)
        {
            string strPath = "";
            try
            {
                strPath = e.Argument as string;
                if (File.Exists(strPath) == true)
                {
                    File.Delete(strPath);
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, strPath);
            }
        }

        private static void bgDeleteFileByPath_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                BackgroundWorker bgAPI = sender as BackgroundWorker;
                if (bgAPI != null)
                    bgAPI.Dispose();

                sender = null;
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }


        /// <summary>
        /// Has the same signature as SetControlTextProcess, so that method can be passed to
        /// Control.Invoke with an object[] of two arguments.
        /// </summary>
        public delegate void SetControlTextHandler(object oitem, string strRet);

        /// <summary>
        /// Runs on the form's thread after Invoke. For a ProgressBar, text that cannot be parsed
        /// becomes 0, and values above Maximum are clamped. Only the upper bound is clamped: a
        /// value under Minimum makes the Value setter throw, and the catch reports it.
        /// </summary>
        private static void SetControlTextProcess(object oitem, string strRet)
        {
            try
            {
                Label l = oitem as Label;
                if (l != null)
                {
                    l.Text = strRet;
                }
                else
                {
                    ProgressBar pgb = oitem as ProgressBar;
                    if (pgb != null)
                    {
                        int i;
                        int.TryParse(strRet, out i);
                        if (i > pgb.Maximum)
                            i = pgb.Maximum;

                        pgb.Value = i;
                        pgb.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// From a non-UI thread, Invoke blocks until SetControlTextProcess has run on the form's
        /// thread. On the UI thread, the same update happens inline, and a Label also gets Refresh
        /// so it repaints immediately.
        /// </summary>
        private static void SetControlText(Form frm, object oitem, string strRet)
        {
            try
            {
                if (frm.InvokeRequired)
                {
                    SetControlTextHandler d = new SetControlTextHandler(SetControlTextProcess);
                    frm.Invoke(d, new object[] { oitem, strRet });
                }
                else
                {
                    Label l = oitem as Label;
                    if (l != null)
                    {
                        l.Text = strRet;
                        l.Refresh();
                    }
                    else
                    {
                        ProgressBar pgb = oitem as ProgressBar;
                        if (pgb != null)
                        {
                            int i;
                            int.TryParse(strRet, out i);
                            if (i > pgb.Maximum)
                                i = pgb.Maximum;

                            pgb.Value = i;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Maps WebClient's percentage to the controls. For example, ProgressPercentage 49 gives
        /// iPercent 50: the label shows "50%", and the bar is set to 50 and then to 49. An input of
        /// 0 gives 1 with no step back. Inputs of 99 or more give 100, and the version label, if
        /// one was supplied, reads "Installing" plus the display version.
        /// </summary>
        private static void DownloadProgress(Form frm, DownloadProgressChangedEventArgs args, ProgressBar pgb, Label lblPercent, Label lblVersion, string version)
        {
            string strRetVal = "";
            try
            {
                int iPercent = args.ProgressPercentage + 1;
                if (iPercent >= 100)
                {
                    iPercent = 100;
                    if(lblVersion!=null && version!=null)
                    {
                        strRetVal = "Installing " + Utils.GetDisplayVersion(version);
                        SetControlText(frm, lblVersion, strRetVal);
                    }
                }
                strRetVal = iPercent.ToString() + "%";
                SetControlText(frm, lblPercent, strRetVal);
                SetControlText(frm, pgb, iPercent.ToString());

                // Sets the bar to one below the reported value for every value strictly between 1
                // and 100.
                if (iPercent > 1 && iPercent < 100)
                {
                    SetControlText(frm, pgb, (iPercent - 1).ToString());
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Same pattern as StartDownloadClient, but with a caller-given URL and only two required
        /// controls; the version label is passed as null, so no "Installing" text appears.
        /// </summary>
        public static void StartDownloadUpdater(Form frm, string linkDownload, string version, string registerName, string args)
        {
            try
            {
                string fileNameDownload = AppDomain.CurrentDomain.BaseDirectory + @"Installer";

                // The Installer folder must exist before the download, because the target file is
                // created inside it.
                if (!Directory.Exists(fileNameDownload))
                    Directory.CreateDirectory(fileNameDownload);

                fileNameDownload = AppDomain.CurrentDomain.BaseDirectory + @"Installer\efinStockPickUpLauncher.zip";

                if (File.Exists(fileNameDownload) == true)
                    File.Delete(fileNameDownload);

                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                ProgressBar pgb = (ProgressBar)frm.Controls.Find("pgb", true).First();
                Label lblPercent = (Label)frm.Controls.Find("lblPercent", true).First();

                WebClient webClient = new WebClient();
                webClient.DownloadFileCompleted += (x, y) => {
                    DownloadUpdaterComplete(frm, version, registerName, args, y, linkDownload);
                };
                webClient.DownloadProgressChanged += (x, y) =>
                {
                    DownloadProgress(frm, y, pgb, lblPercent, null, null);
                };
                webClient.DownloadFileAsync(new Uri(linkDownload), fileNameDownload);
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// On success, the package is extracted directly into the base directory, the version is
        /// recorded, the Installer folder is cleared, the launcher is started and the process
        /// exits.
        /// </summary>
        private static void DownloadUpdaterComplete(Form frm, string version, string registerName, string args, AsyncCompletedEventArgs e, string url)
        {
            try
            {
                if (e.Error != null)
                {
                    frm.Hide();
                    MessageBox.Show("Download file is error !\n\n" + url + "\n\n" + e.Error.Message, "[efin Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Environment.Exit(0);
                }
                else
                {
                    string fileNameDownload = AppDomain.CurrentDomain.BaseDirectory + @"Installer\efinStockPickUpLauncher.zip";
                    FileInfo fileInfo = new FileInfo(fileNameDownload);
                    if (fileInfo.Exists)
                    {
                        if (fileInfo.Length > 0)
                        {
                            FastZip zips = new FastZip();

                            string installerPath = AppDomain.CurrentDomain.BaseDirectory;

                            zips.ExtractZip(fileNameDownload, installerPath ?? "", null);

                            // The version is recorded only after extraction has returned without
                            // throwing; a failed extraction jumps to the catch and leaves the
                            // setting unchanged.
                            VersionChecker.SetSetting(version, "CurrentUpdaterVersion", registerName);

                            DeleteFileByPath(fileNameDownload);

                            string[] fileList = { AppDomain.CurrentDomain.BaseDirectory + Utils.Config.launcher_name };
                            fileNameDownload = Path.Combine(fileList);

                            // The calling thread is blocked for one second before the Installer
                            // folder, and anything still left in it, is deleted synchronously.
                            System.Threading.Thread.Sleep(1000);
                            DeleteDirectoryByPath(AppDomain.CurrentDomain.BaseDirectory + @"Installer", false);

                            if (File.Exists(fileNameDownload) == true)
                                Utils.OpenApp(fileList, args, frm, false, "");

                            // The process exits whether or not the launcher file was found and
                            // started.
                            Environment.Exit(0);
                        }
                        else
                        {
                            frm.Hide();
                            MessageBox.Show("Can not find file efin Stock PickUp Launcher or File download is not complete !\n\n" + fileNameDownload, "[efin Stock PickUp Launcher" + Utils.GetAppVersion() + "] : Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, "");
            }
        }

        /// <summary>
        /// Deletes asynchronously by default. Callers that need the folder gone before their next
        /// step pass false. Errors in async mode are reported from the worker, and errors in sync
        /// mode are reported here, both with the path.
        /// </summary>
        private static void DeleteDirectoryByPath(string strPath, bool bAsyncAction = true)
        {
            try
            {
                if (Directory.Exists(strPath))
                {
                    if (bAsyncAction)
                    {
                        BackgroundWorker bgAPI = new BackgroundWorker();
                        bgAPI.DoWork += new DoWorkEventHandler(bgDeleteFolderByPath_DoWork);
                        bgAPI.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgDeleteFolderByPath_RunWorkerCompleted);
                        bgAPI.RunWorkerAsync(strPath);
                    }
                    else
                        Directory.Delete(strPath, true);
                }
            }
            catch (Exception ex)
            {
                Utils.DisplayErrorMsg(System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex, strPath);
            }
        }
    }
}
