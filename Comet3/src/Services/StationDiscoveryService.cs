using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Comet3.Helpers;
using Comet3.Objects;

namespace Comet3.Services
{
    /// <summary>
    /// Identifies the instrument on a serial or TCP station link. It asks ESC IDN, which the
    /// instrument answers with one line "IDN model,serial number,part number,revision"; a BAM-1020
    /// is then asked ESC PT for its protocol generation.
    /// </summary>
    public sealed class StationDiscoveryService
    {
        private const string IdentityCommand = "\u001BIDN";
        private const string ProtocolCommand = "\u001BPT";

        /// <summary>
        /// Connects the transport and reads the instrument's identity. Log lines that start with
        /// "&gt;" are what was sent.
        /// </summary>
        public async Task<DeviceInfo> DiscoverAsync(IStationTransport transport, Action<string> log, CancellationToken cancellationToken)
        {
            log?.Invoke("Connecting...");
            await transport.ConnectAsync(cancellationToken);
            await transport.FlushIncomingAsync(cancellationToken);

            string reply = await SendAsync(transport, IdentityCommand, log, cancellationToken);
            // The reply may open with the echo of the command; the first line in the IDN form counts.
            string[]? fields = Lines(reply)
                .Where(l => l.StartsWith("IDN ", StringComparison.OrdinalIgnoreCase))
                .Select(l => l.Substring(4).Split(',').Select(f => f.Trim()).ToArray())
                .FirstOrDefault(f => f.Length >= 4);
            if (fields == null)
            {
                throw new InvalidOperationException("The instrument did not identify itself (no reply to ESC IDN).");
            }

            var info = new DeviceInfo
            {
                Model = fields[0],
                SerialNumber = fields[1],
                PartNumber = fields[2],
                Firmware = fields[3]
            };
            log?.Invoke($"Found {info.Model}, serial number {info.SerialNumber}, part number {info.PartNumber}, revision {info.Firmware}.");

            if (BamProtocolMode.IsBam1020Model(info.Model))
            {
                await transport.FlushIncomingAsync(cancellationToken);
                reply = await SendAsync(transport, ProtocolCommand, log, cancellationToken);
                foreach (string line in Lines(reply))
                {
                    if (BamProtocolMode.TryParseProtocolReply(line, out string protocol))
                    {
                        info.Protocol = protocol;
                        log?.Invoke($"Protocol: {protocol}");
                        break;
                    }
                }
            }

            return info;
        }

        private static async Task<string> SendAsync(IStationTransport transport, string command, Action<string> log, CancellationToken cancellationToken)
        {
            log?.Invoke("> " + command.Replace("\u001B", "<ESC>"));
            string reply = await transport.SendCommandAsync(command, cancellationToken);
            foreach (string line in Lines(reply))
            {
                log?.Invoke(line.Replace("\u001B", "<ESC>"));
            }
            return reply;
        }

        private static string[] Lines(string text)
            => (text ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Trim())
                .Where(l => l.Length > 0)
                .ToArray();
    }
}
