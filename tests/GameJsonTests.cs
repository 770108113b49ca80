/*
 * Loads GameJson's tables through the shared Singleton instance and spot-checks rows of each
 * table. It then switches the BarrierCombine table through AnalyzeSdk's AB-test groups.
 */
using jalvoLia;
using Xunit;

public class GameJsonTests
{
    [Fact]
    public void InitLoadsEveryTable()
    {
        GameJson json = Singleton<GameJson>.Instance;
        json.Init();
        // Both Init and InitTest run before the asserts, and TestWeaponJson is checked below.
        json.InitTest();
        Assert.True(json.LevelJson.Length > 30);
        Assert.Equal("1.5K", json.FireSpeedJson[3].Cost);
        Assert.Equal("10", json.FirePowerJson[0].Power);
        Assert.Equal(10, json.CoinLevelJson[0].OffLine);
        Assert.Equal(new[] { "0", "1", "2", "3", "4" }, System.Array.ConvertAll(json.WeaponJson, w => w.ID));
        foreach (WeaponStruct weapon in json.WeaponJson)
        {
            // The upgrade that reaches a row's cap shows the row at LevelMax.
            Assert.True(json.WeaponLevelJson.Length > weapon.LevelMax[0] && json.WeaponLevelJson.Length > weapon.LevelMax[1]);
        }
        Assert.NotNull(json.BarrierJson);
        Assert.NotNull(json.TestWeaponJson);
    }

    [Fact]
    public void InitABTestTakesTheGroupsTableElseTheDefault()
    {
        try
        {
            // Group "2" gives a two-row table.
            AnalyzeSdk.ABTestGroups[GameJson.JSON_BARRIER_COMBINE] = "2";
            Singleton<GameJson>.Instance.InitABTest();
            Assert.Equal(2, Singleton<GameJson>.Instance.BarrierCombineJson.Length);

            // Group "9" falls back to the default table, which has a single row.
            AnalyzeSdk.ABTestGroups[GameJson.JSON_BARRIER_COMBINE] = "9";
            Singleton<GameJson>.Instance.InitABTest();
            Assert.Single(Singleton<GameJson>.Instance.BarrierCombineJson);
        }
        finally
        {
            // Clearing the groups stops later users of the shared singleton from picking up this
            // group.
            AnalyzeSdk.ABTestGroups.Clear();
        }
    }
}
