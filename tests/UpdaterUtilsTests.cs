/*
 * Checks the UpdaterUtils helpers directly, without a server. InitialConfigUrl is checked for
 * which fields come from the link and which from the default host and scheme.
 * ConvertStringJsonToObject is checked for filling AppConfig, including a default field, and for
 * returning null with a reason in the static _strErrorConvertConfig. CanUpdate is checked for its
 * result and message, and VersionChecker for reading and writing a registry value under a fresh
 * Software\Classes key that the test deletes afterwards.
 */
using System;
using Microsoft.Win32;
using UpdaterUtils;
using Xunit;

public class UpdaterUtilsTests
{
    /// <summary>
    /// Every config URL has this path and query start, after scheme and host.
    /// </summary>
    const string Page = "/SmartPortal/soldaRen/LauncherConfig.asp?user_id=";

    [Fact]
    public void InitialConfigUrlTakesTheLinkFieldsElseTheDefaults()
    {
        Assert.Equal("http://portal.test" + Page + "u7&secret=SECRET_PLACEHOLDER&client_version=1.0.1.0&launcher_version=1.0.0.0",
            Utils.InitialConfigUrl("soldaren://open?action=start&servername=portal.test&version=1.0.1.0&user_id=u7&scheme=http&launcher_version=1.0.0.0", "127.0.0.1:8080", "https"));
        // Without servername or scheme the defaults are used; a missing launcher_version leaves
        // that parameter empty.
        Assert.Equal("https://127.0.0.1:8080" + Page + "u7&secret=SECRET_PLACEHOLDER&client_version=1.0.1.0&launcher_version=",
            Utils.InitialConfigUrl("soldaren://open?action=start&user_id=u7&version=1.0.1.0", "127.0.0.1:8080", "https"));
        // No user_id gives an empty value; a servername in the link makes the empty default host
        // irrelevant.
        Assert.Equal("http://portal.test" + Page + "&secret=SECRET_PLACEHOLDER&client_version=1.0.1.0&launcher_version=",
            Utils.InitialConfigUrl("soldaren://open?servername=portal.test&version=1.0.1.0", "", "http"));
        // Empty link and empty defaults fall back to a built-in https host, with empty user and
        // versions.
        Assert.Equal("https://www.portal.example" + Page + "&secret=SECRET_PLACEHOLDER&client_version=&launcher_version=", Utils.InitialConfigUrl("", "", ""));
    }

    [Fact]
    public void ConvertStringJsonToObjectFillsTheConfigOrSaysWhyNot()
    {
        Utils.AppConfig config = Utils.ConvertStringJsonToObject("{\"tordano_stock_pickup_version\":\"2.0.0.0\",\"launcher_url\":\"http://portal.test/l.zip\"}");
        Assert.Equal("2.0.0.0", config.tordano_stock_pickup_version);
        Assert.Equal("http://portal.test/l.zip", config.launcher_url);
        // launcher_name is absent from the JSON, so this value is AppConfig's own default.
        Assert.Equal("soldaRen.exe", config.launcher_name);

        // The error text is static and shared, so it is cleared before each case to show this call
        // set it.
        Utils._strErrorConvertConfig = "";
        Assert.Null(Utils.ConvertStringJsonToObject(""));
        Assert.Equal("Can not convert empty result to object config.!", Utils._strErrorConvertConfig);

        Utils._strErrorConvertConfig = "";
        Assert.Null(Utils.ConvertStringJsonToObject("{\"launcher_url\":"));
        Assert.NotEqual("", Utils._strErrorConvertConfig);
    }

    [Fact]
    public void CanUpdateOnlyWhenTheVersionsDiffer()
    {
        string message;
        Assert.False(VersionChecker.CanUpdate("1.0.1.0", "1.0.1.0", out message));
        Assert.Equal("", message);
        Assert.True(VersionChecker.CanUpdate("1.0.0.0", "1.0.1.0", out message));
        Assert.Equal("New version of tordano Stock PickUp Launcher 1.0.1 is available now. Please update your application.", message);
    }

    [Fact]
    public void SettingIsStoredUnderTheBrokerKey()
    {
        string broker = "soldaRenTest" + Guid.NewGuid().ToString("N");
        Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + broker).Close();
        try
        {
            // The key exists but holds no value yet, which reads as null.
            Assert.Null(VersionChecker.GetAppVersion("CurrentUpdaterVersion", broker));
            VersionChecker.SetSetting("1.2.3.4", "CurrentUpdaterVersion", broker);
            Assert.Equal("1.2.3.4", VersionChecker.GetAppVersion("CurrentUpdaterVersion", broker));
            // A missing key also reads as null instead of throwing.
            Assert.Null(VersionChecker.GetAppVersion("CurrentUpdaterVersion", broker + "Missing"));
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + broker);
        }
    }
}
