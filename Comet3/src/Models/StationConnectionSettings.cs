/*
 * Plain holder for one station's connection choices: name (empty by default), link type, serial
 * port and speed, network address and port, and API key.
 */
using Comet3.Objects;

namespace Comet3.Models
{
    public class StationConnectionSettings
    {
        public string StationName { get; set; } = "";
        public ConnectionType ConnectionType { get; set; }
        public string ComPort { get; set; }
        public int BaudRate { get; set; }
        public string IpAddress { get; set; }
        public int Port { get; set; }
        public string ApiKey { get; set; }
    }
}
