/*
 * Runs the example in this process through Game.RunHere, so the asserts can read GameGlobalData's
 * static fields after the commands. Action entries in a command list print no prompt, so they add
 * no item to the result. The output of an Action lands in the previous command's item, and the
 * next string command takes the next index.
 */
using System;
using System.Collections.Generic;
using jalvoLia;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs that read what the round sets (the free row, the trial weapon) or what a tap carries:
/// the test sets it as the round or the screen would, then drives the start in this process. What
/// the PlayerPrefs file leaves out keeps its value from an earlier start here, so each seeds what it reads.
/// </summary>
public class RoundStateTests
{
    /// <summary>
    /// Clears the free row and any trial weapon. Static fields keep their values between tests in
    /// this process.
    /// </summary>
    private static void NoTrial()
    {
        GameGlobalData.FreeUpGradeIndex = -1;
        GameGlobalData.SetTempWeaponID(-1);
        GameGlobalData.SetMaxWeaponState((int)MaxWeaponState.None);
    }

    /// <summary>
    /// Sets weapon 3 as a trial weapon that is waiting for an ad.
    /// </summary>
    private static void AdUseTrial()
    {
        NoTrial();
        GameGlobalData.SetTempWeaponID(3);
        GameGlobalData.SetMaxWeaponState((int)MaxWeaponState.AdUse);
    }

    [Fact]
    public void FreeRowUpgradesWithoutChargeOnlyAfterAWatchedVideo()
    {
        var game = new Game("CurCoin=0", "CurLevel=0", "FireSpeedLevel=0");
        // FreeUpGradeIndex 0 marks the Fire Rate row as the free one. CurCoin=0 shows that the
        // free upgrade needs no coins.
        List<string> run = game.RunHere(false, () => { NoTrial(); GameGlobalData.FreeUpGradeIndex = 0; },
            "click BtnMain", "show", "click FireRate/BtnUpGrade", "show",
            (Action)(() => AdManager.VideoReady = true), "click FireRate/BtnUpGrade", "show");

        Assert.Contains("FireRate/BtnUpGrade button on sprite anniu-free", run[2]);
        Assert.Contains("FireRate/BtnUpGrade/TxtCost text \"Free\"", run[2]);
        // With no video ready, the tap in run[3] fails and no upgrade is sent.
        Assert.Contains("levelup_main_1: none ready", run[3]);
        Assert.DoesNotContain("[server] Upgrade", run[3]);
        Assert.Contains("FireRate/TxtTitle text \"Fire Rate(Lv1)\"", run[4]);

        // The Action adds no item, so run[5] is the second tap. Now the video plays and the
        // upgrade is sent with coin=0 and isVedio=1.
        Assert.Contains("[server] Upgrade failCount=0 level=0 coin=0 fireSpeedLevel=1", run[5]);
        Assert.Contains("isVedio=1", run[5]);
        Assert.Contains("[server] ShowVedio", run[5]);
        Assert.Contains("FireRate/TxtTitle text \"Fire Rate(Lv2)\"", run[6]);
        Assert.Contains("FireRate/BtnUpGrade/TxtCost text \"250\"", run[6]);
        Assert.Contains("TranCoin/TxtCoin text \"0\"", run[6]);
        // A used free row is cleared to -1.
        Assert.Equal(-1, GameGlobalData.FreeUpGradeIndex);
    }

    [Fact]
    public void TrialWeaponIsEquippedAtItsTopLevelAfterAWatchedVideo()
    {
        var game = new Game("CurLevel=6", "OpenWeaponCount=2", "WeaponID=0", "WeaponLevel_0=0");
        // Ads are ready here. Item 4 is the trial weapon 3, marked "ADS" in the list.
        List<string> run = game.RunHere(true, AdUseTrial, "click BtnWeapon", "show", "click UIWeaponItem 4", "show");

        Assert.Contains("UIWeaponItem/ObjMaxWeapon/TxtContent text \"ADS\"", run[2]);
        Assert.Contains("at maxweapon: watched", run[3]);
        Assert.Contains("[server] MaxWeapon", run[3]);
        // Sprite names run one above the weapon ID: weapon_4 goes with Weapon_3.
        Assert.Contains("TranWeapon/ImgWeapon sprite weapon_4", run[4]);
        Assert.Contains("WeaponFire/TxtTitle text \"Scale (Lv5)\"", run[4]);
        Assert.Contains("WeaponFire/BtnUpGrade/TxtCost text \"Max\"", run[4]);
        Assert.Contains("with Weapon_3", run[4]);
        Assert.Equal((int)MaxWeaponState.HasBeenAdUse, GameGlobalData.MaxWeaponState);
        // The trial weapon is not saved: the file keeps WeaponID=0 while the state turns to
        // HasBeenAdUse.
        Assert.Contains("WeaponID=0", game.Prefs);

        // This uses a fresh prefs file. VideoReady is turned off just before item 4 is tapped, and
        // that tap is run[2].
        run = new Game("CurLevel=6", "OpenWeaponCount=2", "WeaponID=0", "WeaponLevel_0=0").RunHere(true, AdUseTrial,
            "click BtnWeapon", (Action)(() => AdManager.VideoReady = false), "click UIWeaponItem 4", "show");
        Assert.Contains("at maxweapon: none ready", run[2]);
        // Without the video, weapon 0 stays equipped and the trial state is cleared.
        Assert.Contains("TranWeapon/ImgWeapon sprite weapon_1", run[3]);
        Assert.Contains("WeaponFire/TxtTitle text \"Scale (Lv1)\"", run[3]);
        Assert.DoesNotContain("ObjMaxWeapon", run[3]);
        Assert.Equal(-1, GameGlobalData.TempWeaponID);
        Assert.Equal((int)MaxWeaponState.None, GameGlobalData.MaxWeaponState);
    }

    [Fact]
    public void TappingStartSavesTheTapAndHidesTheScreens()
    {
        var game = new Game("OfflineTimeRecord=" + Game.SecondsAgo(605));
        // ClickStartPos is seeded as (9, 9) so that the tap's reset to zero can be seen.
        List<string> run = game.RunHere(false, () => { NoTrial(); GameGlobalData.ClickStartPos = new Vector3(9, 9); },
            "wait 1", "click BtnStart", (Action)(() => GameGlobalData.OffLineCoin = -1), "wait 10", "show");

        Assert.Equal(Vector3.zero, GameGlobalData.ClickStartPos);
        // OffLineCoin is set to -1 after the tap. It is still -1 after a 10 s wait, so nothing
        // refreshed it once the screens were hidden.
        Assert.Equal(-1, GameGlobalData.OffLineCoin);
        Assert.DoesNotContain("MainView", run[4]);
        Assert.DoesNotContain("PropertyView", run[4]);
    }
}
