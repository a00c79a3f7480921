/*
 * Checks how TacmetProtocol reads "$" data lines and "CFG" settings lines, and which channels it
 * builds from a reading with or without settings.
 */
using Comet3.Helpers;
using Xunit;

namespace Comet3.Tests.Links;

public class TacmetTests
{
    [Fact]
    public void DataLineBecomesWindAndWeatherChannels()
    {
        Assert.True(TacmetProtocol.TryParseDataLine("$A1,3.4,270,,1013.2\r", out var reading));
        Assert.Equal("A1", reading!.Id);
        // Fields is keyed by position after the id: 3.4 is field 1, 270 is field 2, and the blank
        // one is field 3.
        Assert.Equal(3.4, reading.Fields[1]);
        Assert.False(reading.Fields.ContainsKey(3)); // a blank value leaves its field out

        TacmetProtocol.TryParseSettingsLine("CFG,knots,F,hPa,5", out var info);
        var channels = TacmetProtocol.BuildChannels(reading, info).ToList();
        // Blank field 3 makes no channel, so the field numbers are 1, 2 and 4, and wind speed
        // takes its unit from the settings line.
        Assert.Equal(new[] { "WS(knots)", "WD(Deg)", "BP(hPa)" }, channels.Select(c => c.RawHeader));
        Assert.Equal(new[] { 1, 2, 4 }, channels.Select(c => c.FieldNumber));
        Assert.Equal(5, info!.OutputIntervalSeconds);

        // Without a settings line, wind speed falls back to m/s.
        Assert.Equal("m/s", TacmetProtocol.BuildChannels(reading, null).First().Unit);
    }

    [Theory]
    [InlineData("?")]
    [InlineData("CFG,m/s,C,mbar,5")]
    [InlineData("$,1,2")]
    [InlineData("$A1,--,--")]
    [InlineData("")]
    public void OtherLinesAreNotData(string line)
    {
        // A query, a settings line, a data line with an empty id, one with only dashes, and an
        // empty line are each refused with a null reading.
        Assert.False(TacmetProtocol.TryParseDataLine(line, out var reading));
        Assert.Null(reading);
    }
}
