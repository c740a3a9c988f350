/*
 * Tests the SOAP client Service against a Python service script run on a free port over a temp
 * data folder. Connect creates that folder with Theme/blue.css, starts the script and sets the
 * client's Url. Setting Url is also when the client applies its SecurityProtocol list to the
 * process-wide ServicePointManager, which the first test checks without any server. The other
 * tests cover a file operation returning bytes or a SoapException, command arguments reaching the
 * service, and the completed event of an async call. Dispose ends the script's process and deletes
 * the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using TorneRel.Libraries.WebService;
using TorneRel.Libraries.WebService.wsRef;
using Xunit;

// One class, so that the tests that set ServicePointManager through Service.Url run one after the other.
public class WebServiceTests : IDisposable
{
    /// <summary>
    /// Unique per test instance, so parallel runs never share files.
    /// </summary>
    readonly string data = Path.Combine(Path.GetTempPath(), "soldaRenService" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Compared byte for byte with what the service returns.
    /// </summary>
    readonly byte[] theme = { 0, 1, 2, 60, 38, 255, 10 };
    /// <summary>
    /// Null for tests that never call Connect; Dispose checks for that.
    /// </summary>
    Process standIn;

    // Starts the stand-in service on a free port with a theme file, and points a client at it.
    Service Connect()
    {
        Directory.CreateDirectory(Path.Combine(data, "Theme"));
        File.WriteAllBytes(Path.Combine(data, "Theme", "blue.css"), theme);
        int port = LauncherTests.FreePort();
        string script = Path.Combine(Path.GetDirectoryName(typeof(WebServiceTests).Assembly.Location), "service.py");
        // Standard error is redirected and drained by an empty handler, so the script's log output
        // never fills a pipe and blocks it.
        standIn = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port + " \"" + data + "\"") { UseShellExecute = false, RedirectStandardError = true });
        standIn.ErrorDataReceived += (sender, e) => { };
        standIn.BeginErrorReadLine();
        Assert.True(LauncherTests.Eventually(() => LauncherTests.Listening(port)));
        Service service = new Service();
        // Setting Url also applies the client's SecurityProtocol list, here its default.
        service.Url = "http://127.0.0.1:" + port + "/smartws/service.asmx";
        return service;
    }

    [Fact]
    public void SettingUrlAppliesTheSecurityProtocolList()
    {
        Service service = new Service();
        service.SecurityProtocol = "3072|12288";
        service.Url = "http://127.0.0.1:1/service.asmx";
        // 3072 and 12288 are the values of Tls12 and Tls13, combined as flags.
        Assert.Equal(SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13, ServicePointManager.SecurityProtocol);
        Assert.Equal("Case : 2 - 3072|12288", service.strSecurityProtocalDescription);

        // "tls" is no number, so applying fails: the description reports the exception and
        // ServicePointManager keeps its previous value.
        service.SecurityProtocol = "3072|tls";
        service.Url = "http://127.0.0.1:1/service.asmx";
        Assert.StartsWith("Case : Exception : ", service.strSecurityProtocalDescription);
        Assert.Equal(SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13, ServicePointManager.SecurityProtocol);

        // With IsTestSecurityProtocal set, "3072" alone is applied, yet Module1._SecurityProtocol
        // still holds the earlier "3072|tls".
        service.IsTestSecurityProtocal = true;
        service.SecurityProtocol = "3072";
        service.Url = "http://127.0.0.1:1/service.asmx";
        Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
        Assert.Equal("3072|tls", Module1._SecurityProtocol);
    }

    [Fact]
    public void FileOperationGivesTheFileOrThrowsForAMissingName()
    {
        Service service = Connect();
        Assert.Equal(theme, service.GetThemeBinaryFile("blue.css"));
        // blue.css exists only under Theme, so the picture operation finds no such file and the
        // service's fault arrives as a SoapException.
        SoapException error = Assert.Throws<SoapException>(() => service.GetPictureBinaryFile("blue.css"));
        Assert.Contains("No Picture file named blue.css", error.Message);
    }

    [Fact]
    public void CommandsCarryTheirArgumentsToTheService()
    {
        Service service = Connect();
        // The service echoes its arguments joined by '|'; & and < arriving intact shows SOAP
        // encoding carries them unchanged.
        Assert.Equal("ReturnValue key7|GetStock|item=7&x<y", service.ReturnValue("key7", "GetStock", "item=7&x<y"));
        Assert.Equal("Html5ReturnValue u7|web1|auth1|Cmd|P", service.Html5ReturnValue("u7", "web1", "auth1", "Cmd", "P"));
    }

    [Fact]
    public void AsyncCallRaisesItsCompletedEventWithTheResultOrTheError()
    {
        Service service = Connect();
        GetThemeBinaryFileCompletedEventArgs completed = null;
        AutoResetEvent raised = new AutoResetEvent(false);
        // One handler serves both calls; AutoResetEvent resets after each WaitOne, so the second
        // wait needs a second raise.
        service.GetThemeBinaryFileCompleted += (sender, e) => { completed = e; raised.Set(); };

        service.GetThemeBinaryFileAsync("blue.css");
        Assert.True(raised.WaitOne(10000));
        Assert.Equal(theme, completed.Result);

        service.GetThemeBinaryFileAsync("missing.css");
        Assert.True(raised.WaitOne(10000));
        // A missing file sets Error instead of Result.
        Assert.IsType<SoapException>(completed.Error);
    }

    /// <summary>
    /// Kill ends the script, releasing the port before the data folder is deleted.
    /// </summary>
    public void Dispose()
    {
        if (standIn != null)
            standIn.Kill();
        if (Directory.Exists(data))
            Directory.Delete(data, true);
    }
}
