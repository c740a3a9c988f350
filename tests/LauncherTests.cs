/*
 * Runs the built launcher end to end against files it serves itself. StartLauncher lays out a
 * fresh temp tree: a launcher folder with the built binaries and LauncherConfig.json, and a portal
 * folder with client.zip, launcher.zip and the remote config. It also seeds the registered
 * launcher version, starts the HTTP server and then the launcher under mono. Each test then polls
 * with Eventually for a started client, installed folders or registry values, or calls the Utils
 * process-closing methods directly on copies of /bin/sleep. Dispose ends every process whose
 * command line contains the temp root and removes the registry key and the tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using UpdaterUtils;
using Xunit;

// The launcher runs as its own process (its path ends in Environment.Exit) against a portal folder
// served by Python's http.server on a free port; all that a test starts has its folder in the command line. The tests read what it did from its folder, the registry and /proc.
public class LauncherTests : IDisposable
{
    const string Link = "soldaren://open?action=start&user_id=u7&version=1.0.1.0";
    /// <summary>
    /// Fresh per test instance, so runs never share a folder, registry key or process name.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "soldaRenTest" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Used as tordano_stock_pickup_name, which names both the registry key under Software\Classes
    /// and the config's client name.
    /// </summary>
    readonly string broker = "soldaRenTest" + Guid.NewGuid().ToString("N");

    string Launcher { get { return Path.Combine(root, "launcher"); } }

    void StartLauncher(string registeredVersion, string launcherVersion)
    {
        string bin = Path.GetDirectoryName(typeof(LauncherTests).Assembly.Location);
        string portalFolder = Path.Combine(root, "portal");
        Directory.CreateDirectory(Path.Combine(portalFolder, "SmartPortal", "soldaRen"));
        Directory.CreateDirectory(Launcher);
        foreach (string name in new[] { "soldaRen.exe", "UpdaterUtils.dll", "Newtonsoft.Json.dll", "ICSharpCode.SharpZipLib.dll" })
            File.Copy(Path.Combine(bin, name), Path.Combine(Launcher, name));
        // FastZip arguments are zip path, source folder, no recursion and a file-name regex, so
        // client.zip holds only SmartPortal.exe from the test output folder.
        new FastZip().CreateZip(Path.Combine(portalFolder, "client.zip"), bin, false, @"SmartPortal\.exe$");
        // The .pdb is only in this zip, so its presence in the launcher folder proves the update
        // was unpacked.
        new FastZip().CreateZip(Path.Combine(portalFolder, "launcher.zip"), bin, false, @"soldaRen\.(exe|pdb)$");

        // Port 0 lets the OS choose; FreePort closes the listener again so the server can bind it.
        int port = FreePort();
        string host = "127.0.0.1:" + port;
        File.WriteAllText(Path.Combine(Launcher, "LauncherConfig.json"), "{\"default_url\":\"" + host + "\",\"default_scheme\":\"http\"}");
        // http.server ignores the query string, so this file answers the config URL's
        // /SmartPortal/soldaRen/LauncherConfig.asp path; keep_old_version_number 2 drives the
        // folder pruning the first test checks.
        File.WriteAllText(Path.Combine(portalFolder, "SmartPortal", "soldaRen", "LauncherConfig.asp"),
            "{\"tordano_stock_pickup_url\":\"http://" + host + "/client.zip\",\"tordano_stock_pickup_zip_name\":\"client.zip\",\"tordano_stock_pickup_name\":\"" + broker +
            "\",\"launcher_version\":\"" + launcherVersion + "\",\"launcher_url\":\"http://" + host + "/launcher.zip\",\"keep_old_version_number\":\"2\"}");
        // When registeredVersion equals launcherVersion, CanUpdate declines and the launcher goes
        // straight to installing and opening the client.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + broker))
            key.SetValue("CurrentUpdaterVersion", registeredVersion);

        // exec replaces sh with python3, whose command line holds portalFolder under root, so
        // Dispose finds and ends it.
        Process.Start("sh", "-c \"exec python3 -m http.server " + port + " --bind 127.0.0.1 --directory " + portalFolder + " >/dev/null 2>&1\"");
        // The launcher fetches its config at once, so the server must accept connections first.
        Assert.True(Eventually(() => Listening(port)));
        // The launcher's path is under root, so Dispose ends it too if it is still running.
        Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Launcher, "soldaRen.exe") + "\" \"" + Link + "\"") { UseShellExecute = false });
    }

    internal static int FreePort()
    {
        TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    internal static bool Listening(int port)
    {
        try { new TcpClient("127.0.0.1", port).Close(); return true; }
        catch (SocketException) { return false; }
    }

    /// <summary>
    /// Polls up to 600 times at 100 ms, about 60 seconds, then checks once more so a condition met
    /// during the last sleep still counts.
    /// </summary>
    internal static bool Eventually(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
            Thread.Sleep(100);
        return condition();
    }

    /// <summary>
    /// /proc/&lt;pid&gt;/cmdline separates arguments with NUL, replaced by spaces; entries that
    /// vanish or have no cmdline read as "".
    /// </summary>
    static string[] CommandLines(string part)
    {
        return Directory.GetDirectories("/proc").Select(dir =>
        {
            try { return File.ReadAllText(dir + "/cmdline").Replace('\0', ' '); }
            catch (Exception) { return ""; }
        }).Where(line => line.Contains(part)).ToArray();
    }

    /// <summary>
    /// OpenApp starts the client from Launcher\application\&lt;version&gt;, so that path in a
    /// command line marks the started client.
    /// </summary>
    string StartedClient()
    {
        string part = Path.Combine(Launcher, "application");
        Assert.True(Eventually(() => CommandLines(part).Length > 0), "the client was not started");
        return CommandLines(part)[0];
    }

    [Fact]
    public void InstallsTheClientKeepsTheNewestVersionsAndStartsItWithTheLink()
    {
        // With 1_0_1_0 installed and keep_old_version_number 2, the oldest of the three folders,
        // 0_9_0_0, is removed.
        Directory.CreateDirectory(Path.Combine(Launcher, "application", "0_9_0_0"));
        Directory.CreateDirectory(Path.Combine(Launcher, "application", "0_9_5_0"));
        // Both versions equal, so no launcher update happens.
        StartLauncher("1.0.0.0", "1.0.0.0");
        Assert.Contains("1_0_1_0\\SmartPortal.exe " + Link, StartedClient());
        Assert.True(File.Exists(Path.Combine(Launcher, "application", "1_0_1_0", "SmartPortal.exe")));
        Assert.True(Eventually(() => !Directory.Exists(Path.Combine(Launcher, "application", "0_9_0_0"))));
        Assert.Equal(new[] { "0_9_5_0", "1_0_1_0" }, Directory.GetDirectories(Path.Combine(Launcher, "application")).Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void UpdatesTheLauncherAndRunsItAgain()
    {
        StartLauncher("1.0.0.0", "1.0.1.0");
        StartedClient();
        Assert.True(File.Exists(Path.Combine(Launcher, "soldaRen.pdb")));
        Assert.Equal("1.0.1.0", VersionChecker.GetAppVersion("CurrentUpdaterVersion", broker));
    }

    /// <summary>
    /// A copy of /bin/sleep named SmartPortal under a version folder gives a process with the
    /// client's name whose path holds that version; it lives 60 seconds.
    /// </summary>
    Process StartNativeClient(string version)
    {
        string path = Path.Combine(root, version, "SmartPortal");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Copy("/bin/sleep", path);
        return Process.Start(new ProcessStartInfo(path, "60") { UseShellExecute = false });
    }

    [Fact]
    public void ClosesRunningClients()
    {
        Process other = StartNativeClient("1_0_0_0");
        Process current = StartNativeClient("1_0_1_0");
        // Only the process outside the 1_0_1_0 folder is ended; KillProcessefinStockPickUpClient
        // then ends the rest.
        Utils.KillProcessefinStockPickUpClientOtherVersion("1.0.1.0");
        Assert.True(other.WaitForExit(5000));
        Assert.False(current.HasExited);
        Utils.KillProcessefinStockPickUpClient();
        Assert.True(current.WaitForExit(5000));
    }

    public void Dispose()
    {
        // Non-numeric /proc entries fail TryParse; processes that exit mid-loop throw and are
        // skipped by the empty catch.
        foreach (string dir in Directory.GetDirectories("/proc"))
        {
            int pid;
            try
            {
                if (int.TryParse(Path.GetFileName(dir), out pid) && File.ReadAllText(dir + "/cmdline").Contains(root))
                {
                    Process process = Process.GetProcessById(pid);
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (Exception) { }
        }
        // false means no error when the key is absent, as in ClosesRunningClients, which never
        // creates it.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + broker, false);
        Directory.Delete(root, true);
    }
}
