/*
 * Plays the upgrade panel's tabs in a separate process through Game.Run. The tests check which tab
 * buttons, tips and rows appear, and where the player stands. The player is at y -1.00 while a
 * panel is open and at -4.70 when it is closed. The test also covers which weapon items can be
 * tapped at a given OpenWeaponCount.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The upgrade panel's tabs and weapon list, played through the example.
/// </summary>
public class PanelTests
{
    [Fact]
    public void TabsOpenLiftThePlayerAndCloseAgain()
    {
        // In the result, run[1] is the first show, run[4] is main open, run[7] is main closed,
        // run[10] is coin open and run[13] is coin closed by BtnSelect. run[18] follows a close
        // and reopen within 0.1 s.
        List<string> run = new Game("CurCoin=110").Run(false, "show",
            "click BtnMain", "wait 0.5", "show", "click BtnMain", "wait 0.5", "show",
            "click BtnCoin", "wait 0.5", "show", "click BtnSelect", "wait 0.5", "show",
            "click BtnMain", "wait 0.1", "click BtnMain", "wait 0.5", "show");

        // With 110 coins the tip shows on BtnMain but not on BtnCoin.
        Assert.Contains("Tabs/BtnMain/ImgTip", run[1]);
        Assert.DoesNotContain("BtnCoin/ImgTip", run[1]);
        // Without a seeded CurLevel, the weapon tab is absent and ObjLock is shown.
        Assert.DoesNotContain("BtnWeapon", run[1]);
        Assert.Contains("Tabs/ObjLock", run[1]);

        // The open tab's button switches to sprite zhupao-02, and BtnSelect appears on the panel.
        Assert.Contains("Tabs/BtnMain button on sprite zhupao-02", run[4]);
        Assert.Contains("FireRate/TxtTitle text \"Fire Rate(Lv1)\"", run[4]);
        Assert.Contains("PropertyView/BtnSelect button on", run[4]);
        Assert.Contains("player at (0.00, -1.00, 0.00)", run[4]);

        // A second tap on BtnMain closes the panel and lowers the player.
        Assert.DoesNotContain("PropertyView/TranMain", run[7]);
        Assert.DoesNotContain("BtnSelect", run[7]);
        Assert.Contains("player at (0.00, -4.70, 0.00)", run[7]);

        Assert.Contains("CoinValue/TxtTitle text \"Coin Value(Lv1)\"", run[10]);
        Assert.Contains("player at (0.00, -1.00, 0.00)", run[10]);
        // BtnSelect closes the coin panel the same way.
        Assert.DoesNotContain("PropertyView/TranCoin", run[13]);
        Assert.Contains("player at (0.00, -4.70, 0.00)", run[13]);

        // Closed again before the lift has finished: the player still comes down.
        Assert.Contains("player at (0.00, -4.70, 0.00)", run[18]);
        // ShootText is back on the main view once the panel has shut.
        Assert.Contains("MainView/ShootText", run[18]);
    }

    [Fact]
    public void OpenWeaponsCanBeChosenAndLockedOnesCannot()
    {
        var game = new Game("CurLevel=6", "OpenWeaponCount=2", "WeaponID=0");
        // Items are counted from 1, so item 3 is the locked third weapon when OpenWeaponCount is
        // 2, and item 2 is WeaponID 1.
        List<string> run = game.Run(false, "click BtnWeapon", "show", "click UIWeaponItem 3", "click UIWeaponItem 2", "show");

        // The three item states use sprites fupao-ing, fupao-you and fupao-wu, and a locked item's
        // button is off.
        Assert.Contains("TranList/UIWeaponItem button on sprite fupao-ing", run[2]);
        Assert.Contains("TranList/UIWeaponItem button on sprite fupao-you", run[2]);
        Assert.Contains("UIWeaponItem/TxtContent text \"Level 15\"", run[2]);
        Assert.Contains("TranList/UIWeaponItem button off sprite fupao-wu", run[2]);
        // Weapon 0's row shows Scale; after item 2 is picked, the same row shows Distance.
        Assert.Contains("WeaponFire/TxtTitle text \"Scale (Lv1)\"", run[2]);

        Assert.Contains("takes no tap", run[3]);
        Assert.Contains("TranWeapon/ImgWeapon sprite weapon_2", run[5]);
        Assert.Contains("Tabs/BtnWeapon/ImgWeapon sprite weapon_2", run[5]);
        Assert.Contains("WeaponFire/TxtTitle text \"Distance (Lv1)\"", run[5]);
        Assert.Contains("with Weapon_1", run[5]);
        // Choosing an open item is written to the prefs file at once.
        Assert.Contains("WeaponID=1", game.Prefs);
    }
}
