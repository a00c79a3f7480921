/*
 * Tests wind-rose support. WindChannels.Find picks a speed column and a direction column from csv
 * headers and reads the speed unit. WindRoseData.Build sorts speed and direction pairs into
 * direction sectors and speed classes, counting calm and rejected rows apart. It reports a status
 * when no rose can be drawn.
 */
using Comet3.Helpers;
using Xunit;

namespace Comet3.Tests.Settings;

public class WindTests
{
    [Theory]
    [InlineData("Time|WS(m/s)|WD(Deg)|AT(C)", "WS(m/s)", "WD(Deg)", "MetresPerSecond")]
    [InlineData("Gust (mph)|Sigma(Deg)|WD (DEG)|WS (MPH)", "WS (MPH)", "WD (DEG)", "MilesPerHour")]
    [InlineData("Speed(kt)|Dir(Deg)", "Speed(kt)", "Dir(Deg)", "Knots")]
    public void FindPairsSpeedWithDegrees(string headers, string speed, string direction, string unit)
    {
        // Gust (mph) and Sigma(Deg) carry fitting units yet are passed over, so matching looks at
        // the channel name as well as the unit, in any case and column order.
        var pair = WindChannels.Find(headers.Split('|'));

        Assert.NotNull(pair);
        Assert.Equal(speed, pair!.SpeedHeader);
        Assert.Equal(direction, pair.DirectionHeader);
        Assert.Equal(unit, pair.SpeedUnit.ToString());
    }

    [Theory]
    [InlineData("WS(m/s)|AT(C)")]
    [InlineData("WD(Deg)|BP(mbar)")]
    [InlineData("WS|WD")]
    public void FindNeedsBothChannels(string headers) => Assert.Null(WindChannels.Find(headers.Split('|')));

    private static readonly WindChannelPair Pair = new("WS(m/s)", "WD(Deg)", WindSpeedUnit.MetresPerSecond);

    private static WindRoseData Build(double?[] speeds, double?[] directions) =>
        WindRoseData.Build(Pair, speeds.ToList(), directions.ToList());

    [Fact]
    public void OneSectorAndWrapAroundNorth()
    {
        // 350 and 360 and 5 are all north; 90 is east. 3 m/s falls in the 2-4 class (index 1).
        var rose = Build(new double?[] { 3, 3, 3, 3 }, new double?[] { 350, 360, 5, 90 });

        Assert.Equal(WindRoseStatus.Ok, rose.Status);
        // Three of the four rows wrap to sector 0, which is 75 percent, and 90 degrees lands in
        // sector 4, all in speed class 1.
        Assert.Equal(75, rose.Percent[0, 1], 6);
        Assert.Equal(25, rose.Percent[4, 1], 6);
        // The sector totals sum to 100 because no row here is calm or rejected.
        Assert.Equal(100, Enumerable.Range(0, WindRoseData.SectorCount).Sum(rose.SectorPercent), 6);
    }

    [Fact]
    public void CalmAndRejectedRowsAreCountedApart()
    {
        // Calm (0.2), then rejected: missing speed, NaN direction, negative speed, direction past 360.
        var rose = Build(new double?[] { 0.2, 12, null, 5, -1, 5 }, new double?[] { 180, 180, 90, double.NaN, 90, 361 });

        Assert.Equal(WindRoseStatus.Ok, rose.Status);
        // Four of the six rows are rejected, and percentages are taken over the two rows left, so
        // the single 0.2 calm row makes 50.
        Assert.Equal(4, rose.ExcludedRows);
        Assert.Equal(50, rose.CalmPercent, 6);
        // 12 m/s is past the last edge: the top class of the south sector.
        Assert.Equal(50, rose.Percent[8, rose.ClassCount - 1], 6);
    }

    [Theory]
    [InlineData(new double[0], "NoRows")]
    [InlineData(new double[] { -1, -2 }, "AllRejected")]
    [InlineData(new double[] { 0, 0.4 }, "AllCalm")]
    public void StatusTellsWhyThereIsNoRose(double[] speeds, string status)
    {
        // Every direction is 90, so only the speeds decide the status: no rows at all, negative
        // speeds only, or speeds of 0 and 0.4 that count as calm.
        var rose = Build(speeds.Select(s => (double?)s).ToArray(), speeds.Select(_ => (double?)90).ToArray());
        Assert.Equal(status, rose.Status.ToString());
    }
}
