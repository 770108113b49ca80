namespace jalvoLia
{
    public enum Property
    {
        FireSpeed = 0,
        FirePower = 1,
        Gold,
        OffLine
    }

    /// <summary>
    /// The side weapons; each value is the weapon's ID in the Weapon table.
    /// </summary>
    public enum WeaponType
    {
        GreenBall,
        FireBall,
        Laser,
        Rocket,
        Thunder
    }

    /// <summary>
    /// The trial ("max weapon") offer: None, Free to take, HasBeenFree once taken, AdUse when a
    /// video unlocks it, HasBeenAdUse once watched.
    /// </summary>
    public enum MaxWeaponState
    {
        None = 0,
        Free,
        HasBeenFree,
        AdUse,
        HasBeenAdUse
    }

    public enum LevelType
    {
        Common
    }

    public enum GameState
    {
        Main
    }

    public enum BulletType
    {
        SmallBullet
    }
}
