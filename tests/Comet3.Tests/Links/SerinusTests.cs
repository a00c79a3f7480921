/*
 * Tests the Serinus framing helpers and session without hardware. The first test encodes a command
 * frame, checks its bytes and hex summary, reads it back through SerinusFrameReader behind stray
 * bytes, and checks the payload length limit. The second damages one byte and expects the reader
 * to report the fault and drop the frame. The third drives SerinusSession over FakeInstrument,
 * which queues an answer for each request written and hands those bytes back on read.
 */
using Comet3.Helpers;
using Xunit;

namespace Comet3.Tests.Links;

public class SerinusTests
{
    [Fact]
    public void CommandFrameEncodesAndReadsBack()
    {
        var frame = SerinusProtocol.EncodeCommand(1, 1, new byte[] { 0x32 });
        // The theory below shows the roles of the last two bytes: damaging index 6 gives
        // BadChecksum and damaging index 7 gives BadFrameEnd.
        Assert.Equal(new byte[] { 0x02, 0x01, 0x01, 0x03, 0x01, 0x32, 0x33, 0x04 }, frame);
        // With two bytes shown, the eight-byte frame prints as its first two bytes, then "…", then
        // "+6" for the six left out.
        Assert.Equal("02 01 … +6", SerinusProtocol.Hex(frame, 2));

        var reader = new SerinusFrameReader();
        reader.Append(new byte[] { 0xFF, 0x02 }); // noise and a stray STX ahead of the frame
        reader.Append(frame);
        // Only the fault output is ignored here; one whole frame is taken even though bytes came
        // before it.
        Assert.True(reader.TryTake(out var taken, out _));
        Assert.Equal((byte)1, taken!.SerialId);
        Assert.Equal(new byte[] { 0x32 }, taken.Message);

        // A payload one byte over MaxRequestLength is refused at encoding time, before any frame
        // is built.
        Assert.Throws<ArgumentException>(() => SerinusProtocol.EncodeCommand(1, 1, new byte[SerinusProtocol.MaxRequestLength + 1]));
    }

    [Theory]
    [InlineData(6, (int)SerinusFrameFault.BadChecksum)]
    [InlineData(7, (int)SerinusFrameFault.BadFrameEnd)]
    public void DamagedFrameIsReportedAndDropped(int damagedByte, int expected)
    {
        var frame = SerinusProtocol.EncodeCommand(1, 1, new byte[] { 0x32 });
        // XOR with 0x40 flips one bit, so the damaged byte always differs from the encoded one.
        frame[damagedByte] ^= 0x40;
        var reader = new SerinusFrameReader();
        reader.Append(frame);

        Assert.False(reader.TryTake(out var taken, out var fault));
        Assert.Null(taken);
        Assert.Equal((SerinusFrameFault)expected, fault);
        // After reporting the fault, the reader has dropped the damaged bytes: nothing more can be
        // taken and Pending is 0.
        Assert.False(reader.TryTake(out _, out _));
        Assert.Equal(0, reader.Pending);
    }

    [Fact]
    public async Task SessionExchangesFramesAndRaisesInstrumentErrors()
    {
        var link = new FakeInstrument();
        // A zero TransientErrorDelay keeps the test from spending time in that delay, and the
        // one-second Timeout bounds a read that never completes.
        var session = new SerinusSession(link, 1) { Timeout = TimeSpan.FromSeconds(1), TransientErrorDelay = TimeSpan.Zero };

        // A stale frame ahead of the answer is skipped.
        link.Answer = request => request[2] == SerinusProtocol.Command.GetVersion
            ? Concat(SerinusProtocol.BuildFrame(1, 5, new byte[] { 9 }), SerinusProtocol.BuildFrame(1, 3, new byte[] { 1, 2, 0x04, 0xD2 }))
            : SerinusProtocol.BuildFrame(1, SerinusProtocol.Command.Error, new byte[] { 2 });

        // The payload {1, 2, 0x04, 0xD2} reads as "1.02.1234": 1, then 2 shown as "02", then
        // 0x04D2 = 1234.
        Assert.Equal("1.02.1234", await session.GetVersionAsync(CancellationToken.None));

        // Every request other than GetVersion is answered with an Error frame whose payload is 2,
        // and the session raises it as an InstrumentError carrying that code.
        var error = await Assert.ThrowsAsync<SerinusException>(() => session.SetValueAsync(57, 3f, CancellationToken.None));
        Assert.Equal(SerinusErrorKind.InstrumentError, error.Kind);
        Assert.Equal(2, error.InstrumentErrorCode);
        // One write for each call, so neither request was written twice.
        Assert.Equal(2, link.Requests);
    }

    private static byte[] Concat(byte[] a, byte[] b) => a.Concat(b).ToArray();

    /// <summary>Answers each request frame written to it with the frame bytes Answer gives.</summary>
    private sealed class FakeInstrument : ISerinusLink
    {
        /// <summary>
        /// Bytes waiting to be read, filled on each write.
        /// </summary>
        private readonly Queue<byte> _pending = new();

        public Func<byte[], byte[]> Answer { get; set; } = _ => Array.Empty<byte>();
        public int Requests { get; private set; }

        /// <summary>
        /// Counts the request and queues the whole answer at once, so the next reads find it.
        /// </summary>
        public Task WriteAsync(byte[] bytes, CancellationToken cancellationToken)
        {
            Requests++;
            foreach (var b in Answer(bytes))
                _pending.Enqueue(b);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Hands out up to count queued bytes and returns 0 when the queue is empty.
        /// </summary>
        public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            var n = 0;
            while (n < count && _pending.Count > 0)
                buffer[offset + n++] = _pending.Dequeue();
            return Task.FromResult(n);
        }

        /// <summary>
        /// Drops every unread byte.
        /// </summary>
        public Task DiscardAsync(CancellationToken cancellationToken)
        {
            _pending.Clear();
            return Task.CompletedTask;
        }
    }
}
