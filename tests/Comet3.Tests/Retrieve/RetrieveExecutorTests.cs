using Comet3.Objects;
using Comet3.RetrieveData;
using Comet3.Services;
using Xunit;

namespace Comet3.Tests.Retrieve;

public class RetrieveExecutorTests
{
    /// <summary>
    /// Replies to the receiver's 'C' with the XMODEM-CRC blocks of a payload, then EOT.
    /// </summary>
    private sealed class XmodemSender : ITerminalTransport
    {
        private readonly byte[] _payload;
        private readonly Queue<byte> _outgoing = new();
        public List<string> Sent { get; } = new();

        public XmodemSender(byte[] payload) => _payload = payload;

        public event EventHandler<string>? DataReceived { add { } remove { } }
        public event EventHandler<string>? StatusChanged { add { } remove { } }
        public bool IsConnected => true;
        public CancellationToken CancellationToken => CancellationToken.None;
        public Task ConnectAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
        public Task DisconnectAsync() => Task.CompletedTask;
        public void EnterBinaryMode() { }
        public void ExitBinaryMode() { }
        public void Dispose() { }

        public Task SendAsync(string text, CancellationToken cancellationToken = default)
        {
            Sent.Add(text);
            return Task.CompletedTask;
        }

        public Task WriteRawAsync(string text, CancellationToken cancellationToken = default) => SendAsync(text, cancellationToken);

        public Task WriteRawBytesAsync(byte[] buffer, CancellationToken cancellationToken = default)
        {
            if (buffer[0] == (byte)'C' && _outgoing.Count == 0)
            {
                for (int block = 0; block * 128 < _payload.Length; block++)
                {
                    var data = new byte[128];
                    for (int i = 0; i < 128; i++)
                    {
                        int at = block * 128 + i;
                        data[i] = at < _payload.Length ? _payload[at] : (byte)0x1A;
                    }
                    ushort crc = Crc(data);
                    _outgoing.Enqueue(1);
                    _outgoing.Enqueue((byte)(block + 1));
                    _outgoing.Enqueue((byte)~(block + 1));
                    foreach (byte b in data) _outgoing.Enqueue(b);
                    _outgoing.Enqueue((byte)(crc >> 8));
                    _outgoing.Enqueue((byte)crc);
                }
                _outgoing.Enqueue(4);
            }
            return Task.CompletedTask;
        }

        public Task<int> ReadRawBytesAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken = default)
        {
            int n = 0;
            while (n < count && _outgoing.Count > 0) buffer[offset + n++] = _outgoing.Dequeue();
            return Task.FromResult(n);
        }

        private static ushort Crc(byte[] data)
        {
            ushort crc = 0;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int j = 0; j < 8; j++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }

    [Fact]
    public async Task ESeqFrmUserDataArrivesOverXmodemAndIsDecodedToCsv()
    {
        // Two 24-byte ESEQ records: time, 4 unused bytes, ambient T, pressure, filter T, flow.
        var payload = new MemoryStream();
        using (var w = new BinaryWriter(payload))
        {
            foreach (int time in new[] { 86400, 90000 })
            {
                w.Write(time);
                w.Write(0);
                w.Write(21.5f);
                w.Write(760f);
                w.Write(22.5f);
                w.Write(16.7f);
            }
        }
        var transport = new XmodemSender(payload.ToArray());
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        var request = new RetrieveRequest
        {
            Device = new DeviceInfo { Model = "E-SEQ-FRM", StationName = "Site A" },
            Items = { RetrieveItem.UserData },
            RequestedAt = new DateTime(2024, 3, 5, 14, 7, 9),
        };
        try
        {
            List<string> saved = await new RetrieveExecutor().ExecuteAsync(request, transport, root);

            string folder = Path.Combine(root, "E-SEQ-FRM", "Site A", "2024", "03", "05 14-07-09");
            Assert.Equal(new[] { Path.Combine(folder, "UserData.dat"), Path.Combine(folder, "UserData.csv") }, saved);
            Assert.Contains("2", transport.Sent);
            Assert.Equal(new[]
            {
                "Date/Time,Ambient T (C),Pressure (mmHg),Filter 1 T (C),Flow 1 (L/min)",
                "1970-01-02 00:00:00,21.5,760,22.5,16.70",
                "1970-01-02 01:00:00,21.5,760,22.5,16.70",
            }, File.ReadAllLines(saved[1]));
        }
        finally
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }
}
