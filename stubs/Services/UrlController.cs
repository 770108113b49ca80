// Stand-in for the game's server: each report goes to the log with its named values; there is no
// server to answer, so no callback is called.
using System;
using UnityEngine;

public class UrlController
{
    public static readonly UrlController Instance = new UrlController();

    public void Upgrade(string failCount, string level, string coin, string fireSpeedLevel, string firePowerLevel, string isVedio, string property, string outputFire, Action<string> callback = null)
    {
        Report("Upgrade", "failCount", failCount, "level", level, "coin", coin, "fireSpeedLevel", fireSpeedLevel, "firePowerLevel", firePowerLevel, "isVedio", isVedio, "property", property, "outputFire", outputFire);
    }

    public void UpgradeWeapon(string failCount, string level, string coin, string fireSpeedLevel, string firePowerLevel, string isVedio, string property, string outputFire, string weaponId, Action<string> callback = null)
    {
        Report("UpgradeWeapon", "failCount", failCount, "level", level, "coin", coin, "fireSpeedLevel", fireSpeedLevel, "firePowerLevel", firePowerLevel, "isVedio", isVedio, "property", property, "outputFire", outputFire, "weaponId", weaponId);
    }

    public void UpgradeGold(string failCount, string level, string coin, string fireSpeedLevel, string firePowerLevel, string isVedio, string property, string outputFire, Action<string> callback = null)
    {
        Report("UpgradeGold", "failCount", failCount, "level", level, "coin", coin, "fireSpeedLevel", fireSpeedLevel, "firePowerLevel", firePowerLevel, "isVedio", isVedio, "property", property, "outputFire", outputFire);
    }

    public void ShowVedio(string failCount, string level, string coin, string fireSpeedLevel, string firePowerLevel, string isVedio, string key, string outputFire, Action<string> callback = null)
    {
        Report("ShowVedio", "failCount", failCount, "level", level, "coin", coin, "fireSpeedLevel", fireSpeedLevel, "firePowerLevel", firePowerLevel, "isVedio", isVedio, "key", key, "outputFire", outputFire);
    }

    public void MaxWeapon(string failCount, string level, string coin, string fireSpeedLevel, string firePowerLevel, string outputFire, string weaponId, Action<string> callback = null)
    {
        Report("MaxWeapon", "failCount", failCount, "level", level, "coin", coin, "fireSpeedLevel", fireSpeedLevel, "firePowerLevel", firePowerLevel, "outputFire", outputFire, "weaponId", weaponId);
    }

    public void GetOfflineGold(string failCount, string level, string coin, string fireSpeedLevel, string firePowerLevel, string outputFire, string offlineGold, string isVedio, Action<string> callback = null)
    {
        Report("GetOfflineGold", "failCount", failCount, "level", level, "coin", coin, "fireSpeedLevel", fireSpeedLevel, "firePowerLevel", firePowerLevel, "outputFire", outputFire, "offlineGold", offlineGold, "isVedio", isVedio);
    }

    private static void Report(string name, params string[] pairs)
    {
        string line = "[server] " + name;
        for (int i = 0; i < pairs.Length; i += 2) line += " " + pairs[i] + "=" + pairs[i + 1];
        Debug.Log(line);
    }
}
