using System.Linq;

/// <summary>
/// Each gun's stats before (Min) and after (Max) its ten upgrade steps, by store gun index: 29 guns, 0 to 28
/// (NewStoreScript.GunIDForGunMoveCounter). Every gun spans the range that GunData allows (GunsUnlockData.cs:
/// damage 1 to 350, stability 1 to 75, clip size 1 to 8, zoom 1 to 15, rate of fire 1 to 2).
/// </summary>
public static class STATCONSTANTS
{
    public static readonly int[] GunMinDamage = Enumerable.Repeat(1, 29).ToArray();
    public static readonly int[] GunMaxDamage = Enumerable.Repeat(350, 29).ToArray();
    public static readonly int[] GunMinStability = Enumerable.Repeat(1, 29).ToArray();
    public static readonly int[] GunMaxStability = Enumerable.Repeat(75, 29).ToArray();
    public static readonly int[] GunMinCapacity = Enumerable.Repeat(1, 29).ToArray();
    public static readonly int[] GunMaxCapacity = Enumerable.Repeat(8, 29).ToArray();
    /// <summary>The capacity cap as PreferenceManager's float upgradeAirGunCapacity reads it; its int overload reads GunMaxCapacity.</summary>
    public static readonly int[] GunMaxEngine = GunMaxCapacity;
    public static readonly int[] GunMinZoom = Enumerable.Repeat(1, 29).ToArray();
    public static readonly int[] GunMaxZoom = Enumerable.Repeat(15, 29).ToArray();
    public static readonly float[] GunRateOfFire = Enumerable.Repeat(1f, 29).ToArray();
    /// <summary>1 cash, 2 gold, as GunData.currency; all are bought with cash.</summary>
    public static readonly int[] gunPurchasePriceType = Enumerable.Repeat(1, 29).ToArray();
}
