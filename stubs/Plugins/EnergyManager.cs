// Stand-in for the energy-system library (Greentube.Energy.EnergyManager): a count of energy up to a maximum,
// one unit used per play, one unit refilled every interval, kept in PlayerPrefs with the time the next refill
// started counting, so refill goes on between runs. The clock is the wall clock at start-up plus the engine's
// real time since start-up, so the host's frames count as well as the time between runs. Once anything listens,
// a clock object counts the refill each frame, so listeners hear each unit come back.
using System;
using System.Globalization;
using UnityEngine;

public class EnergyManager
{
    // Full at 10, the count that GetMoreEnergyScript and MainMenu test for; they show the wait for the next unit in
    // minutes, of the 60 * 10 seconds of the refill interval.
    const int MaxEnergy = 10;
    const double RefillSeconds = 600;
    const string EnergyKey = "EnergyManager.Energy", RefillStartKey = "EnergyManager.RefillStart";

    static DateTime clockStart;
    static float clockStartReal = -1;

    static Action<float> energyUpdate;

    /// <summary>Raised with the new EnergyPercentage whenever the count changes, also when a unit comes back.</summary>
    public static event Action<float> onEnergyUpdate
    {
        add { Clock.Ensure(); energyUpdate += value; }
        remove { energyUpdate -= value; }
    }

    public static int EnergyValue { get { Refill(); return PlayerPrefs.GetInt(EnergyKey, MaxEnergy); } }
    public static float EnergyPercentage => EnergyValue / (float)MaxEnergy;
    /// <summary>Seconds until the next unit is refilled; 0 when full.</summary>
    public static float RemainingSeconds => EnergyValue >= MaxEnergy ? 0 : (float)(RefillSeconds - (Now - RefillStart).TotalSeconds);

    public static bool HasEnoughEnergyToPlay() => EnergyValue > 0;

    public static void UseEnergy()
    {
        int energy = EnergyValue;
        if (energy <= 0) return;
        if (energy == MaxEnergy) RefillStart = Now;
        Set(energy - 1);
    }

    public static void FillEnergy() => Set(MaxEnergy);

    static void Refill()
    {
        int energy = PlayerPrefs.GetInt(EnergyKey, MaxEnergy);
        if (energy >= MaxEnergy) return;
        DateTime now = Now, start = RefillStart;
        if (start > now || !PlayerPrefs.HasKey(RefillStartKey)) RefillStart = start = now;
        int units = (int)((now - start).TotalSeconds / RefillSeconds);
        if (units <= 0) return;
        RefillStart = start.AddSeconds(units * RefillSeconds);
        Set(Math.Min(MaxEnergy, energy + units));
    }

    static void Set(int energy)
    {
        PlayerPrefs.SetInt(EnergyKey, energy);
        energyUpdate?.Invoke(energy / (float)MaxEnergy);
    }

    class Clock : MonoBehaviour
    {
        static Clock instance;

        internal static void Ensure()
        {
            if (instance) return;
            instance = new GameObject("EnergyManager").AddComponent<Clock>();
            DontDestroyOnLoad(instance.gameObject);
        }

        void Update() => Refill();
    }

    static DateTime RefillStart
    {
        get => DateTime.TryParse(PlayerPrefs.GetString(RefillStartKey), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime t) ? t : Now;
        set => PlayerPrefs.SetString(RefillStartKey, value.ToString("o", CultureInfo.InvariantCulture));
    }

    static DateTime Now
    {
        get
        {
            if (clockStartReal < 0 || Time.realtimeSinceStartup < clockStartReal)
            {
                clockStart = DateTime.UtcNow;
                clockStartReal = Time.realtimeSinceStartup;
            }
            return clockStart.AddSeconds(Time.realtimeSinceStartup - clockStartReal);
        }
    }
}

namespace Greentube.Energy
{
    /// <summary>The library's own name for the same energy: both names reach the same statics.</summary>
    public class EnergyManager : global::EnergyManager { }
}
