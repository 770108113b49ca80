namespace jalvoLia
{
    /// <summary>
    /// Rows of the config tables under Resources/GameJson, filled by LitJson from fields of the
    /// same names. Costs are unit strings such as "1.5K".
    /// </summary>
    public class FireSpeedStruct
    {
        public string Cost;
        //射速
        public float Count;
    }

    public class FirePowerStruct
    {
        public string Cost;
        public string Power;
    }

    public class CoinLevelStruct
    {
        public int CoinCount;
        public string CoinCountCost;
        //离线收益，使用时除以10
        public int OffLine;
        public string OffLineCost;
    }

    public class WeaponStruct
    {
        public string ID;
        public string ImageName;
        public string[] TitleName;
        public int[] LevelMax;
        public int UnLockLevel;
    }

    /// <summary>
    /// One row a weapon level; the suffix is the weapon: _1 GreenBall, _2 FireBall, _3 Laser,
    /// _4 Rocket, _5 Thunder.
    /// </summary>
    public class WeaponLevelStruct
    {
        public float FireScale_1;
        public string FireScaleCost_1;
        public float FirePower_1;
        public string FirePowerCost_1;
        public float FireDistance_2;
        public string FireDistanceCost_2;
        public float FirePower_2;
        public string FirePowerCost_2;
        public float FireWide_3;
        public string FireWideCost_3;
        public float FirePower_3;
        public string FirePowerCost_3;
        public float FireScale_4;
        public string FireScaleCost_4;
        public float FirePower_4;
        public string FirePowerCost_4;
        public float FireNetScale_5;
        public string FireScaleCost_5;
        public float FirePower_5;
        public string FirePowerCost_5;
    }

    public class BarrierConfigStruct { }

    public class BarrierCombineStruct { }

    public class LevelStruct { }

    public class CoinStruct { }

    public class VenomStruct { }

    public class CommonStruct { }

    public class TestWeaponStruct { }
}
