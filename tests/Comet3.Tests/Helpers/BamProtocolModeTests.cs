/*
 * Checks how BamProtocolMode reads an instrument's protocol reply and how a known protocol changes
 * the way a device is classed. The theory has one reply for each protocol and two rejected
 * replies, where the out value must be empty.
 */
using Comet3.Helpers;
using Comet3.Objects;
using Xunit;

namespace Comet3.Tests.Helpers;

public class BamProtocolModeTests
{
    [Theory]
    [InlineData("PT 0-3", true, BamProtocolMode.Standard)]
    [InlineData("PT 1-2", true, BamProtocolMode.Gen2)]
    [InlineData("\u001BPT", false, "")]
    [InlineData("PT x", false, "")]
    public void ProtocolReplyGivesStandardOrGen2(string reply, bool parsed, string protocol)
    {
        Assert.Equal(parsed, BamProtocolMode.TryParseProtocolReply(reply, out var result));
        Assert.Equal(protocol, result);
    }

    [Fact]
    public void LegacyHardwareOnlyUntilAProtocolIsKnown()
    {
        var device = new DeviceInfo { Model = "BAM-1020 Gen 2" };
        Assert.True(BamProtocolMode.IsLegacyGen2Hardware(device));

        // Once Protocol is set, the same model name counts as a Gen 3 in Gen 2 mode instead, and
        // the model can be canonicalized.
        device.Protocol = BamProtocolMode.Gen2;
        Assert.False(BamProtocolMode.IsLegacyGen2Hardware(device));
        Assert.True(BamProtocolMode.IsGen3InGen2Mode(device));
        Assert.True(BamProtocolMode.TryCanonicalizeModel(device));
        Assert.Equal(BamProtocolMode.CanonicalModel, device.Model);
    }
}
