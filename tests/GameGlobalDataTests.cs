/*
 * Checks that GameGlobalData saves progress to a PlayerPrefs file and reads it back. The first
 * half sets values through the setters. It then overwrites the in-memory fields by hand and points
 * PlayerPrefs at the same file again, so the final asserts can only pass through InitPlayerPrefs.
 * A second test checks MaxGetOutOfflineGold against an OfflineTimeRecord placed a known number of
 * seconds in the past.
 */
using System.IO;
using jalvoLia;
using UnityEngine;
using Xunit;

public class GameGlobalDataTests
{
    [Fact]
    public void ProgressIsSavedAndReadBack()
    {
        string file = Path.GetTempFileName();
        PlayerPrefs.UseFile(file);
        GameGlobalData.InitPlayerPrefs();
        Assert.True(GameGlobalData.IsMusice);

        // The level setters add to what is in memory.
        GameGlobalData.FireSpeedLevel = 0;
        // Slot 7 is zeroed so that the additive SetWeaponLevel leaves it at exactly 1. That 1 is
        // read back both as WeaponLevel_7 and through GetWeaponLevel(3 * 2, 1), so weapon 3's
        // second row sits at 3 * 2 + 1.
        GameGlobalData.WeaponLevels[7] = 0;
        GameGlobalData.SetIsMusice(false);
        GameGlobalData.SetCurCoin(1500);
        GameGlobalData.SetFireSpeed(2);
        GameGlobalData.SetWeaponLevel(1, 3, 1);
        GameGlobalData.SetWeaponID(3);
        // With false, ID 4 does not reach the file: after the reload WeaponID is 3.
        GameGlobalData.SetWeaponID(4, false);
        GameGlobalData.UpdateOfflineTimeRecord(true);
        long record = GameGlobalData.OfflineTimeRecord;
        // The file holds 1 after SetIsMusice(false), yet IsMusice reads false after the reload.
        Assert.Equal(1, PlayerPrefs.GetInt("IsMusice"));
        Assert.Equal(1, PlayerPrefs.GetInt("WeaponLevel_7"));

        GameGlobalData.IsMusice = true;
        GameGlobalData.CurCoin = 0;
        GameGlobalData.FireSpeedLevel = 0;
        GameGlobalData.WeaponLevels[7] = 0;
        GameGlobalData.OfflineTimeRecord = 0;
        PlayerPrefs.UseFile(file);
        GameGlobalData.InitPlayerPrefs();

        Assert.False(GameGlobalData.IsMusice);
        Assert.Equal(1500f, GameGlobalData.CurCoin);
        Assert.Equal(2, GameGlobalData.FireSpeedLevel);
        Assert.Equal(1, GameGlobalData.GetWeaponLevel(3 * 2, 1));
        Assert.Equal(3, GameGlobalData.WeaponID);
        Assert.Equal(record, GameGlobalData.OfflineTimeRecord);
    }

    [Fact]
    public void OfflineGoldIsCappedAtOffLineTime()
    {
        GameGlobalData.OfflineTimeRecord = GameGlobalData.GetTimestamp() - 95 * 1000L;
        // The results fit nine whole 10 s ticks in 95 s, times 3, which gives 27. A level of 30000
        // is held to 86400 s / 10 × 3 = 25920.
        Assert.Equal(27, GameGlobalData.MaxGetOutOfflineGold(0, 3f));
        Assert.Equal(32, GameGlobalData.MaxGetOutOfflineGold(5, 3f));
        Assert.Equal(25920, GameGlobalData.MaxGetOutOfflineGold(30000, 3f));

        GameGlobalData.OfflineTimeRecord = GameGlobalData.GetTimestamp() - 200000 * 1000L;
        // 200000 s is past the 86400 s limit, so the result is 8640 ticks × 2.5 = 21600.
        Assert.Equal(21600, GameGlobalData.MaxGetOutOfflineGold(0, 2.5f));
    }
}
