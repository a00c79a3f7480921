using System.Linq;
using System.Xml.Linq;
using Comet3.Helpers;
using Xunit;

namespace Comet3.Tests.Shell;

public class XmlHelperTests
{
    [Fact]
    public void UpdatesTheExistingElementOrAddsAMissingOne()
    {
        var connection = XElement.Parse("<Connection><ConnectType>DIRECT</ConnectType><ComPort>COM1</ComPort></Connection>");

        XmlHelper.SetElementValue(connection, "ConnectType", "TCPIP");
        XmlHelper.SetElementValue(connection, "IpPort", "7500");
        XmlHelper.SetElementValue(connection, "IpPort", "7501");

        Assert.Equal(new[] { "ConnectType", "ComPort", "IpPort" }, connection.Elements().Select(e => e.Name.LocalName));
        Assert.Equal("TCPIP", connection.Element("ConnectType")!.Value);
        Assert.Equal("7501", connection.Element("IpPort")!.Value);
    }
}
