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

    /// <summary>Every static field of the game's code back to its initial value, as in a new process.</summary>
    static void ResetStatics()
    {
        Assembly game = Assembly.Load("Game");
        var types = new HashSet<Type>();
        foreach (Type t in game.GetTypes().Where(t => !t.ContainsGenericParameters))
            for (Type b = t; b != null && b.Assembly == game; b = b.BaseType) types.Add(b);
        foreach (Type t in types)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            t.TypeInitializer?.Invoke(null, null);
        }
    }

    protected string Log => Output.ToString();
    protected static GameObject Find(string name) => GameHost.Find(name);
    protected static T Get<T>(string name) => GameHost.Find(name).GetComponent<T>();
}
