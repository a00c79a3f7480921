/*
 * Runs request and reply exchanges with the instrument over an ISerinusLink, one at a time behind
 * a semaphore, and builds the instrument commands on top of them. Every command goes through
 * TransactAsync, which encodes the frame, writes it and feeds read bytes into a shared frame
 * reader until ReadReplyAsync finds a frame that IsReplyTo accepts. It resends after timeouts, bad
 * frames and retriable instrument errors. A dirty flag carries over between exchanges, so when one
 * may have left bytes in the link, the next one discards them first. Logged-data download chains a
 * first request with continue requests and restarts its time window after the newest record when
 * packets fail or repeat.
 */
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;

namespace Comet3.Helpers
{
    internal sealed class SerinusSession
    {
        /// <summary>
        /// A read that returns nothing in less than this time counts as a non-blocking poll, and
        /// ReadReplyAsync then sleeps this long, so an idle link is polled about every 20 ms
        /// instead of in a tight loop.
        /// </summary>
        private static readonly TimeSpan QuickReturn = TimeSpan.FromMilliseconds(20);

        private readonly ISerinusLink _link;
        private readonly Action<string>? _log;
        /// <summary>
        /// Holds bytes across reads and across exchanges until a drain resets it; it is touched
        /// only by code running under _gate, as are _chunk and _dirty.
        /// </summary>
        private readonly SerinusFrameReader _reader = new();
        /// <summary>
        /// A one-slot semaphore that is not reentrant: code already holding it, such as
        /// TransactAsync, must not call DrainUnderGateAsync or TransactAsync, or it waits on
        /// itself.
        /// </summary>
        private readonly SemaphoreSlim _gate = new(1, 1);
        private readonly byte[] _chunk = new byte[512];
        /// <summary>
        /// The default of 2 means three attempts per exchange.
        /// </summary>
        private int _retries = 2;
        /// <summary>
        /// True while the link may still hold bytes from an earlier exchange; the next attempt
        /// drains before it writes.
        /// </summary>
        private bool _dirty;

        /// <summary>
        /// Applies to each attempt and is measured from the start of ReadReplyAsync, so the time to
        /// write the request is not counted.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(3);
        public TimeSpan TransientErrorDelay { get; set; } = TimeSpan.FromSeconds(1);

        public SerinusSession(ISerinusLink link, byte serialId, Action<string>? log = null)
        {
            _link = link;
            SerialId = serialId;
            _log = log;
        }

        public byte SerialId { get; set; }

        public int Retries
        {
            get => _retries;
            // Negative values clamp to 0, which means one attempt with no resend. For example, -1
            // stores 0.
            set => _retries = Math.Max(0, value);
        }

        // ----- commands -----

        public async Task<SerinusIdentity> GetIdentityAsync(CancellationToken cancellationToken)
        {
            // No accept filter is passed, so any frame with the right serial id and command is
            // taken; only afterwards must its bytes parse as an identity.
            SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.GetInstrumentType, Array.Empty<byte>(), cancellationToken: cancellationToken);
            if (!SerinusProtocol.TryParseIdentity(frame.Message, out SerinusIdentity identity))
            {
                throw new SerinusException(SerinusErrorKind.UnexpectedReply,
                    $"Get Instrument Type answered [{SerinusProtocol.Hex(frame.Message)}], not a Serinus.");
            }

            return identity;
        }

        public async Task<string> GetVersionAsync(CancellationToken cancellationToken)
        {
            SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.GetVersion, Array.Empty<byte>(), cancellationToken: cancellationToken);
            return SerinusProtocol.FormatVersion(frame.Message);
        }

        public async Task<Dictionary<int, float>> GetValuesAsync(IEnumerable<int> indexes, CancellationToken cancellationToken)
        {
            Dictionary<int, float> result = new();
            // Indexes outside 0–255 are dropped without a request, and duplicates are asked for
            // once.
            List<int> wanted = indexes.Where(i => i >= 0 && i <= 0xFF).Distinct().ToList();
            for (int offset = 0; offset < wanted.Count; offset += SerinusProtocol.MaxValuesPerGet)
            {
                // With N = MaxValuesPerGet, 2N+1 distinct indexes take three requests: N, N and
                // then 1. An empty list sends none and returns an empty dictionary.
                List<int> batch = wanted.GetRange(offset, Math.Min(SerinusProtocol.MaxValuesPerGet, wanted.Count - offset));
                HashSet<int> asked = new(batch);

                // A reply has to be made of whole five-byte entries, each for an index that was asked for.
                bool Answers(SerinusFrame f) => f.Message.Length % 5 == 0
                    && SerinusProtocol.ParseValues(f.Message).Keys.All(asked.Contains);

                // A reply that fails Answers is skipped like a stale frame, so ReadReplyAsync
                // keeps reading until the timeout.
                SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.GetValue, SerinusProtocol.EncodeValueRequest(batch), accept: Answers, cancellationToken: cancellationToken);
                // Indexes that the instrument leaves out of its reply are simply missing from the
                // result. Because the batches do not overlap, no key is overwritten.
                foreach (KeyValuePair<int, float> pair in SerinusProtocol.ParseValues(frame.Message))
                {
                    result[pair.Key] = pair.Value;
                }
            }

            return result;
        }

        public async Task<float?> GetValueAsync(int index, CancellationToken cancellationToken)
        {
            Dictionary<int, float> values = await GetValuesAsync(new[] { index }, cancellationToken);
            // Null covers both an index outside 0–255, which is never sent, and an index the
            // instrument did not return.
            return values.TryGetValue(index, out float value) ? value : null;
        }

        public async Task SetValuesAsync(IEnumerable<KeyValuePair<int, float>> values, CancellationToken cancellationToken)
        {
            // The pairs are sent in order, with no dedup, so a repeated index is written again in
            // a later batch or in the same batch.
            List<KeyValuePair<int, float>> all = values.ToList();
            for (int offset = 0; offset < all.Count; offset += SerinusProtocol.MaxValuesPerSet)
            {
                List<KeyValuePair<int, float>> batch = all.GetRange(offset, Math.Min(SerinusProtocol.MaxValuesPerSet, all.Count - offset));
                // Retries are set to 0 so a write is never resent, and only an empty reply is
                // accepted as the acknowledgement.
                await TransactAsync(
                    SerinusProtocol.Command.SetValue,
                    SerinusProtocol.EncodeValues(batch),
                    retries: 0,
                    accept: f => f.Message.Length == 0,
                    cancellationToken: cancellationToken);
            }
        }

        public Task SetValueAsync(int index, float value, CancellationToken cancellationToken)
            => SetValuesAsync(new[] { new KeyValuePair<int, float>(index, value) }, cancellationToken);

        /// <summary>
        /// Sent once with no accept filter, so any reply with matching id and command ends the
        /// exchange.
        /// </summary>
        public Task ResetAsync(CancellationToken cancellationToken)
            => TransactAsync(SerinusProtocol.Command.Reset, SerinusProtocol.ResetGuard, retries: 0, cancellationToken: cancellationToken);

        public async Task<DateTime> ReadClockAsync(CancellationToken cancellationToken)
        {
            // Replies under seven bytes are skipped while waiting. A longer one that still fails
            // TryParseClock is thrown as UnexpectedReply rather than retried.
            SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.Clock, Array.Empty<byte>(),
                accept: f => f.Message.Length >= 7, cancellationToken: cancellationToken);
            if (!SerinusProtocol.TryParseClock(frame.Message, out DateTime value))
            {
                throw new SerinusException(SerinusErrorKind.UnexpectedReply,
                    $"Read Clock answered [{SerinusProtocol.Hex(frame.Message)}], not a BCD clock.");
            }

            return value;
        }

        public Task SetClockAsync(DateTime time, CancellationToken cancellationToken)
            => TransactAsync(SerinusProtocol.Command.Clock, SerinusProtocol.EncodeClock(time),
                retries: 0, accept: f => f.Message.Length == 0, cancellationToken: cancellationToken);

        public async Task<int[]> GetLoggingConfigAsync(CancellationToken cancellationToken)
        {
            SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.GetLoggingConfig, Array.Empty<byte>(), cancellationToken: cancellationToken);
            // Each reply byte becomes one int, so an empty reply gives an empty array.
            return frame.Message.Select(b => (int)b).ToArray();
        }

        /// <summary>Command 18. Returns the first byte of the reply, or 0 when the reply is empty.</summary>
        public async Task<int> SetCalibrationAsync(SerinusProtocol.Calibration kind, float valuePpm, CancellationToken cancellationToken)
        {
            // The message is the calibration kind in one byte, followed by the value as a 4-byte
            // single written by WriteSingle.
            byte[] message = new byte[1 + 4];
            message[0] = (byte)kind;
            SerinusProtocol.WriteSingle(message.AsSpan(1, 4), valuePpm);

            SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.SetCalibration, message, retries: 0, cancellationToken: cancellationToken);
            // The instrument's first reply byte is returned as it is. It is not checked, so
            // callers decide what a nonzero value means.
            return frame.Message.Length == 0 ? 0 : frame.Message[0];
        }

        public Task SendKeyAsync(byte keyCode, CancellationToken cancellationToken)
            => TransactAsync(SerinusProtocol.Command.SendKeys, new[] { keyCode }, retries: 0, accept: f => f.Message.Length == 0, cancellationToken: cancellationToken);

        /// <summary>
        /// Fetches one screen block and copies it into <paramref name="bitmap"/>.
        /// </summary>
        public async Task<bool> TryGetScreenBlockAsync(int block, byte[] bitmap, CancellationToken cancellationToken)
        {
            // A reply whose length is exactly one full block plus the leading byte must echo this
            // request byte, or it is skipped as the answer to another block. Replies of any other
            // length are accepted and left to TryCopyScreenBlock, which can then report false.
            byte request = SerinusProtocol.ScreenBlockRequest(block);
            SerinusFrame frame = await TransactAsync(SerinusProtocol.Command.GetScreen, new[] { request },
                accept: f => f.Message.Length != SerinusProtocol.ScreenBlockBytes + 1 || f.Message[0] == request,
                cancellationToken: cancellationToken);
            return SerinusProtocol.TryCopyScreenBlock(frame.Message, block, bitmap);
        }

        /// <summary>
        /// The whole screen, fetched block by block.
        /// </summary>
        public async Task<byte[]> GetScreenBitmapAsync(CancellationToken cancellationToken)
        {
            // The blocks are fetched in order into one buffer; the first block that comes back
            // short ends the whole read with UnexpectedReply.
            byte[] bitmap = new byte[SerinusProtocol.ScreenBitmapBytes];

            for (int block = 0; block < SerinusProtocol.ScreenBlockCount; block++)
            {
                if (!await TryGetScreenBlockAsync(block, bitmap, cancellationToken))
                {
                    throw new SerinusException(SerinusErrorKind.UnexpectedReply,
                        $"Get Screen block {block} came back short.");
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Command 2. Pulls every stored record between <paramref name="start"/> and
        /// <paramref name="end"/>, restarting after the newest record delivered when a packet fails.
        /// </summary>
        public async Task<int> DownloadLoggedDataAsync(DateTime start, DateTime end,
            Action<SerinusRecord> onRecord, IProgress<SerinusDownloadProgress>? progress,
            CancellationToken cancellationToken)
        {
            _log?.Invoke($"Serinus logged data {start:yyyy-MM-dd HH:mm} to {end:yyyy-MM-dd HH:mm} (instrument time).");

            SerinusDownloadProgress tally = new();
            // Starts true because nothing is pending. It is set false whenever a repeat is counted
            // after the last report, so the final report below fires only when the tally changed
            // since then.
            bool reported = true;

            // The newest record time delivered so far, not the time of the last record seen, since
            // records may arrive out of order.
            DateTime? lastTime = null;

            async Task<SerinusFrame> Restart(DateTime from)
            {
                // Clears any leftover packet bytes before the new request, and does so outside
                // TransactAsync because the gate cannot be taken twice.
                await DrainUnderGateAsync(cancellationToken);

                // A window that would start after end is answered with a made-up empty frame,
                // which the loop below takes as the end of the download.
                if (from > end)
                {
                    return new SerinusFrame(SerialId, SerinusProtocol.Command.GetLoggedData, Array.Empty<byte>());
                }

                return await TransactAsync(SerinusProtocol.Command.GetLoggedData,
                    SerinusProtocol.EncodeLoggedDataRequest(from, end),
                    cancellationToken: cancellationToken);
            }

            SerinusFrame frame = await Restart(start);
            byte[]? lastDelivered = null;
            // Counts consecutive restarts only; it goes back to 0 after every packet that is
            // accepted.
            int restarts = 0;

            // Starts the window again just after the newest record delivered so far.
            async Task<SerinusFrame> Rewind(string why)
            {
                // With Retries = 2, the third restart in a row without a good packet in between
                // throws.
                if (++restarts > Retries)
                {
                    throw new SerinusException(SerinusErrorKind.UnexpectedReply,
                        $"Serinus logged data: {why}; stopped after {tally.Records} records and {restarts - 1} restarts.");
                }

                // When records have been delivered but none had a time, restarting from start
                // would deliver them again, so the download stops instead.
                if (lastTime is null && tally.Records > 0)
                {
                    throw new SerinusException(SerinusErrorKind.UnexpectedReply,
                        $"Serinus logged data: {why}, and no record so far carried a valid time to restart from; stopped after {tally.Records} records.");
                }

                tally = tally with { Repeats = tally.Repeats + 1 };
                reported = false;
                _log?.Invoke($"Serinus logged data: {why}; restarting the window after {lastTime:yyyy-MM-dd HH:mm:ss}.");
                // Restarting one second after the newest time skips records that share that second
                // but were not yet delivered. For example, 10:15:30 restarts at 10:15:31, and if
                // that is past end the download ends cleanly.
                return await Restart(lastTime is null ? start : lastTime.Value.AddSeconds(1));
            }

            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                byte[] message = frame.Message;
                // The empty packet also arrives from Restart when the window has run past end.
                if (message.Length == 0)
                {
                    break; // the terminating empty packet
                }

                // The final flag marks the last packet, so no continue request is sent after it.
                if (!SerinusProtocol.TryParseLoggedRecords(message, out List<SerinusRecord> records, out bool final))
                {
                    frame = await Rewind($"a packet of {message.Length} bytes would not parse");
                    continue;
                }

                // A packet already delivered, or one that reaches back to records already
                // delivered, makes the download restart instead of repeating them.
                bool repeated = lastDelivered is not null && message.AsSpan().SequenceEqual(lastDelivered);
                // Only the first record is checked against the newest time already delivered, so a
                // packet that starts at or before that time is treated as a repeat, even when
                // later records in it are new.
                bool redone = records.Count > 0 && lastTime is DateTime max && records[0].HasTime && records[0].Time <= max;
                if (repeated || redone)
                {
                    frame = await Rewind("a packet repeated records already delivered");
                    continue;
                }

                restarts = 0;

                foreach (SerinusRecord record in records)
                {
                    // Each record is passed to the callback before it is counted, so an exception
                    // thrown by the callback leaves that record out of the tally.
                    onRecord(record);
                    tally = tally with { Records = tally.Records + 1 };
                    if (record.HasTime && (lastTime is null || record.Time > lastTime))
                    {
                        lastTime = record.Time;
                        tally = tally with { LastTime = record.Time };
                    }
                }

                // Packets with no records still count as delivered for repeat detection, but are
                // neither counted nor reported.
                if (records.Count > 0)
                {
                    tally = tally with { Packets = tally.Packets + 1 };
                    progress?.Report(tally);
                    reported = true;
                }

                // Kept by reference for the byte-for-byte comparison with the next packet.
                lastDelivered = message;

                if (final)
                {
                    break;
                }

                (SerinusFrame next, int extraAttempts) = await ContinueAsync(cancellationToken);
                // A continue that needed extra attempts adds them to Repeats, so a success on the
                // third try adds 2.
                if (extraAttempts > 0)
                {
                    tally = tally with { Repeats = tally.Repeats + extraAttempts };
                    reported = false;
                }

                frame = next;
            }

            // Sends the last tally when repeats were counted after the last report.
            if (!reported)
            {
                progress?.Report(tally);
            }

            _log?.Invoke($"Serinus logged data: {tally.Records} records in {tally.Packets} packets, {tally.Repeats} repeats.");
            return tally.Records;
        }

        private async Task<(SerinusFrame Frame, int ExtraAttempts)> ContinueAsync(CancellationToken cancellationToken)
        {
            SerinusException failure = null!;
            // With Retries = 2, this makes three tries. The first asks for the next packet; the
            // later ones ask for the same packet again.
            for (int attempt = 0; attempt <= Retries; attempt++)
            {
                byte[] control = attempt == 0 ? SerinusProtocol.LoggedDataNext : SerinusProtocol.LoggedDataRepeat;
                try
                {
                    // Each try is a single-attempt exchange. Retried tries also drain after their
                    // reply, so any late duplicate of the packet is discarded rather than read as
                    // the next one.
                    return (await TransactAsync(SerinusProtocol.Command.GetLoggedData, control, retries: 0,
                        drainAfter: attempt > 0, cancellationToken: cancellationToken), attempt);
                }
                catch (SerinusException ex) when (ex.Kind is SerinusErrorKind.NoReply or SerinusErrorKind.UnexpectedReply)
                {
                    failure = ex;
                    _log?.Invoke("Serinus logged-data continue failed (" + ex.Message + "); asking for a repeat.");
                }
            }

            // Rethrows the last failure while keeping its original stack trace.
            ExceptionDispatchInfo.Capture(failure).Throw();
            throw failure!;
        }

        // ----- plumbing -----

        /// <summary>
        /// Sends a request and waits for the instrument to answer it. An answer that does not match
        /// the serial id and command is skipped; each attempt waits up to
        /// <see cref="Timeout"/> before being resent.
        /// </summary>
        public async Task<SerinusFrame> TransactAsync(byte command, byte[] message,
            int? retries = null, Func<SerinusFrame, bool>? accept = null, bool drainAfter = false,
            CancellationToken cancellationToken = default)
        {
            // The frame is encoded once and written unchanged on every attempt.
            byte[] frame = SerinusProtocol.EncodeCommand(SerialId, command, message);
            SerinusException? failure = null;
            // For example, Retries = 2 gives three attempts. With the default 3 s timeout and 1 s
            // delay, a silent instrument fails after at least about 11 s.
            int attempts = (retries ?? Retries) + 1;

            // Waiting here can be cancelled; if it is, the gate is never taken and the finally
            // block below is not reached.
            await _gate.WaitAsync(cancellationToken);
            try
            {
                for (int attempt = 0; attempt < attempts; attempt++)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    if (_dirty)
                    {
                        await DrainAsync(cancellationToken);
                    }

                    try
                    {
                        // Set before the write, so a link failure, a cancellation or a timeout
                        // leaves the link marked for draining on the next exchange.
                        _dirty = true; // until the reply is in hand
                        await GuardLinkAsync(() => _link.WriteAsync(frame, cancellationToken));
                        SerinusFrame reply = await ReadReplyAsync(command, SerialId, accept, cancellationToken);

                        if (drainAfter)
                        {
                            // DrainAsync also clears _dirty, so either branch leaves it false.
                            await DrainAsync(cancellationToken);
                        }
                        else
                        {
                            _dirty = false;
                        }

                        // An error packet is the instrument refusing the request, not an answer.
                        if (reply.IsError)
                        {
                            // The flag is already cleared at this point, so a non-retriable
                            // instrument error leaves the transaction with a clean link.
                            int code = SerinusProtocol.ErrorCode(reply.Message);
                            throw new SerinusException(SerinusErrorKind.InstrumentError,
                                $"Serinus command {command}: {SerinusProtocol.DescribeError(code)}.", code);
                        }

                        return reply;
                    }
                    catch (SerinusException ex) when (ex.Kind is SerinusErrorKind.NoReply or SerinusErrorKind.UnexpectedReply
                        || (ex.Kind == SerinusErrorKind.InstrumentError && SerinusProtocol.IsRetriableError(ex.InstrumentErrorCode)))
                    {
                        failure = ex;

                        // The instrument can still be writing into the link after a timeout, so
                        // the next exchange starts with a drain.
                        _dirty = true;

                        _log?.Invoke($"Serinus command {command} attempt {attempt + 1}/{attempts}: {ex.Message}");
                        // No delay follows the last attempt, so the failure is thrown at once.
                        if (attempt + 1 < attempts)
                        {
                            await Task.Delay(TransientErrorDelay, cancellationToken);
                        }
                    }
                }
            }
            finally
            {
                _gate.Release();
            }

            // Reached only after every attempt failed with NoReply, UnexpectedReply or a retriable
            // instrument error, so failure is set here; other errors leave the loop by their own throw.
            throw failure!;
        }

        /// <summary>
        /// Drains the link under the exchange gate, so a caller on another thread can never hop
        /// between a reply and the drain after it.
        /// </summary>
        private async Task DrainUnderGateAsync(CancellationToken cancellationToken)
        {
            // Taking the gate here keeps the drain from running in the middle of another caller's
            // exchange.
            await _gate.WaitAsync(cancellationToken);
            try
            {
                await DrainAsync(cancellationToken);
            }
            finally
            {
                _gate.Release();
            }
        }

        /// <summary>Bytes buffered that have not yet made up a whole frame.</summary>
        internal int PendingBytes => _reader.Pending;

        private async Task DrainAsync(CancellationToken cancellationToken)
        {
            // Failures here become LinkFailed, and then the reader reset and the flag clear do not
            // happen, so the link stays marked for draining.
            await GuardLinkAsync(() => _link.DiscardAsync(cancellationToken));
            _reader.Reset();
            _dirty = false;
        }

        /// <summary>
        /// Only these four exception types are wrapped as LinkFailed with code -1. TransactAsync
        /// does not retry LinkFailed, and a cancellation passes through as it is.
        /// </summary>
        private static async Task GuardLinkAsync(Func<Task> io)
        {
            try
            {
                await io();
            }
            catch (Exception ex) when (ex is IOException or SocketException or ObjectDisposedException or InvalidOperationException)
            {
                throw new SerinusException(SerinusErrorKind.LinkFailed, "Serinus link failed: " + ex.Message, -1, ex);
            }
        }

        private static async Task<int> GuardLinkAsync(Func<Task<int>> io)
        {
            try
            {
                return await io();
            }
            catch (Exception ex) when (ex is IOException or SocketException or ObjectDisposedException or InvalidOperationException)
            {
                throw new SerinusException(SerinusErrorKind.LinkFailed, "Serinus link failed: " + ex.Message, -1, ex);
            }
        }

        private async Task<SerinusFrame> ReadReplyAsync(byte command, byte serialId, Func<SerinusFrame, bool>? accept, CancellationToken cancellationToken)
        {
            // A single clock covers the whole reply, so stale frames and read time all count
            // against Timeout.
            Stopwatch clock = Stopwatch.StartNew();

            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                SerinusFrameFault lastFault = SerinusFrameFault.None;
                while (true)
                {
                    // Takes every whole frame already buffered before reading again, which lets a
                    // reply left over from a drain-free exchange be found with no I/O.
                    bool took = _reader.TryTake(out SerinusFrame frame, out SerinusFrameFault fault);
                    if (fault != SerinusFrameFault.None)
                    {
                        lastFault = fault;
                    }

                    if (!took)
                    {
                        if (fault == SerinusFrameFault.None)
                        {
                            break; // nothing whole buffered
                        }

                        // A fault with no frame means bad bytes were thrown away; there may be
                        // another frame behind them.
                        continue; // a bad run fell out; keep looking
                    }

                    if (IsReplyTo(frame, command, serialId, accept))
                    {
                        return frame;
                    }

                    _log?.Invoke($"Serinus: skipped a stale reply ({frame}) while waiting for command {command}.");
                }

                // Raised only when a bad frame was seen and nothing is left in the buffer.
                // Leftover bytes may still complete a good frame, so reading goes on in that case.
                if (lastFault != SerinusFrameFault.None && _reader.Pending == 0)
                {
                    throw new SerinusException(SerinusErrorKind.UnexpectedReply,
                        $"Serinus command {command}: reply {(lastFault == SerinusFrameFault.BadChecksum ? "failed its checksum" : "had no EOT")}.");
                }

                // Checked after the buffer is searched, so a matching reply that is already
                // buffered is returned even after the timeout has passed.
                if (clock.Elapsed >= Timeout)
                {
                    throw new SerinusException(SerinusErrorKind.NoReply,
                        $"Serinus command {command}: no reply within {clock.Elapsed.TotalSeconds:0.#} s.");
                }

                // A read that hands back nothing, straight back, is the transport's non-blocking
                // poll; there is nothing to wait on, so the back-off happens here.
                TimeSpan before = clock.Elapsed;
                // Reads are at most 512 bytes into the shared chunk and are appended to the
                // reader. Any frame they complete is found on the next turn of the outer loop.
                int read = await GuardLinkAsync(() => _link.ReadAsync(_chunk, 0, _chunk.Length, cancellationToken));
                if (read > 0)
                {
                    _reader.Append(_chunk.AsSpan(0, read));
                }
                else if (clock.Elapsed - before < QuickReturn)
                {
                    await Task.Delay(QuickReturn, cancellationToken);
                }
            }
        }

        /// <summary>
        /// A serial id of 0 in the request acts as a wildcard for every frame. For error frames, an
        /// id of 0 in the frame matches too, so an error from an unaddressed reply still ends the
        /// wait.
        /// </summary>
        private static bool IsReplyTo(SerinusFrame frame, byte command, byte serialId, Func<SerinusFrame, bool>? accept)
        {
            if (frame.IsError)
            {
                // An error packet is taken when its serial id matches, or when either id is 0.
                return serialId == 0 || frame.SerialId == serialId || frame.SerialId == 0;
            }

            if (serialId != 0 && frame.SerialId != serialId)
            {
                return false;
            }

            if (frame.Command != command)
            {
                return false;
            }

            // The accept filter only runs on frames that match the id and command. A frame that
            // fails it is logged and skipped as stale.
            return accept is null || accept(frame);
        }
    }
}
