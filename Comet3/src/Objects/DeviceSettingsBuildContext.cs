using System.Xml.Linq;

namespace Comet3.Objects
{
    /// <summary>
    /// The Device.XML elements being written while a station's settings are built; the
    /// &lt;Connection&gt; element is created on first use and stored back here.
    /// </summary>
    internal struct DeviceSettingsBuildContext
    {
        public XElement deviceElement;
        public XElement connectionElement;
    }
}
