/*
 * Loads the game's configuration tables from JSON text assets under Resources/GameJson into arrays
 * on a singleton, and gathers the string constants for UI text and resource paths. Init fills most
 * of the tables. InitABTest fills the barrier-combine table after picking a file from an A/B test
 * key, and only InitTest fills the test-weapon table. Every load goes through GetJson, which reads
 * the text asset and maps it with LitJson. GameGlobalData indexes the level, fire-speed,
 * fire-power, weapon and coin-level tables, so those lookups need Init to have run.
 */
using System.Collections.Generic;



namespace jalvoLia
{
    /// <summary>
    /// Reached as Singleton&lt;GameJson&gt;.Instance; the arrays are public fields that stay null
    /// until their load method has run.
    /// </summary>
    public class GameJson : Singleton<GameJson>
    {
        public BarrierConfigStruct[] BarrierJson;
        public BarrierCombineStruct[] BarrierCombineJson;
        public LevelStruct[] LevelJson;
        public FireSpeedStruct[] FireSpeedJson;
        public FirePowerStruct[] FirePowerJson;  
        public CoinStruct[] CoinJson;
        public VenomStruct[] VenomJson;
        public WeaponStruct[] WeaponJson;
        public WeaponLevelStruct[] WeaponLevelJson;
        public CommonStruct[] CommonJson;
        public CoinLevelStruct[] CoinLevelJson;
        /// <summary>
        /// Only InitTest fills this; Init and InitABTest leave it null.
        /// </summary>
        public TestWeaponStruct[] TestWeaponJson;

        /// <summary>
        /// Asset names inside Resources/GameJson, without the folder or an extension; GetJson adds
        /// the folder prefix.
        /// </summary>
        public const string JSON_BARRIERS = "BarrierConfig";
        public const string JSON_LEVEL = "Level";
        public const string JSON_FIRESPEED = "FireSpeed";
        public const string JSON_FIREPOWER = "FirePower";
        public const string JSON_COINLEVEL = "CoinLevel";
        public const string JSON_COIN = "Coin";
        public const string JSON_VENOM = "Venom";
        public const string JSON_WEAPON = "Weapon";
        public const string JSON_WEAPONLEVEL = "WeaponLevel";
        public const string JSOM_COMMON = "Common";
        public const string JSON_BARRIER_COMBINE = "BarrierCombine";

        /// <summary>
        /// Maps A/B test keys to asset names: "1" keeps the default BarrierCombine and "2" selects
        /// BarrierCombine2.
        /// </summary>
        public readonly Dictionary<string, string> JSON_BARRIER_COMBINES = new Dictionary<string, string>
        {
            {"1", JSON_BARRIER_COMBINE},
            {"2", "BarrierCombine2"}
        };

        public const string JSON_TEST = "TestWeapon";

        /// <summary>
        /// Loads ten tables in a fixed order and replaces any arrays already loaded; if an asset is
        /// missing, the exception stops the sequence at that table and the later fields keep their
        /// old values.
        /// </summary>
        public void Init()
        {
            BarrierJson = GetJson<BarrierConfigStruct[]>(JSON_BARRIERS);
            LevelJson = GetJson<LevelStruct[]>(JSON_LEVEL);
            FireSpeedJson = GetJson<FireSpeedStruct[]>(JSON_FIRESPEED);
            FirePowerJson = GetJson<FirePowerStruct[]>(JSON_FIREPOWER);
            CoinJson = GetJson<CoinStruct[]>(JSON_COIN);
            VenomJson = GetJson<VenomStruct[]>(JSON_VENOM);
            WeaponJson = GetJson<WeaponStruct[]>(JSON_WEAPON);
            WeaponLevelJson = GetJson<WeaponLevelStruct[]>(JSON_WEAPONLEVEL);
            CommonJson = GetJson<CommonStruct[]>(JSOM_COMMON);
            CoinLevelJson = GetJson<CoinLevelStruct[]>(JSON_COINLEVEL);
        }

        public void InitABTest()
        {
            // Asks the AnalyzeSdk singleton for the test key stored under the BarrierCombine name;
            // the result is then looked up in JSON_BARRIER_COMBINES.
            string barrierCombineKey = Singleton<AnalyzeSdk>.Instance.GetABTestKey(JSON_BARRIER_COMBINE);
            // Any key without a mapping falls back to the default asset, so an unknown variant
            // still loads a table.
            if (JSON_BARRIER_COMBINES.ContainsKey(barrierCombineKey))
            {
                barrierCombineKey = JSON_BARRIER_COMBINES[barrierCombineKey];
            }
            else
            {
                barrierCombineKey = JSON_BARRIER_COMBINE;
            }
            // Runs apart from Init, so BarrierCombineJson stays null until this method has been
            // called.
            BarrierCombineJson = GetJson<BarrierCombineStruct[]>(barrierCombineKey);
        }

        public void InitTest()
        {
            TestWeaponJson = GetJson<TestWeaponStruct[]>(JSON_TEST);
        }

        /// <summary>
        /// T is the array type the JSON maps into, e.g. GetJson&lt;LevelStruct[]&gt;("Level") reads
        /// Resources/GameJson/Level.
        /// </summary>
        T GetJson<T>(string key)
        {           
            // Resources.Load returns null for a missing asset, and reading .text on it then throws
            // NullReferenceException.
            string str = UnityEngine.Resources.Load<UnityEngine.TextAsset>(string.Format("GameJson/{0}", key)).text;
            // LitJson fills the public members of T by matching them to JSON field names.
            return LitJson.JsonMapper.ToObject<T>(str);
        }
    }

    /// <summary>
    /// A value paired with a suffix name; Number is carried along but ToString does not use it.
    /// </summary>
    public class Unit
    {
        public float Value;
        public int Number;
        public string Name;

        public override string ToString()
        {
            // Joins with no separator, e.g. Value 1.5 with Name "K" gives "1.5K"; a null Name adds
            // nothing.
            return Value + Name;
        }
    }


    /// <summary>
    /// 语言配置
    /// </summary>
    public static class LanguageConfig
    {
        /// <summary>
        /// Fixed English strings; any with {0} is a composite format string that needs
        /// string.Format with one argument before it is shown.
        /// </summary>
        public const string MAX = "Max";

        //Dialog
        public const string DIALOG_OFFLINE = "Daily earnings:{0}";

        //Main
        public const string FIRE_POWER = "Fire Power:";
        public const string HEART = "Extra Life:";
        public const string OFFLINE = "Offline Eranings:";
        public const string CTRL_TIP = "SWIPE TO SHOOT";
        public const string TOP_SCORE = "BEST: {0}";
        /// <summary>
        /// The doubled spaces here and in RESULT_LEVEL are part of the displayed text.
        /// </summary>
        public const string PASS_LEVEL_TTTAL = "PASSING LEVEL  {0}";
        public const string MAIN_WOMMAN = "UPGRADE FIREPOWE";
        //battle
        public const string BATTLE_PROGRESS = "RESIDUE: {0}%";
        public const string FREE_UPGRED = "Max Trial";
        public const string UPGRED_LIMITED = "limited";
        /// <summary>
        /// The argument fills the Lv{0} slot, e.g. 3 gives "Fire Rate(Lv3)"; the three labels below
        /// work the same way.
        /// </summary>
        public const string MAIN_PROPERTY_1 = "Fire Rate(Lv{0})";
        public const string MAIN_PROPERTY_2 = "Fire Power(Lv{0})";
        public const string COIN_PROPERTY_1 = "Coin Value(Lv{0})";
        public const string COIN_PROPERTY_2 = "Daily Earning(Lv{0})";
        public const string FREE = "Free";
        public const string ADS = "ADS";
        /// <summary>
        /// Takes a level number, e.g. 12 gives "Level 12".
        /// </summary>
        public const string UNLOCK = "Level {0}";
        //result
        public const string RESULT_EXIT_AD = "CONTINUE";
        /// <summary>
        /// Both exit labels hold the same text.
        /// </summary>
        public const string RESULT_EXIT = "CONTINUE";
        public const string RESULT_PASS = "PASSING";
        public const string RESULT_LEVEL = "LEVEL  {0}";
        //Tip
        public const string TIP_COIN_NOTENOUGH = "Coin Not Enough";
        //Tutorial
        public const string TUTORIAL_UPGARDEVIEW = "The main weapon can be upgraded";
        public const string TUTORIAL_UPGRADE_POWER = "Click here to upgrade your firepower";

        /// <summary>
        /// Seven tip sentences; a static field, not a const, because arrays cannot be const, so
        /// code can replace or change its entries.
        /// </summary>
        public static string[] TIPS = new string[]
        {
            "Collect the blue items", "Items may appear when virus explodes", "Viruses will slow down after stopping the attack",
            "Upgrade weapons to speed up the clear power", "Virus’s color means the difficulty of clearing it",
            "Clear the self-healing virus first", "Avoid the red items"
        };
    }


    /// <summary>
    /// 资源路径
    /// </summary>
    public static class ResPath
    {
        /// <summary>
        /// Paths are relative to a Resources folder and carry no extension, the form Resources.Load
        /// expects.
        /// </summary>
        public const string BALLTE_VIEW = "GameUI/BattleView";

        public const string MAIN_VIEW = "GameUI/MainView";

        public const string RESULT_VIEW = "GameUI/ResultView";

        public const string BACKGROUND_VIEW = "GameUI/BackgroundView";

        public const string PROPERTY_VIEW = "GameUI/PropertyView";

        public const string GRADE_VIEW = "GameUI/GradeView";

        public const string DIALOG_VIEW = "GameUI/DialogView";

        public const string TEST_VIEW = "GameUI/TestView";

        /// <summary>
        /// Six background paths, so indices 0 to 5 are valid.
        /// </summary>
        public static readonly string[] BACKGROUNDS = new string[] { "GameAtlas/background_1", "GameAtlas/background_2", "GameAtlas/background_3", "GameAtlas/background_4", "GameAtlas/background_5", "GameAtlas/background_6" };

        /// <summary>
        /// Entries without a folder, such as this one, SBULLETITEM and BARRIER, are bare names
        /// rather than full Resources paths.
        /// </summary>
        public const string BATTLE_COIN = "Coin"; 

        public const string FLOATCOIN = "GameObject/Item/FloatCoin";

        public const string SBULLETITEM = "SBULLETITEM";


        public const string ITEM_WEAKEN_VENOM = "GameObject/Item/ItemWeakenVenom";

        public const string ITEM_FAST_FIRERATE = "GameObject/Item/ItemFastFireRate";

        public const string ITEM_ENHANCED_BULLET_DAMAGE = "GameObject/Item/ItemEnhancedBulletDamage";

        public const string ITEM_COIN_BULLET = "GameObject/Item/ItemCoinBullet";

        public const string ITEM_SLOW_PLAYER = "GameObject/Item/ItemSlowPlayer";

        /// <summary>
        /// Lists ITEM_ENHANCE_VENOM and ITEM_EXPAND_VENOM before they are declared; that works
        /// because consts are compile-time values, so the array holds all seven paths whatever the
        /// field order.
        /// </summary>
        public static string[] ITEM_LIST = new string[]{ ITEM_WEAKEN_VENOM, ITEM_FAST_FIRERATE, ITEM_ENHANCED_BULLET_DAMAGE, ITEM_COIN_BULLET, ITEM_SLOW_PLAYER, ITEM_ENHANCE_VENOM, ITEM_EXPAND_VENOM };

        public const string ITEM_ENHANCE_VENOM = "GameObject/Item/ItemEnhanceVenom";

        public const string ITEM_EXPAND_VENOM = "GameObject/Item/ItemExpandVenom";

        public const string BARRIER = "Ball";

        /// <summary>
        /// The venom prefabs all share the GameObject/Venom folder.
        /// </summary>
        public const string VENOM_0 = "GameObject/Venom/Venom0";

        public const string VENOM_HEALER = "GameObject/Venom/VenomHealer";

        public const string VENOM_SLOWER = "GameObject/Venom/VenomSlower";

        public const string VENOM_SPAWNER = "GameObject/Venom/VenomSpawner";

        public const string VENOM_TRACKER = "GameObject/Venom/VenomTracker";

        public const string VENOM_REGENERATIONER = "GameObject/Venom/VenomRegenerationer";

		public const string VENOM_SPLASHER = "GameObject/Venom/VenomSplasher";

        public const string UI_ITEM_ICON = "GameObject/UI/ItemIcon";

        public const string PLAYER = "GameObject/Player/Player";

        /// <summary>
        /// Format string: the weapon number fills {0}, e.g. 2 gives GameObject/Player/Weapon_2.
        /// </summary>
        public const string WEAPON = "GameObject/Player/Weapon_{0}";

        public const string WEAPONATLAS = "GameAtlas/WeaponAtlas";

        public const string MAINATLAS = "GameAtlas/MainAtlas";

        /// <summary>
        /// The sound entries are bare clip names with no folder.
        /// </summary>
        public const string BGM_MIAN = "bgm_1";

        public const string SOUND_COIN = "coin";

        public const string SOUND_DIE = "die";

        public const string SOUND_LEVELGRADE = "levelGrade";

        public const string SOUND_WIN = "win";

        public const string SOUND_MAIN_HIT = "hit";

        public const string SOUND_WEAPON_1 = "fu1";

        public const string SOUND_WEAPON_2 = "fu2";

        public const string SOUND_WEAPON_3 = "fu3";

        public const string SOUND_WEAPON_4 = "fu4";

        public const string SOUND_WEAPON_5 = "fu7";

        public const string SOUND_VENOM_DIE_1 = "bd1";

        public const string SOUND_VENOM_DIE_2 = "bd2";

        public const string SOUND_VENOM_DIE_3 = "bd3";

        public const string SOUND_VENOM_DIE_4 = "bd4";

        public const string SOUND_VENOM_DIE_5 = "bd5";

		public const string SOUND_BOSS_TIPS = "boss";

        /// <summary>
        /// The effect prefabs all live under GameEffect.
        /// </summary>
        public const string BOMB_EFFECT_1 = "GameEffect/main_boom";

        public const string BOMB_EFFECT_2 = "GameEffect/main_boom_1";

        public const string BOMB_EFFECT_3 = "GameEffect/main_boom_2";

        public const string BOMB_EFFECT_4 = "GameEffect/main_boom_3";

        public const string UPGRADE = "GameEffect/upGradeEff";

        public const string SOMKE = "GameEffect/smoke";
        
        public const string HIT_EFFECT_0 = "GameEffect/hiteff_0";

        public const string HIT_EFFECT_1 = "GameEffect/weapon2_bomb";

        public const string HIT_EFFECT_2 = "GameEffect/hiteff_1";

        public const string HIT_EFFECT_3 = "GameEffect/hiteff_2";

        public const string HIT_EFFECT_4 = "GameEffect/hiteff_3";

        /// <summary>
        /// GameGlobalData.PlayerBulletResPath starts as this path.
        /// </summary>
        public const string BULLET_SMALL = "GameObject/Bullet/SmallBullet";

        public const string BULLET_SMALL_ENHANCED = "GameObject/Bullet/SmallBulletEnhanced";

        public const string BULLET_GREEN_BALL = "GameObject/Bullet/GreenBallBullet";

        public const string BULLET_FIRE_BULLET = "GameObject/Bullet/FireBullet";

        public const string BULLET_LASER = "GameObject/Bullet/LaserBullet";

        public const string BULLET_ROCKET = "GameObject/Bullet/RocketBullet";

        public const string BULLET_ROCKET_BOMB = "GameObject/Bullet/RocketBombBullet";

        public const string BULLET_THUNDER = "GameObject/Bullet/ThunderBullet";

        public const string BULLET_THUNDER_NET = "GameObject/Bullet/ThunderBombBullet";

        public const string UI_WEAPON_ITEM = "GameUI/UIWeaponItem";
    }
}
