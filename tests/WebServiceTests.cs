using System.Net;
using TorneRel.Libraries.WebService;
using TorneRel.Libraries.WebService.wsRef;
using Xunit;

public class WebServiceTests
{
    [Fact]
    public void SettingUrlAppliesTheSecurityProtocolList()
    {
        Service service = new Service();
        service.SecurityProtocol = "3072|12288";
        service.Url = "http://127.0.0.1:1/service.asmx";
        Assert.Equal(SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13, ServicePointManager.SecurityProtocol);
        Assert.Equal("Case : 2 - 3072|12288", service.strSecurityProtocalDescription);

        service.SecurityProtocol = "3072|tls";
        service.Url = "http://127.0.0.1:1/service.asmx";
        Assert.StartsWith("Case : Exception : ", service.strSecurityProtocalDescription);
        Assert.Equal(SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13, ServicePointManager.SecurityProtocol);

        service.IsTestSecurityProtocal = true;
        service.SecurityProtocol = "3072";
        service.Url = "http://127.0.0.1:1/service.asmx";
        Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
        Assert.Equal("3072|tls", Module1._SecurityProtocol);
    }
}
