// Test helper: the example's scene as a new run of the program, with its own PlayerPrefs file and
// the console captured.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.GetTempFileName();

    /// <summary>Starts the game on these saved lines (key=value); none is a first start.</summary>
    public Play(params string[] saved)
    {
        File.WriteAllLines(prefs, saved);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(output);
        Start();
    }

    /// <summary>Saved lines of a player who reached a level with the first levels' stars.</summary>
    public static string[] Player(int level, int stars) => new[] { "FirstStart=100", "LastSceneNumber=" + level }
        .Concat(Enumerable.Range(1, 30).Select(i => "SceneTotalScor_" + i + "=" + (i <= Math.Max(stars, level + 1) ? 100 : -1)))
        .Concat(Enumerable.Range(1, 30).Select(i => "SceneStar_" + i + "=" + (i <= stars ? 1 : 0))).ToArray();

    // The static fields as at launch, read before the game runs.
    static readonly (FieldInfo field, object value)[] launch = typeof(SceneScript).Assembly.GetTypes()
        .Concat(typeof(Host).Assembly.GetTypes()).Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>A new start of the program: static fields as at launch, scene 0 built, its first frame run.</summary>
    public void Start()
    {
        foreach (var (field, value) in launch)
            field.SetValue(null, value is Array array ? array.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType()) : value);
        Program.Boot();
    }

    public string Log => output.ToString();

    /// <summary>Runs the example's commands and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Run(command);
        return output.ToString().Substring(from);
    }

    public static GameObject Find(string name) => Host.Find(name);

    public int Saved(string key) =>
        File.ReadAllLines(prefs).Select(l => l.Split('=')).Where(p => p[0] == key).Select(p => int.Parse(p[1])).Single();

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
