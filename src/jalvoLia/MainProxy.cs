/*
 * Carries out the three upgrade families offered on the main screen: the main stats (fire speed or
 * fire power), the coin system (coin count or offline level) and the current side weapon. Each
 * public entry point takes a boxed int index and builds an UpGradeVO holding that index, the price
 * and, for main and coin upgrades, the setter to call. The coin path charges CurCoin by the price.
 * The free path calls SetFreeUpGrade instead and charges nothing. The shared private step then
 * spawns the effect, applies STEPS levels, plays the level-up sound and reports the upgrade to the
 * analytics SDK and the game server. The free path adds video-reward reports.
 */
using System.Linq;
using UnityEngine;
using PureMVC.Patterns;

namespace jalvoLia
{
    /// <summary>
    /// Registered with PureMVC under the name passed to the constructor. One UpGradeEffect instance
    /// is created here and reused by every upgrade.
    /// </summary>
    public class MainProxy : Proxy
    {
        private UpGradeEffect _upgradeEff;
        /// <summary>
        /// Every upgrade raises its level by this many steps. The value goes to onUpGrade for main
        /// and coin upgrades and to SetWeaponLevel for side weapons.
        /// </summary>
        private const int STEPS = 1;
        private int _weaponIndex;
        public MainProxy(string NAME)
        : base(NAME)
        {
            _upgradeEff = new UpGradeEffect();
        }
        /// <summary>
        /// Free path: the index is resolved and the shared free-upgrade fields are reset, but no
        /// coins change hands. isADS is true, so the analytics add the ADSVideoReward event and the
        /// ShowVedio server call.
        /// </summary>
        public void MainUpGradeByFree(object type)
        {
            var vo = GetMainUpGradeVO(type);
            SetFreeUpGrade();
            MainUpGrade(vo, true);
        }
        /// <summary>
        /// Coin path: the price is read from the current level's data and subtracted before the
        /// upgrade runs, so the CurCoin sent to the server is read after this charge. Nothing here
        /// compares the price with CurCoin, so the caller must decide whether the player can afford
        /// it.
        /// </summary>
        public void MainUpGradeByCoin(object type)
        {
            var vo = GetMainUpGradeVO(type);
            GameGlobalData.AddCurCoin(-vo.cost);
            MainUpGrade(vo, false);
        }
        public void WeaponUpGradeByFree(object type)
        {
            var vo = GetWeaponUpGradeVO(type);
            SetFreeUpGrade();
            WeaponUpGrade(vo, true);
        }
        public void WeaponUpGradeByCoin(object type)
        {
            // The cost lookup reads the weapon level before WeaponUpGrade raises it; swapping
            // these lines would charge the next level's price.
            var vo = GetWeaponUpGradeVO(type);
            GameGlobalData.AddCurCoin(-vo.cost);
            WeaponUpGrade(vo, false);
        }
        /// <summary>
        /// Same order as the other coin paths. The price comes from the coin-system level row
        /// before CoinUpGrade raises that level.
        /// </summary>
        public void CoinUpGradeByCoin(object type)
        {
            var vo = GetCoinUpGradeVO(type);
            GameGlobalData.AddCurCoin(-vo.cost);
            CoinUpGrade(vo, false);
        }
        public void CoinUpGradeByFree(object type)
        {
            var vo = GetCoinUpGradeVO(type);
            SetFreeUpGrade();
            CoinUpGrade(vo, true);
        }
        /// <summary>
        /// Every free upgrade writes the same two fixed values, whichever upgrade family or index
        /// was taken.
        /// </summary>
        public void SetFreeUpGrade()
        {
            GameGlobalData.FreeUpGradeIndex = -1;
            GameGlobalData.FreeUpGradeCount = 2;
        }
        /// <summary>
        /// 主武器升级
        /// </summary>
        /// <param name="vo"></param>
        private void MainUpGrade(UpGradeVO vo, bool isADS)
        {
            // The effect and level change come before the report. Because of that order, the
            // FireSpeedLevel and FirePowerLevel sent to the server already include this upgrade.
            ShowEffect();
            vo.onUpGrade(STEPS);
            Singleton<AudioManager>.Instance.PlaySound(ResPath.SOUND_LEVELGRADE);
            SendMainDataAnalysis(isADS, vo);
        }
        /// <summary>
        /// 金币系统升级
        /// </summary>
        /// <param name="vo"></param>
        private void CoinUpGrade(UpGradeVO vo, bool isADS)
        {
            ShowEffect();
            vo.onUpGrade(STEPS);
            Singleton<AudioManager>.Instance.PlaySound(ResPath.SOUND_LEVELGRADE);
            SendCoinDataAnalysis(isADS, vo);
        }
        /// <summary>
        /// 副武器升级
        /// </summary>
        /// <param name="vo"></param>
        private void WeaponUpGrade(UpGradeVO vo, bool isADS)
        {
            ShowEffect();
            // Side weapons use no delegate. The level is set directly for the current WeaponID and
            // the slot index carried in the VO.
            GameGlobalData.SetWeaponLevel(STEPS, GameGlobalData.WeaponID, vo.weaponIndex);
            Singleton<AudioManager>.Instance.PlaySound(ResPath.SOUND_LEVELGRADE);
            SendWeaponDataAnalysis(isADS, vo);
        }
        /// <summary>
        /// The shared effect is spawned at x 0 and at the leader's local y, so it appears at the
        /// player's height.
        /// </summary>
        private void ShowEffect()
        {
            var leader = Singleton<PlayerManager>.Instance.GetLeader();
            _upgradeEff.Spawn(new Vector3(0, leader.localPosition.y), true);
        }

        /// <summary>
        /// Index 0 binds fire speed and index 1 binds fire power. Each price is converted by
        /// UnitToFloat from the stat's data, which is read before onUpGrade raises the level. Any
        /// other index leaves cost at 0 and onUpGrade unset.
        /// </summary>
        private UpGradeVO GetMainUpGradeVO(object type)
        {
            var vo = new UpGradeVO();
            // This is an unboxing cast. The object must hold an int; a boxed value of any other
            // type, such as a long or a float, throws InvalidCastException.
            vo.weaponIndex = (int)type;
            switch (vo.weaponIndex)
            {
                case 0:
                    var fireData = GameGlobalData.GetFireSpeedData();
                    vo.onUpGrade = GameGlobalData.SetFireSpeed;
                    vo.cost = GameUtils.UnitToFloat(fireData.Cost);
                    break;
                case 1:
                    var powerData = GameGlobalData.GetFirePowerData();
                    vo.onUpGrade = GameGlobalData.SetFirePower;
                    vo.cost = GameUtils.UnitToFloat(powerData.Cost);
                    break;
            }
            return vo;
        }

        /// <summary>
        /// Both cases call GetCoinLevelData, but with different levels. Index 0 reads the
        /// CoinCountLevel row and its CoinCountCost. Index 1 reads the CoinOffLineLevel row and its
        /// OffLineCost. The two levels advance independently through their own setters.
        /// </summary>
        private UpGradeVO GetCoinUpGradeVO(object type)
        {
            var vo = new UpGradeVO();
            vo.weaponIndex = (int)type;
            switch (vo.weaponIndex)
            {
                case 0:
                    var countData = GameGlobalData.GetCoinLevelData(GameGlobalData.CoinCountLevel);
                    vo.onUpGrade = GameGlobalData.SetCoinCountLevel;
                    vo.cost = GameUtils.UnitToFloat(countData.CoinCountCost);
                    break;
                case 1:
                    var lineData = GameGlobalData.GetCoinLevelData(GameGlobalData.CoinOffLineLevel);
                    vo.onUpGrade = GameGlobalData.SetCoinOffLineLevel;
                    vo.cost = GameUtils.UnitToFloat(lineData.OffLineCost);
                    break;
            }
            return vo;
        }

        /// <summary>
        /// The row in WeaponLevelJson is chosen by the weapon level, looked up with WeaponID * 2
        /// and the slot index, so that level must be a valid index into the table. The column is
        /// chosen by WeaponID: each WeaponType has its own pair of cost columns, suffixed 1 to 5. A
        /// WeaponID matching no case leaves cost at 0.
        /// </summary>
        private UpGradeVO GetWeaponUpGradeVO(object type)
        {
            var vo = new UpGradeVO();
            int index = (int)type;
            var level = GameGlobalData.GetWeaponLevel(GameGlobalData.WeaponID * 2, index);
            var weaponData = Singleton<GameJson>.Instance.WeaponLevelJson;
            switch ((WeaponType)GameGlobalData.WeaponID)
            {
                case WeaponType.GreenBall:
                    // Index 0 buys the weapon-specific stat (scale, distance, width or net scale),
                    // and any other index buys power.
                    vo.cost = index == 0 ? GameUtils.UnitToFloat(weaponData[level].FireScaleCost_1) : GameUtils.UnitToFloat(weaponData[level].FirePowerCost_1);
                    break;
                case WeaponType.FireBall:
                    vo.cost = index == 0 ? GameUtils.UnitToFloat(weaponData[level].FireDistanceCost_2) : GameUtils.UnitToFloat(weaponData[level].FirePowerCost_2);
                    break;
                case WeaponType.Laser:
                    vo.cost = index == 0 ? GameUtils.UnitToFloat(weaponData[level].FireWideCost_3) : GameUtils.UnitToFloat(weaponData[level].FirePowerCost_3);
                    break;
                case WeaponType.Rocket:
                    vo.cost = index == 0 ? GameUtils.UnitToFloat(weaponData[level].FireScaleCost_4) : GameUtils.UnitToFloat(weaponData[level].FirePowerCost_4);
                    break;
                case WeaponType.Thunder:
                    vo.cost = index == 0 ? GameUtils.UnitToFloat(weaponData[level].FireScaleCost_5) : GameUtils.UnitToFloat(weaponData[level].FirePowerCost_5);
                    break;
            }
            // The slot index is stored after the switch, so WeaponUpGrade and
            // SendWeaponDataAnalysis see the same slot that priced the upgrade.
            vo.weaponIndex = index;
            return vo;
        }

        /// <summary>
        /// Reports always go out in this order. First comes a 'Grownup' SDK event: the common
        /// params plus a type label and the cost. On the free path an 'ADSVideoReward' event
        /// follows. Then the server Upgrade call runs. Last, on the free path, come a ShowVedio
        /// server call and SendShowVedio with the per-stat key. With cost 150 the cost entry reads
        /// 'cost@150'.
        /// </summary>
        private void SendMainDataAnalysis(bool isVedio, UpGradeVO vo)
        {
            var propertyStr = string.Empty;
            var contentStr = string.Empty;
            var vedioPropertyStr = string.Empty;
            var vedioKey = string.Empty;
            // The labels are chosen by casting the index to Property, not by switching on the raw
            // number as the weapon and coin reports do. The same Property is sent to the server as
            // its name through ToString.
            Property property = (Property)vo.weaponIndex;
            switch (property)
            {
                case Property.FireSpeed:
                    propertyStr = "type@射速";
                    contentStr = "cost@{0}";
                    vedioPropertyStr = "type@射速升级";
                    vedioKey = "levelup_main_1";
                    break;
                case Property.FirePower:
                    propertyStr = "type@火力";
                    contentStr = "cost@{0}";
                    vedioPropertyStr = "type@火力升级";
                    vedioKey = "levelup_main_2";
                    break;
            }
            //主武器升级
            var datas = UmConfig.SetCommonParam();
            datas.Add(propertyStr);
            datas.Add(string.Format(contentStr, vo.cost));
            Singleton<AnalyzeSdk>.Instance.OnEventByArgs("Grownup", datas.ToArray());

            if (isVedio)
            {
                //看广告领取奖励
                var vedioDatas = UmConfig.SetCommonParam();
                vedioDatas.Add(vedioPropertyStr);
                Singleton<AnalyzeSdk>.Instance.OnEventByArgs("ADSVideoReward", vedioDatas.ToArray());
            }
            //服务器
            UrlController.Instance.Upgrade(
                GameGlobalData.FailCount.ToString(),
                GameGlobalData.CurLevel.ToString(),
                GameGlobalData.CurCoin.ToString(),
                GameGlobalData.FireSpeedLevel.ToString(),
                GameGlobalData.FirePowerLevel.ToString(),
                isVedio ? "1" : "0",
                property.ToString(),
                Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                null);
            // Free path only. The ShowVedio call always sends '1' as its flag, and the same
            // per-stat key goes to SendShowVedio on the next line.
            if (isVedio)
            {
                //看视频
                UrlController.Instance.ShowVedio(
                    GameGlobalData.FailCount.ToString(),
                    GameGlobalData.CurLevel.ToString(),
                    GameGlobalData.CurCoin.ToString(),
                    GameGlobalData.FireSpeedLevel.ToString(),
                    GameGlobalData.FirePowerLevel.ToString(),
                    "1",
                    vedioKey,
                    Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                    null);
                GameAnalysisData.SendShowVedio(vedioKey);
            }
        }

        /// <summary>
        /// The report order matches SendMainDataAnalysis. Here the SDK event is 'GrownupWeapon' and
        /// carries an extra 'id@' entry; for WeaponID 3 it reads 'id@3'. The server call is
        /// UpgradeWeapon, with WeaponID added after the fire output. property starts as FireSpeed,
        /// so an unmatched index still sends a value.
        /// </summary>
        private void SendWeaponDataAnalysis(bool isVedio, UpGradeVO vo)
        {
            var propertyStr = string.Empty;
            var contentStr = string.Empty;
            var vedioKeyStr = string.Empty;
            Property property = Property.FireSpeed;
            string vedioKey = string.Empty;
            switch (vo.weaponIndex)
            {
                case 0:
                    propertyStr = "type@射速";
                    contentStr = "cost@{0}";
                    vedioKeyStr = "type@副武器射速升级";
                    property = Property.FireSpeed;
                    vedioKey = "weaponlevelup1";
                    break;
                case 1:
                    propertyStr = "type@火力";
                    contentStr = "cost@{0}";
                    vedioKeyStr = "type@副武器火力升级";
                    property = Property.FirePower;
                    vedioKey = "weaponlevelup2";
                    break;
            }
            //武器升级
            var datas = UmConfig.SetCommonParam();
            datas.Add(propertyStr);
            datas.Add(string.Format(contentStr, vo.cost));
            datas.Add(string.Format("id@{0}", GameGlobalData.WeaponID));
            Singleton<AnalyzeSdk>.Instance.OnEventByArgs("GrownupWeapon", datas.ToArray());

            if (isVedio)
            {
                //看广告领取奖励
                var vedioDatas = UmConfig.SetCommonParam();
                vedioDatas.Add(vedioKeyStr);
                Singleton<AnalyzeSdk>.Instance.OnEventByArgs("ADSVideoReward", vedioDatas.ToArray());
            }
            //服务器
            UrlController.Instance.UpgradeWeapon(
                GameGlobalData.FailCount.ToString(),
                GameGlobalData.CurLevel.ToString(),
                GameGlobalData.CurCoin.ToString(),
                GameGlobalData.FireSpeedLevel.ToString(),
                GameGlobalData.FirePowerLevel.ToString(),
                isVedio ? "1" : "0",
                property.ToString(),
                Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                GameGlobalData.WeaponID.ToString(),
                null);
            if (isVedio)
            {
                //看视频
                UrlController.Instance.ShowVedio(
                    GameGlobalData.FailCount.ToString(),
                    GameGlobalData.CurLevel.ToString(),
                    GameGlobalData.CurCoin.ToString(),
                    GameGlobalData.FireSpeedLevel.ToString(),
                    GameGlobalData.FirePowerLevel.ToString(),
                    "1",
                    vedioKey,
                    Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                    null);
                GameAnalysisData.SendShowVedio(vedioKey);
            }
        }

        /// <summary>
        /// Index 0 reports Gold with video key 'goldup1', and index 1 reports OffLine with
        /// 'goldup2'. The SDK event shares the 'Grownup' name used by the main upgrades and is told
        /// apart only by its type label. The server call is UpgradeGold, which still sends the main
        /// fire-speed and fire-power levels.
        /// </summary>
        private void SendCoinDataAnalysis(bool isVedio, UpGradeVO vo)
        {
            var propertyStr = string.Empty;
            var contentStr = string.Empty;
            var vedioKeyStr = string.Empty;
            Property property = Property.Gold;
            string vedioKey = string.Empty;
            switch (vo.weaponIndex)
            {
                case 0:
                    propertyStr = "type@金币";
                    contentStr = "cost@{0}";
                    vedioKeyStr = "type@金币系统升级";
                    property = Property.Gold;
                    vedioKey = "goldup1";
                    break;
                case 1:
                    propertyStr = "type@离线";
                    contentStr = "cost@{0}";
                    vedioKeyStr = "type@离线升级";
                    property = Property.OffLine;
                    vedioKey = "goldup2";
                    break;
            }
            //金币升级
            var datas = UmConfig.SetCommonParam();
            datas.Add(propertyStr);
            datas.Add(string.Format(contentStr, vo.cost));
            Singleton<AnalyzeSdk>.Instance.OnEventByArgs("Grownup", datas.ToArray());

            if (isVedio)
            {
                //看广告领取奖励
                var vedioDatas = UmConfig.SetCommonParam();
                vedioDatas.Add(vedioKeyStr);
                Singleton<AnalyzeSdk>.Instance.OnEventByArgs("ADSVideoReward", vedioDatas.ToArray());
            }
            //服务器
            UrlController.Instance.UpgradeGold(
                GameGlobalData.FailCount.ToString(),
                GameGlobalData.CurLevel.ToString(),
                GameGlobalData.CurCoin.ToString(),
                GameGlobalData.FireSpeedLevel.ToString(),
                GameGlobalData.FirePowerLevel.ToString(),
                isVedio ? "1" : "0",
                property.ToString(),
                Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                null);
            if (isVedio)
            {
                //看视频
                UrlController.Instance.ShowVedio(
                    GameGlobalData.FailCount.ToString(),
                    GameGlobalData.CurLevel.ToString(),
                    GameGlobalData.CurCoin.ToString(),
                    GameGlobalData.FireSpeedLevel.ToString(),
                    GameGlobalData.FirePowerLevel.ToString(),
                    "1",
                    vedioKey,
                    Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                    null);
                GameAnalysisData.SendShowVedio(vedioKey);
            }
        }
    }
}
