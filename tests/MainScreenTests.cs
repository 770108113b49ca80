/*
 * Drives the example in a separate process through Game.Run. Each test seeds PlayerPrefs lines and
 * types commands. Index i of the result is what the i-th command printed, and index 0 is the
 * start. A second Run on the same Game reuses its prefs file, which is how these tests check what
 * a restart restores.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The main screen, played through the example.
/// </summary>
public class MainScreenTests
{
    [Fact]
    public void ShowsTheCoinsAndTheStartButtonOneSecondAfterInit()
    {
        // run[2] is the show after 0.9 s and has no start button yet. run[4] is the show at 1 s,
        // and there the button takes taps.
        List<string> run = new Game("CurCoin=1500").Run(false, "wait 0.9", "show", "wait 0.1", "show");

        // 1500 coins are shown in unit text as "1.5K".
        Assert.Contains("MainView/TranCoin/TxtCoin text \"1.5K\"", run[2]);
        Assert.DoesNotContain("BtnStart", run[2]);
        Assert.Contains("MainView/BtnStart tap", run[4]);
    }

    [Fact]
    public void SoundButtonFlipsSavesAndMutesAcrossARestart()
    {
        var game = new Game();
        // run[1] shows ImgSound before the tap, run[2] is the tap that mutes both channels, and
        // run[3] shows the icon gone.
        List<string> run = game.Run(false, "show", "click BtnSound", "show");

        Assert.Contains("TranSound/ImgSound", run[1]);
        Assert.Contains("[sound] Bgm volume 0", run[2]);
        Assert.Contains("[sound] Sound volume 0", run[2]);
        Assert.DoesNotContain("ImgSound", run[3]);
        Assert.Contains("IsMusice=1", game.Prefs);

        // The second Run reuses the same prefs file, so the mute is applied during start itself,
        // in run[0].
        run = game.Run(false, "show");
        Assert.Contains("[sound] Bgm volume 0", run[0]);
        Assert.DoesNotContain("ImgSound", run[1]);
    }

    [Fact]
    public void OfflineEarningsRefreshAndAreClaimedOnce()
    {
        var game = new Game("CurCoin=50", "OfflineTimeRecord=" + Game.SecondsAgo(605));
        List<string> run = game.Run(false, "show", "wait 5", "show", "wait 5", "show",
            "click BtnGet", "show", "wait 1", "show", "click BtnGet", "wait 1", "show");

        // 605 s away at 1 coin a 10 s tick: 60 coins, 86400 - 605 s left.
        Assert.Contains("ImgOffline/TxtCost text \"60\"", run[1]);
        // 86400 - 605 = 85795 s, which is 1429:55. Only the prefix is matched so that a second's
        // drift still passes.
        Assert.Matches("ImgOffline/TxtTime text \"1429:5", run[1]);
        // The background fill is time away over the 86400 s span: 605 / 86400 ≈ 0.0070.
        Assert.Matches("ImgOffline/ImgBg sprite - fill 0\\.0070", run[1]);
        Assert.DoesNotContain("BtnMain/ImgTip", run[1]);
        // The progress fill reaches 0.5 after 5 s and 1 after 10 s, which is one tick.
        Assert.Contains("ImgOffline/ImgProgress sprite - fill 0.5", run[3]);
        Assert.Contains("ImgOffline/ImgProgress sprite - fill 1", run[5]);
        Assert.Contains("ImgOffline/TxtCost text \"60\"", run[5]);

        // run[6] is the first BtnGet. It claims the 60 coins without a video.
        Assert.Contains("[server] GetOfflineGold", run[6]);
        Assert.Contains("offlineGold=60 isVedio=0", run[6]);
        Assert.Contains("FloatCoin", run[7]);
        // After 1 s, run[9] shows 50 + 60 = 110 coins, with the timer and fill reset and the
        // floating coin gone.
        Assert.Contains("TranCoin/TxtCoin text \"110\"", run[9]);
        Assert.Contains("ImgOffline/TxtTime text \"1440:00\"", run[9]);
        Assert.Contains("ImgOffline/ImgBg sprite - fill 0\n", run[9]);
        Assert.Contains("BtnMain/ImgTip", run[9]);
        Assert.DoesNotContain("FloatCoin", run[9]);

        // The second BtnGet, run[10], sends nothing and the coins stay at 110.
        Assert.DoesNotContain("GetOfflineGold", run[10]);
        Assert.Contains("TranCoin/TxtCoin text \"110\"", run[12]);
        Assert.Contains("CurCoin=110", game.Prefs);
        long record = long.Parse(Regex.Match(game.Prefs, "OfflineTimeRecord=(\\d+)").Groups[1].Value);
        // The claim resets OfflineTimeRecord to within the last minute.
        Assert.True(record > GameGlobalData.GetTimestamp() - 60000);
    }

    [Fact]
    public void ARestartRestoresCoinsLevelsAndWeapon()
    {
        // The first run raises Fire Rate to Lv2 for 100 coins and picks weapon item 2.
        var game = new Game("CurCoin=1500", "CurLevel=6", "OpenWeaponCount=2", "WeaponID=0");
        game.Run(false, "click BtnMain", "click FireRate/BtnUpGrade", "click BtnWeapon", "click UIWeaponItem 2");

        List<string> run = game.Run(false, "click BtnMain", "show", "click BtnWeapon", "wait 0.5", "show");
        // 1500 - 100 = 1400, shown as "1.4K".
        Assert.Contains("TranCoin/TxtCoin text \"1.4K\"", run[2]);
        Assert.Contains("FireRate/TxtTitle text \"Fire Rate(Lv2)\"", run[2]);
        Assert.Contains("TranWeapon/ImgWeapon sprite weapon_2", run[5]);
        // Item 2 shows sprite weapon_2 and equips Weapon_1.
        Assert.Contains("player at (0.00, -1.00, 0.00) with Weapon_1", run[5]);
    }
}
