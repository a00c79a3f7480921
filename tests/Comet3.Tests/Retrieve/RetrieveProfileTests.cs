/*
 * For each model, resolves the retrieve profile, checks that it supports the item, builds the
 * command under a culture whose time separator is '.', and checks whether the command's first part
 * is sent without a terminator. The second theory expects InvalidOperationException for
 * combinations that are not supported.
 */
using System.Globalization;
using Comet3.Objects;
using Comet3.RetrieveData;
using Xunit;

namespace Comet3.Tests.Retrieve;

public class RetrieveProfileTests
{
    [Theory]
    // Gen 3 menu key.
    [InlineData("BAM 1022", RetrieveItem.SettingsReport, RetrieveMode.All, "1", false)]
    // "PR n <date>": the date keeps ':' whatever the culture's time separator.
    [InlineData("BAM-1020", RetrieveItem.UserData, RetrieveMode.FromDate, "PR 1 2024-03-05 14:07:09", false)]
    // Gen 2 style menu keys go without terminator.
    [InlineData("E-BAM Gen 1", RetrieveItem.Alarms, RetrieveMode.All, "6|9", true)]
    [InlineData("Model 804", RetrieveItem.UserData, RetrieveMode.Last, "4 5", true)]
    // ES-642 frame: ESC, command, '*', byte sum of "PR 1" (80+82+32+49).
    [InlineData("ES-642", RetrieveItem.UserData, RetrieveMode.All, "\u001BPR 1*00243", false)]
    // XMODEM samplers send the catalog command.
    [InlineData("E-SEQ-FRM", RetrieveItem.EventLog, RetrieveMode.All, "REL", false)]
    [InlineData("Unknown 9000", RetrieveItem.ChangeLog, RetrieveMode.All, "RCL", false)]
    public void ResolvedProfileBuildsTheCommand(string model, RetrieveItem item, RetrieveMode mode, string command, bool raw)
    {
        // FromDate feeds the FromDate case ("PR 1 2024-03-05 14:07:09"), and CountOrHours = 5
        // feeds the Last case ("4 5").
        var request = new RetrieveRequest
        {
            Device = new DeviceInfo { Model = model },
            Mode = mode,
            FromDate = new DateTime(2024, 3, 5, 14, 7, 9),
            CountOrHours = 5,
        };
        CultureInfo saved = CultureInfo.CurrentCulture;
        // The culture is cloned because GetCultureInfo returns a read-only one; a '.' separator
        // shows that the command keeps ':'.
        var dotted = (CultureInfo)CultureInfo.GetCultureInfo("en-US").Clone();
        dotted.DateTimeFormat.TimeSeparator = ".";
        CultureInfo.CurrentCulture = dotted;
        try
        {
            IRetrieveProfile profile = RetrieveProfileResolver.Resolve(request.Device);
            Assert.True(profile.SupportsItem(item));
            string built = RetrieveCommandResolver.ResolveCommand(request, item);
            Assert.Equal(command, built);
            // A command may hold several keys joined by '|', as "6|9" does; only the first key is
            // checked.
            Assert.Equal(raw, profile.SendWithoutTerminator(item, built.Split('|')[0]));
        }
        finally
        {
            // Puts the culture back so later tests are not affected.
            CultureInfo.CurrentCulture = saved;
        }
    }

    [Theory]
    [InlineData("TACMET", null, RetrieveItem.UserData)]
    [InlineData("BAM-1020", "DISABLED", RetrieveItem.SettingsReport)]
    [InlineData("Swift 6", null, RetrieveItem.UserData)]
    public void UnsupportedItemIsRefused(string model, string? connectType, RetrieveItem item)
    {
        // Each of these combinations is refused when the command is resolved, including a BAM-1020
        // settings report when ConnectType is DISABLED.
        var request = new RetrieveRequest { Device = new DeviceInfo { Model = model, ConnectType = connectType } };
        Assert.Throws<InvalidOperationException>(() => RetrieveCommandResolver.ResolveCommand(request, item));
    }
}
