/*
 * Holds the game's process-wide state and constants in one static class, and keeps the lasting
 * subset in PlayerPrefs under fixed string keys. InitPlayerPrefs reloads those keys, passing each
 * field's current value as the fallback. Most setters write the field and its key together, and
 * the coin and heart setters also post PureMVC notifications through ApplicationFacade so
 * listeners can react. Level, fire-speed, fire-power, weapon and coin-level helpers index tables
 * on the GameJson singleton, so those tables must be loaded first. Play time, offline earnings and
 * the ad cooldown all measure time with GetTimestamp's millisecond clock.
 */
using System.Collections.Generic;
using jalvoLia;
using System;
using UnityEngine;
using PureMVC.Patterns;

public static class GameGlobalData
{
    public const string AD_APPKEY = "YOUR_AD_APPKEY";
    public const string AD_SECRET = "YOUR_AD_SECRET";
    public const string AD_CHANNEL = "releaseAndoird";
    public const string AD_BANNER = "";
    public const string AD_INTER = "YOUR_AD_INTERSTITIAL_ID";
    public const string AD_VEDIO = "YOUR_AD_VIDEO_ID";
    /// <summary>
    /// SLOW is one tenth of the normal scale.
    /// </summary>
    public const float GAME_TIMESCALE = 1.0f;
    public const float GAME_TIMESCALE_SLOW = 0.1f;
    /// <summary>
    /// Play-area size in world units; the halves are computed at compile time, e.g. 19.2 / 2 = 9.6
    /// and 10.8 / 2 = 5.4, and give half-extents on each axis.
    /// </summary>
    public const float SCENE_HEIGHT = 19.2f;
    public const float SCENE_WIDE = 10.8f;
    public const float SCENE_HEIGHT_HALF = SCENE_HEIGHT / 2;
    public const float SCENE_WIDE_HALF = SCENE_WIDE / 2;
    public const int BALL_OFFSET_Z = 2;
    public const float BALL_INIT_Y = 10.2f;
    public const float BALL_INIT_Y2 = 10f;
    public const float BALL_INIT_Y3 = 9.3f;
    public const float FIRE_SPEED_MAX1 = 0.05f;
    public const float FIRE_SPEED_MAX2 = 0.05f;
    /// <summary>
    /// Declared static readonly because Vector3 is a struct and cannot be const.
    /// </summary>
    public static readonly Vector3 Player_InitPos = new Vector3(0, -4.7f, 0);


    #region 障碍物初始化位置和初始角度范围
    //球入场的初始位置
    public static readonly Vector2 BarrierInitPos = new Vector2(0, 10.2f);
    //后面位置分裂角度范围
    public static int BarrierBackAngleMin = 150;
    public static int BarrierBackAngleMax = 180;
    //初始屏幕内第一层障碍物分裂角度偏移范围
    public static int BarrierInitAngleMin = 170;
    public static int BarrierInitAngleMax = 190;
    //分裂角度范围
    public static int BarrierDivideAngleMin = 30;
    public static int BarrierDivideAngleMax = 80;
    /// <summary>
    /// Unlike the other ranges, this one spans zero, from -40 to 40.
    /// </summary>
    public static int BarrierGreenBallAngleMin = -40;
    public static int BarrierGreenBallAngleMax = 40;
    #endregion

    /// <summary>
    /// Integer flags for booleans saved through PlayerPrefs, which has no bool type; IsGraded
    /// compares against YES and InitPlayerPrefs reads the music flag against NO.
    /// </summary>
    public const int NO = 0;
    public const int YES = 1;

    public const float ITEM_AUTOKILL_TIME = 10f;

    //nextLevel 重试
    public static bool HasRetry = false;

    //道具携带数量, 
    public const int PROPITEMCOUNTMAX = 2;
    /// <summary>
    /// Item types collected in the current level; GotItemInGame serialises them and treats a null
    /// list the same as an empty one.
    /// </summary>
    public static List<CoinManager.Type> ItemsInCurrentLevel = new List<CoinManager.Type>();

    public static Vector2 CoinRecoverPos;
    public static Vector2 CoinRecoverTopLeftPos;

    public static Color CurBulletColor;

    public static Vector2 TouchPos;

    public static long curTime;


    public const float ITEM_CD = 6f;



    public const float BOSS_TIPS_CD = 4f;

    public static float BallRedValue = 0.0f;

    // 背景音乐
    public static float BGM_VOLUME = 1;
    // 音效
    public static float SOUND_VOLUME = 1;

    public static int CurBallOffsetZ = 0;

    /// <summary>
    /// One-based counterpart of the zero-based CurLevel, e.g. CurLevel 0 gives 1.
    /// </summary>
    public static int ActualLevel
    {
        get
        {
            return CurLevel + 1;
        }
    }

    /// <summary>
    /// Saved under "CurLevel"; AddCurLevel stops it at the last index of the level table.
    /// </summary>
    public static int CurLevel = 0;
    /// <summary>
    /// Kept as float and saved with SetFloat, so fractional coin amounts persist.
    /// </summary>
    public static float CurCoin = 0f;
    public static int CurHeart = 1;
    
    public static int CurGetCoin = 0;
    //关卡失败次数
    public static int FailCount = 0;
    // 当前的命中数
    public static int HitCount = 0;
    public static int ShowValue = 0;


    public static int PlayerType = 0;

    
    /// <summary>
    /// Cap in seconds on counted offline time: MaxGetOutOfflineGold divides it by 10 into clock
    /// units, so 86400 allows at most 8640 units.
    /// </summary>
    public static int OffLineTime = 86400;
    public static int ShowOfflineAdsTime = 1200;
    public static int OffLineCoin = 0;

    public static readonly Color[] BallColors = new Color[]{
        new Color(215/255F, 1F, 30/255F),
        new Color(36/255F, 1F, 30/255F),
        new Color(30/255F, 1F, 200/255F),
        new Color(30/255F, 201/255F, 1F),
        new Color(71/255F, 119/255F, 1F),
        new Color(136/255F, 64/255F, 1F),
        new Color(196/255F, 60/255F, 1F),
        new Color(1F, 60/255F, 186/255F),
        new Color(1F, 60/255F, 125/255F),
    };


    //关卡中掉落道具数目
    public static int DropItemsInLevel = 0;

    /// <summary>
    /// TotalGameTime adds up milliseconds across AddTotalGameTime calls; StartGameTime marks the
    /// start of the span not yet added, and 0 means no span has started.
    /// </summary>
    public static long TotalGameTime = 0L;
    //记录足够长的时间，用于判断游戏离线时间
    public static long StartGameTime = 0L;  
    /// <summary>
    /// Millisecond timestamp used as the offline reference point and saved as a string; 0 means
    /// none is recorded, and both GetOfflineTimeRecord and UpdateOfflineTimeRecord then stamp the
    /// current time.
    /// </summary>
    public static long OfflineTimeRecord = 0L;

    public static void AddTotalGameTime()
    {
        // On the first call there is no start mark, so it is set to now and the addition below
        // adds 0.
        if (StartGameTime == 0L) 
        {
            StartGameTime = GetTimestamp();
        }
        // Adds the span since the last mark, then moves the mark to now so no span is counted
        // twice, e.g. marks at 1000 and 4000 ms add 3000.
        GameGlobalData.TotalGameTime += GetTimestamp() - StartGameTime;
        UpdateStartGameTime();
    }

    public static void UpdateStartGameTime()
    {
        StartGameTime = GetTimestamp();
    }

    /// <summary>
    /// With clean set, the record is always restamped; otherwise it is stamped only when none
    /// exists, so an existing reference point survives repeated calls.
    /// </summary>
    public static void UpdateOfflineTimeRecord(bool clean)
    {
        if (clean)
        {
            ResetOfflineTimeRecord();
        }
        else if(OfflineTimeRecord == 0)
        {
            ResetOfflineTimeRecord();
        }
    }

    private static void ResetOfflineTimeRecord()
    {
        // Memory and PlayerPrefs change together; the long goes through a string because
        // PlayerPrefs stores only int, float and string.
        OfflineTimeRecord = GetTimestamp();
        PlayerPrefs.SetString("OfflineTimeRecord", OfflineTimeRecord.ToString());
    }

    public static long GetOfflineTimeRecord()
    {
        // Creates the record on demand, so with nothing saved the first call returns the current
        // time and the offline span starts at zero.
        if (OfflineTimeRecord == 0)
        {
            ResetOfflineTimeRecord();
        }
        return OfflineTimeRecord;
    }

	private static int GetOutOfflineGold(float value)
	{
		long offlineSeconds = GetOutOfflineTime();

		// Converts seconds into ten-second units; the long division truncates before rounding,
		// e.g. 125 s gives 12 units, and with value 1.5 the gold is 18.
		int clockNum = Mathf.RoundToInt(offlineSeconds / 10);
		int gold = Mathf.RoundToInt(clockNum * value);
		return gold;
	}

    /// <summary>
    /// Adds fresh offline gold to num and caps the sum at the gold for OffLineTime seconds, e.g.
    /// value 1.5 caps at 8640 * 1.5 = 12960, while num 100 after 125 s away gives 118.
    /// </summary>
    public static int MaxGetOutOfflineGold(int num, float value)
    {
        int newgold = GetOutOfflineGold(value);
        var maxclockNum = Mathf.RoundToInt(OffLineTime / 10);
        int maxgold = Mathf.RoundToInt(maxclockNum * value);
        int totalgold = newgold + num;
        if (totalgold >= maxgold)
        {
            return maxgold;
        }
        else
        {
            return totalgold;
        }
    }

    public static long GetOutOfflineTime()
    {
        // Milliseconds between now and the offline record, cut to whole seconds; the call also
        // creates the record if it is absent.
        return (GetTimestamp() - GetOfflineTimeRecord()) / 1000;
    }

    //关卡中获得的道具
    public static string GetDropItemsInGame = string.Empty;
    /// <summary>
    /// Builds a comma-terminated list of the item types' integer values, e.g. values 2 and 5 give
    /// "2,5,"; a null or empty list yields an empty string.
    /// </summary>
    public static string GotItemInGame()
    {
        if (ItemsInCurrentLevel == null || ItemsInCurrentLevel.Count == 0)
        {
            return string.Empty;
        }

        string tmpStr = string.Empty;
        foreach (var item in ItemsInCurrentLevel)
        {
            tmpStr += ((int)item) + ",";
        }

        return tmpStr;
    }

    public static int FreeUpGradeIndex = -1;

    public static int FreeUpGradeCount = 0;

    //下个等级场上获得的金币
    public static void AddCurGetCoin(int value)
    {
        // Counts coins picked up during the level without touching CurCoin or PlayerPrefs, then
        // posts SET_TEMPCOIN.
        CurGetCoin += value;
        ApplicationFacade.Instance.SendNotification("SET_TEMPCOIN");
    }

    /// <summary>
    /// Weapon ids start at -1; GetWeaponData maps a negative WeaponID to the first weapon entry.
    /// </summary>
    public static int WeaponID = -1;
    public static int PreWeaponID = -1;
    public static int TempWeaponID = -1;
    public static int MaxWeaponState = 0;
    public static int OpenWeaponCount = 0;
    /// <summary>
    /// Ten upgrade-level slots, each saved under "WeaponLevel_" plus its index; an index outside 0
    /// to 9 throws IndexOutOfRangeException.
    /// </summary>
    public static int[] WeaponLevels = new int[10];
    public static int[] WeaponMaxLevelFree = new int[5];

    /// <summary>
    /// With isSave false the id changes for this session only, and InitPlayerPrefs would restore
    /// the saved one.
    /// </summary>
    public static void SetWeaponID(int id, bool isSave = true)
    {
        WeaponID = id;
        if(isSave)
        {
            PlayerPrefs.SetInt("WeaponID", WeaponID);
        }
    }

    public static int GetWeaponLevel(int weapID, int index)
    {
        // Reads slot weapID + index, e.g. weapID 2 with index 1 reads slot 3.
        return WeaponLevels[weapID + index];
    }

    public static void SetWeaponLevel(int change, int weaponID, int index)
    {
        // Slot is weaponID * 2 + index, e.g. weapon 3 with index 1 uses slot 7; change is added
        // rather than assigned, and the new level is saved under that slot's key.
        int tempWeaponId = weaponID * 2 + index;
        WeaponLevels[tempWeaponId] += change;

        PlayerPrefs.SetInt("WeaponLevel_" + tempWeaponId, WeaponLevels[tempWeaponId]);
    }
    public static float MoveDistance = 0;
    /// <summary>
    /// SetNeedHitCount only adds to this, and GetCurHitCountPro divides by it.
    /// </summary>
    public static int NeedHitCount = 0;

    //GradeState 在第一次赋予成1后，将不在变成0了
    public static int GradeState = 0;
    public static bool IsGraded()
    {
        return GradeState == YES;
    }

    public static void SetGradeState(int value)
    {
        GradeState = value;
        PlayerPrefs.SetInt("GradeState", value);
    }

    public const int GRADE_LEVEL = 3;

    //关卡进入结束的时间
    public static int GameEndTime = 0;

    public static LevelType LevelType = LevelType.Common;

    public static bool IsGamePause = false;

    public const string GARDE_URL = "https://play.google.com/store/apps/details?id=com.zalletor.guncraft";

    public static bool IsMusice = true;

	public static int FirstBuyHeartLevel = -1;

    public static bool IsDie = false;

    public static bool IsHurt = false;

    public static bool IsIce = false;

    public static bool IsProtect = false;

    public static GameState GameState = GameState.Main;

    public static bool IsLayerShake = false;

    public static Vector3 ClickStartPos = Vector3.zero;

    /// <summary>
    /// Five thousand units on each axis, far outside the 10.8 by 19.2 scene.
    /// </summary>
    public static Vector2 GameItemHidePos = Vector2.one * 5000;

	public static Vector3 PropsShadowScale = new Vector3(7.65f, 1f, 1f);

	public static float[] PropsForceXs = new float[]{ 100f, -100f };

    public static float WeakenVenomSpeedFactor = 1.0f;

    public static float EnhanceVenomSpeedFactor = 1.0f;

    public static float ExpandVenomScaleFactor = 1.0f;

    /// <summary>
    /// Default path and bullet type agree: both are the small bullet.
    /// </summary>
    public static string PlayerBulletResPath = ResPath.BULLET_SMALL;

    public static BulletType PlayerBulletType = BulletType.SmallBullet;

    public static float EnhanceBulletDamageFactor = 1.0f;

    public static bool IsPlayerBulletEnhanced = false;

    public static bool IsPlayerCoinBullet = false;

    public static bool IsFirstStart = true;

	public const string PLAYER_RUN = "Run";

	public const string PLAYER_STAND = "Stand";

	public const string PLAYER_DIE = "Die";

    public static int ItemType_Weapon_H_Record = 20;

    public static bool HasDropWeapon = false;

    public static int PropItemCount = 0;

	/// <summary>
	/// Same clip names as ResPath.SOUND_VENOM_DIE_1 to _5, held in an array so they can be picked
	/// by index.
	/// </summary>
	public static string[] VenomDieSounds = new string[]{ "bd1", "bd2", "bd3", "bd4", "bd5" };

    public static int UpGradeFireSpeedCount = 0;
    /// <summary>
    /// Each upgrade counter has a matching max; the counters are saved by their Set methods, but
    /// the max values are never saved.
    /// </summary>
    public static int UpGradeFireSpeedMax = 1;

    public static int UpGradeFirePowerCount = 0;
    public static int UpGradeFirePowerMax = 1;
    
    public static int UpGradeOfflineCount = 0;
    public static int UpGradeOfflineMax = 1;

    /// <summary>
    /// Timestamp of the last ad allowed by CanShowADSScreen; starting at 0 lets the first check
    /// pass.
    /// </summary>
    public static long ADSTimestamp = 0L;

    public static bool startGame = false;

    public static int FireSpeedLevel = 0;
    public static int FirePowerLevel = 0;
    public static int CoinCountLevel = 0;
    public static int CoinOffLineLevel = 0;


    /// <summary>
    /// Each read passes the field's current value as its default, so a missing key keeps the value
    /// the field was initialised with.
    /// </summary>
    public static void InitPlayerPrefs() {
        // Stored inverted: 0 means music on, so a missing key (default NO = 0) turns music on.
        IsMusice = PlayerPrefs.GetInt("IsMusice", NO) == NO;
        CurLevel = PlayerPrefs.GetInt("CurLevel", CurLevel);
        CurCoin = PlayerPrefs.GetFloat("CurCoin", CurCoin);
        // Read from the key "FirstAddLevel", the same key SetFirstAddLevel writes.
        FirstBuyHeartLevel = PlayerPrefs.GetInt("FirstAddLevel", FirstBuyHeartLevel);
        CurHeart = PlayerPrefs.GetInt("CurHeart", CurHeart);
        PlayerType = PlayerPrefs.GetInt("PlayerType", PlayerType);
        FailCount = PlayerPrefs.GetInt("FailCount", FailCount);
        UpGradeFireSpeedCount = PlayerPrefs.GetInt("UpGradeFireSpeedCount", UpGradeFireSpeedCount);
        UpGradeFirePowerCount = PlayerPrefs.GetInt("UpGradeFirePowerCount", UpGradeFirePowerCount);
        UpGradeOfflineCount = PlayerPrefs.GetInt("UpGradeOfflineCount", UpGradeOfflineCount);
        GradeState = PlayerPrefs.GetInt("GradeState", GradeState);
        OpenWeaponCount = PlayerPrefs.GetInt("OpenWeaponCount", OpenWeaponCount);
        FireSpeedLevel = PlayerPrefs.GetInt("FireSpeedLevel", FireSpeedLevel);
        FirePowerLevel = PlayerPrefs.GetInt("FirePowerLevel", FirePowerLevel);
        WeaponID = PlayerPrefs.GetInt("WeaponID", WeaponID);
        PreWeaponID = WeaponID;
        // Both loops run over the array lengths, so the keys read match the 10 and 5 slots.
        for (int i = 0; i < WeaponLevels.Length; i++)
        {
            WeaponLevels[i] = PlayerPrefs.GetInt("WeaponLevel_" + i, WeaponLevels[i]);
        }
        for (int i = 0; i < WeaponMaxLevelFree.Length; i++)
        {
            WeaponMaxLevelFree[i] = PlayerPrefs.GetInt("WeaponMaxLevelFree_" + i, WeaponMaxLevelFree[i]);
        }
        CoinCountLevel = PlayerPrefs.GetInt("CoinCountLevel", CoinCountLevel);
        CoinOffLineLevel = PlayerPrefs.GetInt("CoinOffLineLevel", CoinOffLineLevel);
        // Int64.Parse throws FormatException if the stored text is not a number; the default "0"
        // gives the no-record state.
        OfflineTimeRecord = Int64.Parse(PlayerPrefs.GetString("OfflineTimeRecord", "0"));
    }

    public static void SetWeaponMaxLevelFree(int weaponID)
    {
        // Ids at or past the 5 slots are ignored; this method only ever sets the flag to 1.
        if (weaponID < WeaponMaxLevelFree.Length)
        {
            WeaponMaxLevelFree[weaponID] = 1;
            PlayerPrefs.SetInt("WeaponMaxLevelFree_" + weaponID, WeaponMaxLevelFree[weaponID]);
        }
    }

    public static void SetOpenWeaponCount(int count)
    {
        OpenWeaponCount = count;
        PlayerPrefs.SetInt("OpenWeaponCount", OpenWeaponCount);
    }
    public static void SetTempWeaponID(int id)
    {
        TempWeaponID = id;
    }
    public static void SetMaxWeaponState(int state)
    {
        MaxWeaponState = state;
    }
    public static bool IsTutorial()
    {
        // PlayerType 0 is the tutorial state; SetTutorial moves it to 1 once and saves only on
        // that change.
        return PlayerType == 0;
    }
    
    public static void SetTutorial()
    {
        if(PlayerType == 0)
        {
            PlayerType = 1;
            PlayerPrefs.SetInt("PlayerType", PlayerType);
        }
    }
    public static void AddFailCount(int value)
    {
        // Add adjusts the value and then hands it to Set, which assigns and saves; the upgrade
        // counters below follow the same pairing.
        FailCount += value;
        SetFailCount(FailCount);
    }

    public static void SetFailCount(int value)
    {
        FailCount = value;
        PlayerPrefs.SetInt("FailCount", FailCount);
    }
    public static void AddCurLevel(int value)
    {
        // Advances only while below the last index of LevelJson, so the level stops there but is
        // still saved, e.g. with 50 levels CurLevel stays at 49.
        if (CurLevel < Singleton<GameJson>.Instance.LevelJson.Length - 1)
        {
            CurLevel += value;
        }
        PlayerPrefs.SetInt("CurLevel", CurLevel);
    }

    public static void SetFirstAddLevel(int value)
    {
        FirstBuyHeartLevel = value;
        PlayerPrefs.SetInt("FirstAddLevel", value);
    }

    public static void SetIsMusice(bool isMusice)
    {
        IsMusice = isMusice;
        // Writes 0 for on and 1 for off, the encoding InitPlayerPrefs reads back.
        PlayerPrefs.SetInt("IsMusice", isMusice ? 0 : 1);
    }

    public static void SetNeedHitCount(int divideCount)
    {
        // Adds 2^(divideCount-1) on each call, e.g. 3 adds 4, so calls with 3 and then 1 total 5;
        // divideCount 0 gives 0.5, which the cast truncates to 0.
        NeedHitCount += (int)Mathf.Pow(2, divideCount - 1);
    }

    /// <summary>
    /// 增加金币
    /// </summary>
    /// <param name="change"></param>
    public static void AddCurCoin(float change)
    {
        // A negative change spends coins; every call saves the total and posts SET_COIN.
        CurCoin += change;
        PlayerPrefs.SetFloat("CurCoin", CurCoin);
        ApplicationFacade.Instance.SendNotification("SET_COIN");
    }

    public static void SetCurCoin(float value)
    {
        CurCoin = value;
        PlayerPrefs.SetFloat("CurCoin", CurCoin);
        ApplicationFacade.Instance.SendNotification("SET_COIN");
    }

    public static void SetCurHeartCount(int value)
    {
        CurHeart = value;
        PlayerPrefs.SetInt("CurHeart", CurHeart);
        // Posts SET_HEART after saving, as the coin setters do with SET_COIN.
        ApplicationFacade.Instance.SendNotification("SET_HEART");

    }

    public static void SetCoinCountLevel(int value)
    {
        // Adds value to the level instead of assigning it; the same holds for the offline,
        // fire-speed and fire-power setters below.
        CoinCountLevel += value;
        PlayerPrefs.SetInt("CoinCountLevel", CoinCountLevel);
    }

    public static void SetCoinOffLineLevel(int value)
    {
        CoinOffLineLevel += value;
        PlayerPrefs.SetInt("CoinOffLineLevel", CoinOffLineLevel);
    }

    public static void SetFireSpeed(int change)
    {
        FireSpeedLevel += change;
        PlayerPrefs.SetInt("FireSpeedLevel", FireSpeedLevel);
    }
    public static void SetFirePower(int change)
    {
        FirePowerLevel += change;
        PlayerPrefs.SetInt("FirePowerLevel", FirePowerLevel);
    }

    public static FireSpeedStruct GetFireSpeedData()
    {
        // Clamps the level in memory to the last table entry before indexing, e.g. 12 on a
        // 10-entry table becomes 9; the clamp is not written to PlayerPrefs.
        if (FireSpeedLevel >= Singleton<GameJson>.Instance.FireSpeedJson.Length)
        {
            FireSpeedLevel = Singleton<GameJson>.Instance.FireSpeedJson.Length - 1;
        }
        return Singleton<GameJson>.Instance.FireSpeedJson[FireSpeedLevel];
    }

    public static FirePowerStruct GetFirePowerData()
    {
        if (FirePowerLevel >= Singleton<GameJson>.Instance.FirePowerJson.Length)
        {
            FirePowerLevel = Singleton<GameJson>.Instance.FirePowerJson.Length - 1;
        }
        return Singleton<GameJson>.Instance.FirePowerJson[FirePowerLevel];
    }
    public static WeaponStruct GetWeaponData()
    {
        // An id past the table logs an error and falls back to entry 0; a negative id, such as the
        // initial -1, falls back with no log.
        if (WeaponID >= Singleton<GameJson>.Instance.WeaponJson.Length)
        {
            Debug.LogError("GetWeaponData is erro: " + WeaponID);
            return Singleton<GameJson>.Instance.WeaponJson[0];
        }
        if (WeaponID < 0)
        {
            return Singleton<GameJson>.Instance.WeaponJson[0];
        }
        return Singleton<GameJson>.Instance.WeaponJson[WeaponID];
    }
    public static CoinLevelStruct GetCoinLevelData(int level)
    {
        // Clamps only the argument; CoinCountLevel and CoinOffLineLevel stay as they are.
        if (level >= Singleton<GameJson>.Instance.CoinLevelJson.Length)
        {
            level = Singleton<GameJson>.Instance.CoinLevelJson.Length - 1;
        }
        return Singleton<GameJson>.Instance.CoinLevelJson[level];
    }

    public static void AddUpGradeFireSpeedCount(int value)
    {
        UpGradeFireSpeedCount += value;
        SetUpGradeFireSpeedCount(UpGradeFireSpeedCount);
    }

    public static void SetUpGradeFireSpeedCount(int value)
    {
        UpGradeFireSpeedCount = value;
        PlayerPrefs.SetInt("UpGradeFireSpeedCount", UpGradeFireSpeedCount);
    }

    public static void AddUpGradeFirePowerCount(int value)
    {
        UpGradeFirePowerCount += value;
        SetUpGradeFirePowerCount(UpGradeFirePowerCount);
    }

    public static void SetUpGradeFirePowerCount(int value)
    {
        UpGradeFirePowerCount = value;
        PlayerPrefs.SetInt("UpGradeFirePowerCount", UpGradeFirePowerCount);
    }

    public static void AddUpGradeOfflineCount(int value)
    {
        UpGradeOfflineCount += value;
        SetUpGradeOfflineCount(UpGradeOfflineCount);
    }

    public static void SetUpGradeOfflineCount(int value)
    {
        UpGradeOfflineCount = value;
        PlayerPrefs.SetInt("UpGradeOfflineCount", UpGradeOfflineCount);
    }

    /// <summary>
    /// Tiers by zero-based CurLevel: 0 gives 2, 1 gives 3, 2 to 9 give 5, 10 to 19 give 7, 20 to 29
    /// give 9, anything else gives 12, negatives included; the &amp; operators evaluate both sides
    /// but yield the same result as &amp;&amp;.
    /// </summary>
    public static int getWeaponHFailCount()
    {
        if (CurLevel == 0)
        {
            return 2;
        }
        if (CurLevel == 1)
        {
            return 3;
        }
        if ( (CurLevel >= 2) & (CurLevel < 10) )
        {
            return 5;
        }
        if ((CurLevel >= 10) & (CurLevel < 20))
        {
            return 7;
        }
        if ((CurLevel >= 20) & (CurLevel < 30))
        {
            return 9;
        }
        return 12;
    }

    public static bool CanShowADSScreen()
    {
        var diff = GetTimestamp() - ADSTimestamp;
        // Cooldown is 150000 ms, or 200000 ms before level 10; a passing check stamps the time
        // itself, so each call both tests and uses up the slot, e.g. at level 5 a second call 180
        // s later returns false.
        var cooldown = 1000 * 150;
        if (CurLevel < 10)
        {
            cooldown = 1000 * 200;
        }
        if (diff < cooldown)
        {
            return false;
        }
        UpdateADSTimestamp();
        return true;
    }

    public static void UpdateADSTimestamp()
    {
        ADSTimestamp = GetTimestamp();
    }

    public static long GetTimestamp()
    {
        // UTC ticks are 100 ns each, so subtracting the fixed tick offset and dividing by 10000
        // gives milliseconds; every timer in this class compares values from this clock.
        return (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000;
    }

    public static float GetCurHitCountPro()
    {
        // Float division, so NeedHitCount 0 gives Infinity, or NaN when HitCount is also 0,
        // instead of throwing; e.g. 3 hits of 4 gives 0.75.
        return (float)HitCount / NeedHitCount;
    }
}
