/*
 * Checks GameUtils' conversions between numbers and K/M/B/T unit text, and between seconds and
 * MM:SS text.
 */
using jalvoLia;
using Xunit;

public class GameUtilsTests
{
    [Fact]
    public void UnitTextReadsAndWritesBothWays()
    {
        Assert.Equal(1500f, GameUtils.UnitToFloat("1.5K"));
        Assert.Equal(2000000f, GameUtils.UnitToFloat("2M"));
        Assert.Equal(1.2e12f, GameUtils.UnitToFloat("1.2T"));
        Assert.Equal(300f, GameUtils.UnitToFloat("300"));

        Assert.Equal("1.5K", GameUtils.FloatToUnit(1500));
        // 1999 gives "1.99K", not "2K", so extra digits are cut off rather than rounded.
        Assert.Equal("1.99K", GameUtils.FloatToUnit(1999));
        Assert.Equal("1.15K", GameUtils.FloatToUnit(1150));
        Assert.Equal("2.5M", GameUtils.FloatToUnit(2500000));
        Assert.Equal("3B", GameUtils.FloatToUnit(3e9f));
        Assert.Equal("1K", GameUtils.FloatToUnit(1000));
        Assert.Equal("999", GameUtils.FloatToUnit(999));
        Assert.Equal("1.5K", GameUtils.CoinParse(1500));
    }

    [Fact]
    public void SecondsShowAsMinutesAndSeconds()
    {
        Assert.Equal("02:05", GameUtils.ParseSecondToMMSS(125));
        // Minutes are not folded into hours: 86400 s gives 1440 minutes.
        Assert.Equal("1440:00", GameUtils.ParseSecondToMMSS(86400));
        // Negative seconds show as zero.
        Assert.Equal("00:00", GameUtils.ParseSecondToMMSS(-30));
    }
}
