// The tests' base: each test starts a fresh player (no objects, the clock at zero, every static of the game's
// code at its initial value) with empty PlayerPrefs in a temporary file, and drives it the way the host does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    protected readonly GameHost Host;
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsFile);
        ResetStatics();
        Console.SetOut(Output);
        Host = new GameHost(Output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    /// <summary>Every static field of the game's code back to its initial value, as in a new process: the values are
    /// taken once, before any test runs the game, and put back before each test (arrays and collections as copies;
    /// a read-only field's array or collection refilled in place).</summary>
    static readonly List<(FieldInfo field, object value)> initial = Initial();

    static List<(FieldInfo, object)> Initial()
    {
        Assembly game = Assembly.Load("Game");
        var types = new HashSet<Type>();
        foreach (Type t in game.GetTypes().Where(t => !t.ContainsGenericParameters))
            for (Type b = t; b != null && b.Assembly == game; b = b.BaseType) types.Add(b);
        return types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral).Select(f => (f, Copy(f.GetValue(null)))).ToList();
    }

    static object Copy(object value) => value is Array a ? a.Clone()
        : value is System.Collections.IList l && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), l)
        : value is System.Collections.IDictionary d ? CopyInto(d, (System.Collections.IDictionary)Activator.CreateInstance(value.GetType()))
        : value;

    static object CopyInto(System.Collections.IDictionary from, System.Collections.IDictionary to)
    {
        to.Clear();
        foreach (System.Collections.DictionaryEntry e in from) to.Add(e.Key, e.Value);
        return to;
    }

    static void ResetStatics()
    {
        foreach (var (field, value) in initial)
        {
            if (!field.IsInitOnly) field.SetValue(null, Copy(value));
            else if (value is Array a) Array.Copy(a, (Array)field.GetValue(null), a.Length);
            else if (value is System.Collections.IDictionary d) CopyInto(d, (System.Collections.IDictionary)field.GetValue(null));
            else if (value is System.Collections.IList l && field.GetValue(null) is System.Collections.IList now)
            {
                now.Clear();
                foreach (object item in l) now.Add(item);
            }
        }
    }

    /// <summary>The level played as a player reaches it, with the progress that opens it saved: from the menu, levels 1
    /// to 5 by Play, later ones by their window on the level screen; then, unless not asked, its begin screen passed.</summary>
    protected void Play(int level, bool begin = true)
    {
        PlayerPrefs.SetInt("endTutorial", Math.Min(level - 1, 5));
        if (level > 5)
        {
            PlayerPrefs.SetInt("EscapeLevel", level);
            PlayerPrefs.SetInt("Latest_Level", level - 1);
        }
        Host.Load("Menu");
        Host.Wait(1);
        Host.Click("MainMenuManager", "OnPlayNew");
        if (level > 5)
        {
            Host.Wait(1);
            Host.Click($"LevelButtonPrefab(Clone)[{(level - 1) % 10}]", "OnLevelWindowClicked");
        }
        for (int frame = 0; frame < 300 && EngineLoop.CurrentScene != "IslandSurvivalEscape"; frame++) Host.Wait(GameHost.Step);
        Host.Wait(1);
        if (!begin) return;
        Host.Click("beginScreen", "onMissionContinuePressed");
        Host.Wait(0.5f);
    }

    protected string Log => Output.ToString();
    protected static GameObject Find(string name) => GameHost.Find(name);
    protected static T Get<T>(string name) => GameHost.Find(name).GetComponent<T>();
    /// <summary>Whether a sliding panel stands at its shown place.</summary>
    protected static bool Shown(string panel) => Find(panel).transform.localPosition == Get<AnimateTweenUsingPositionArray>(panel).Positions[0];
}
