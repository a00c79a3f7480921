/*
 * Runs a retrieve session over a terminal transport and returns every saved path in item order. It
 * wakes the instrument, then for each requested item it sends the profile's command and reads the
 * reply, either as text ended by silence or as an XMODEM binary stream. Empty replies and replies
 * saying there are no records are dropped, and the rest is written through RetrieveFileWriter and
 * passed to ReportDecoder.
 */
using System.Text.RegularExpressions;
using Comet3.Helpers;
using Comet3.Objects;
using Comet3.RetrieveData.Profiles;
using Comet3.Services;
using Comet3.Properties;

namespace Comet3.RetrieveData;

/// <summary>
/// Orchestrates the retrieval of data from an instrument by issuing the correct commands
/// for each requested item and saving responses to disk.
/// </summary>
public sealed class RetrieveExecutor
{
    /// <summary>
    /// Executes the full retrieve sequence: enters user terminal mode, iterates each requested
    /// item, sends the appropriate command, collects the response, and saves it to disk.
    /// </summary>
    /// <param name="request">Retrieval request containing device info and selected items.</param>
    /// <param name="transport">Terminal transport to communicate with the instrument.</param>
    /// <param name="rootDataFolder">Root data folder for saving response files.</param>
    /// <param name="log">Optional callback for log messages.</param>
    /// <param name="progress">Optional callback for progress updates (current item, index, total).</param>
    /// <param name="cancellationToken">Cancellation token to abort the operation.</param>
    /// <returns>List of file paths where responses were saved.</returns>
    public async Task<List<string>> ExecuteAsync(
        RetrieveRequest request,
        ITerminalTransport transport,
        string rootDataFolder,
        Action<string>? log = null,
        Action<RetrieveItem, int, int>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (request.Device == null)
        {
            throw new InvalidOperationException("Request device is missing.");
        }

        var savedFiles = new List<string>();

        // The profile is resolved once and reused for every item.
        IRetrieveProfile profile = RetrieveProfileResolver.Resolve(request.Device);

        log?.Invoke("Entering user terminal mode...");
        // Three blank lines and a half-second pause go out before any command, which the log calls
        // entering user terminal mode; the same wake-up is repeated before each item below.
        await transport.SendAsync(string.Empty, cancellationToken);
        await transport.SendAsync(string.Empty, cancellationToken);
        await transport.SendAsync(string.Empty, cancellationToken);
        await Task.Delay(500, cancellationToken);

        for (int itemIndex = 0; itemIndex < request.Items.Count; itemIndex++)
        {
            RetrieveItem item = request.Items[itemIndex];
            // Progress is reported with a zero-based index before the cancellation check; for
            // three items the calls carry 0, 1 and 2 with a total of 3.
            progress?.Invoke(item, itemIndex, request.Items.Count);
            cancellationToken.ThrowIfCancellationRequested();

            // Unsupported items are logged and skipped here, whereas RetrieveCommandResolver
            // throws for them.
            if (!profile.SupportsItem(item))
            {
                log?.Invoke($"Skipped unsupported item: {item}");
                continue;
            }

            await transport.SendAsync(string.Empty, cancellationToken);
            await transport.SendAsync(string.Empty, cancellationToken);
            await transport.SendAsync(string.Empty, cancellationToken);
            await Task.Delay(500, cancellationToken);

            string command = profile.BuildCommand(request, item);
            // A '|' separates parts that are sent one after another; a command 'A|B' is logged as
            // 'A then B'.
            string displayCommand = command.Replace("|", " then ");
            log?.Invoke($"> {displayCommand}");

            // The collector subscribes to the transport in its constructor, before the command is
            // sent, and is disposed at the end of this iteration, including on continue, so each
            // item's reply lands in its own buffer.
            using var collector = new RetrieveResponseCollector(transport);
            collector.Clear();

            string[] commandParts = command.Split('|');
            
            // Binary XMODEM transfer is used only for UserData and EventLog on the ESeqFrm,
            // SuperSass2 and LegacySampler profiles; every other reply is read as text.
            bool isXmodem = (profile is ESeqFrmRetrieveProfile || profile is SuperSass2RetrieveProfile || profile is LegacySamplerRetrieveProfile) &&
                            (item == RetrieveItem.UserData || item == RetrieveItem.EventLog);

            foreach (string part in commandParts)
            {
                // The profile decides per part whether the line terminator is left off, in which
                // case a raw write replaces SendAsync.
                if (profile.SendWithoutTerminator(item, part))
                {
                    await transport.WriteRawAsync(part, cancellationToken);
                }
                else
                {
                    await transport.SendAsync(part, cancellationToken);
                }
                
                // With more than one part, a 500 ms pause follows every part, including the last;
                // a single-part command goes straight to collection.
                if (commandParts.Length > 1)
                {
                    await Task.Delay(500, cancellationToken);
                }
            }

            string responseText = string.Empty;
            byte[]? responseBytes = null;

            if (isXmodem)
            {
                log?.Invoke("Waiting for instrument to prepare XMODEM stream...");
                // Text printed before the XMODEM stream starts is collected until 2 s of silence
                // and then discarded, so it is not fed to the receiver.
                await collector.CollectUntilIdleAsync(TimeSpan.FromSeconds(2), cancellationToken);
                
                var receiver = new XmodemReceiver();
                transport.EnterBinaryMode();
                try
                {
                    // A transfer exception is logged rather than thrown, which leaves
                    // responseBytes null so the item is skipped below; the finally block leaves
                    // binary mode in every case.
                    responseBytes = await receiver.ReceiveAsync(transport, log, cancellationToken);
                }
                catch (Exception ex)
                {
                    log?.Invoke($"XMODEM Transfer Error: {ex.Message}");
                }
                finally
                {
                    transport.ExitBinaryMode();
                }
            }
            else
            {
                // Settings.Default.IdleTimeout is read as the number of seconds of silence that
                // ends a text reply.
                responseText = await collector.CollectUntilIdleAsync(
                    TimeSpan.FromSeconds(Settings.Default.IdleTimeout), cancellationToken);
            }

            cancellationToken.ThrowIfCancellationRequested();

            // A failed XMODEM transfer leaves no bytes and is skipped like an empty reply.
            if (isXmodem && responseBytes == null)
            {
                log?.Invoke($"No response received for {item}.");
                continue;
            }

            if (!isXmodem && string.IsNullOrWhiteSpace(responseText))
            {
                log?.Invoke($"No response received for {item}.");
                continue;
            }

            // Detect "no data" responses before saving to avoid creating empty/error files.
            if (!isXmodem && (responseText.Contains("Logger Empty", StringComparison.OrdinalIgnoreCase) ||
                Regex.IsMatch(responseText, @"No \w+ Records Available", RegexOptions.IgnoreCase)))
            {
                log?.Invoke($"Skipped {item}: The instrument reported that no data records are available.");
                continue;
            }

            string filePath;
            if (isXmodem && responseBytes != null)
            {
                // Every item of one request uses the same RequestedAt, so all of its files land in
                // one timestamped folder.
                filePath = RetrieveFileWriter.SaveBinaryResponse(
                    rootDataFolder, request.Device, item, responseBytes, request.RequestedAt);
            }
            else
            {
                filePath = RetrieveFileWriter.SaveResponse(
                    rootDataFolder, request.Device, item, responseText, request.RequestedAt);
            }
            // The decoder may return the same path, a blank value or a new file; only a new,
            // non-blank path counts as a decoded result.
            string decodedPath = ReportDecoder.ProcessSavedReport(filePath, item, request.Device);
            
            if (!string.IsNullOrWhiteSpace(decodedPath) && decodedPath != filePath)
            {
                // When the raw file still exists, both paths are recorded, the raw one first;
                // otherwise only the decoded path is reported.
                if (File.Exists(filePath))
                {
                    savedFiles.Add(filePath);
                    savedFiles.Add(decodedPath);
                    log?.Invoke($"Saved {item} to {filePath}");
                    log?.Invoke($"Decoded {item} to {decodedPath}");
                }
                else
                {
                    savedFiles.Add(decodedPath);
                    log?.Invoke($"Saved {item} to {decodedPath}");
                }
            }
            else
            {
                savedFiles.Add(filePath);
                log?.Invoke($"Saved {item} to {filePath}");
            }
        }

        return savedFiles;
    }
}
