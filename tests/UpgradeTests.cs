/*
 * Plays coin-priced upgrades and the offline dialog in a separate process through Game.Run. Each
 * test seeds coins and levels in the prefs file. It then checks that each tap sends its analytics
 * and server lines, the coins drop by the cost the row showed, rows that can't be afforded or are
 * at their cap turn off, and the new levels reach the file.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Upgrades bought with coins and the offline dialog, played through the example.
/// </summary>
public class UpgradeTests
{
    [Fact]
    public void MainUpgradeChargesThePriceShownAndRaisesTheLevel()
    {
        var game = new Game("CurCoin=200");
        // The four commands are the tab, a Fire Rate tap, a show and a Fire Power tap. The 200
        // coins cover only the first upgrade.
        List<string> run = game.Run(false, "click BtnMain", "click FireRate/BtnUpGrade", "show", "click FirePower/BtnUpGrade");

        Assert.Contains("[effect] upGradeEff plays", run[2]);
        Assert.Contains("[sound] Sound plays levelGrade at volume 1", run[2]);
        Assert.Contains("[analytics] Grownup", run[2]);
        Assert.Contains("cost@100", run[2]);
        Assert.Contains("[server] Upgrade ", run[2]);
        Assert.Contains("coin=100 fireSpeedLevel=1", run[2]);

        // 200 - 100 = 100 coins left. The next Fire Rate step costs 250, so both main rows turn
        // off and the Fire Power tap in run[4] is refused.
        Assert.Contains("TranCoin/TxtCoin text \"100\"", run[3]);
        Assert.Contains("FireRate/TxtTitle text \"Fire Rate(Lv2)\"", run[3]);
        Assert.Contains("FireRate/BtnUpGrade/TxtCost text \"250\"", run[3]);
        Assert.Contains("FireRate/BtnUpGrade button off", run[3]);
        Assert.Contains("FirePower/BtnUpGrade button off", run[3]);
        Assert.Contains("takes no tap", run[4]);
        Assert.Contains("FireSpeedLevel=1", game.Prefs);
    }

    [Fact]
    public void SideWeaponUpgradesChargeThePriceShownUpToTheCap()
    {
        // Rocket's fire row one step below its cap of 5; Thunder's rows at level 0.
        var game = new Game("CurCoin=50000", "CurLevel=6", "OpenWeaponCount=5", "WeaponID=3", "FirePowerLevel=1", "WeaponLevel_6=4");
        // The nine commands give run[2] as the first show, run[3] and run[4] as the two weapon
        // upgrades, run[5] as the show after them, run[7] as Thunder's list and run[9] as the last
        // show.
        List<string> run = game.Run(false, "click BtnWeapon", "show", "click WeaponFire/BtnUpGrade", "click WeaponPower/BtnUpGrade", "show",
            "click UIWeaponItem 5", "show", "click WeaponFire/BtnUpGrade", "show");

        Assert.Contains("WeaponFire/BtnUpGrade/TxtCost text \"28K\"", run[2]);
        Assert.Contains("WeaponPower/BtnUpGrade/TxtCost text \"1.2K\"", run[2]);
        Assert.Contains("[analytics] GrownupWeapon", run[3]);
        Assert.Contains("[server] UpgradeWeapon", run[3]);
        // 50000 - 28000 - 1200 = 20800, shown as "20.8K".
        Assert.Contains("TranCoin/TxtCoin text \"20.8K\"", run[5]);
        // The fire row has reached its cap, so it shows "Max" and its button turns off. The power
        // row shows "limited".
        Assert.Contains("WeaponFire/BtnUpGrade/TxtCost text \"Max\"", run[5]);
        Assert.Contains("WeaponFire/BtnUpGrade button off", run[5]);
        Assert.Contains("WeaponPower/BtnUpGrade/TxtCost text \"limited\"", run[5]);

        Assert.Contains("WeaponFire/BtnUpGrade/TxtCost text \"1K\"", run[7]);
        // Thunder's fire row costs 1K: 20.8K - 1K = 19.8K.
        Assert.Contains("TranCoin/TxtCoin text \"19.8K\"", run[9]);
        // Saved slots are weapon ID × 2 + row. Rocket is weapon 3, giving slots 6 and 7, and
        // Thunder is weapon 4, giving slot 8.
        Assert.Contains("WeaponLevel_6=5", game.Prefs);
        Assert.Contains("WeaponLevel_7=1", game.Prefs);
        Assert.Contains("WeaponLevel_8=1", game.Prefs);
    }

    [Fact]
    public void CoinUpgradesChargeThePriceShown()
    {
        var game = new Game("CurCoin=400");
        // Each coin row is bought once. 400 - 350 = 50 coins are left, too few for another Coin
        // Value step.
        List<string> run = game.Run(false, "click BtnCoin", "click CoinValue/BtnUpGrade", "click DailyEarning/BtnUpGrade", "show");

        // Both coin rows go through UpgradeGold and differ in their property field.
        Assert.Contains("[server] UpgradeGold", run[2]);
        Assert.Contains("property=Gold", run[2]);
        Assert.Contains("property=OffLine", run[3]);
        Assert.Contains("TranCoin/TxtCoin text \"50\"", run[4]);
        Assert.Contains("CoinValue/TxtTitle text \"Coin Value(Lv2)\"", run[4]);
        Assert.Contains("DailyEarning/TxtTitle text \"Daily Earning(Lv2)\"", run[4]);
        Assert.Contains("CoinValue/BtnUpGrade button off", run[4]);
        Assert.Contains("CoinOffLineLevel=1", game.Prefs);
    }

    [Fact]
    public void OfflineDialogPaysOnceWithOrWithoutTheVideo()
    {
        // 1500 s away, past ShowOfflineAdsTime: 150 coins.
        var game = new Game("OfflineTimeRecord=" + Game.SecondsAgo(1500));
        // In MainScreenTests, 605 s away pays on BtnGet straight away. Here, 1500 s away opens
        // DialogView first, and the second BtnVedio tap, run[4], is refused.
        List<string> run = game.Run(true, "click BtnGet", "show", "click BtnVedio", "click BtnVedio", "wait 1", "show");

        // 1500 s / 10 s gives 150 coins.
        Assert.Contains("DialogView/TxtContent text \"Daily earnings:150\"", run[2]);
        Assert.Contains("[ads] ShowVideo YOUR_AD_VIDEO_ID at offlinegold: watched", run[3]);
        Assert.Contains("offlineGold=150 isVedio=1", run[3]);
        Assert.Contains("[analytics] ADSVideoReward", run[3]);
        Assert.Contains("takes no tap", run[4]);
        Assert.DoesNotContain("DialogView", run[6]);
        // One second after the video, the dialog is gone and the 150 coins are added once.
        Assert.Contains("TranCoin/TxtCoin text \"150\"", run[6]);

        // A fresh file claims through BtnClaim without the video and gets the same 150 coins.
        game = new Game("OfflineTimeRecord=" + Game.SecondsAgo(1500));
        run = game.Run(true, "click BtnGet", "click BtnClaim", "wait 1", "show");
        Assert.Contains("offlineGold=150 isVedio=0", run[2]);
        Assert.Contains("TranCoin/TxtCoin text \"150\"", run[4]);
    }
}
