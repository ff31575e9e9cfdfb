using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state and the game's are static: each test starts them anew, as a new start of the
/// program would, and reads what the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    static readonly FieldInfo[] fields = new[] { typeof(Engine), typeof(gameConfigs), typeof(Host) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
    static readonly object[] initial = fields.Select(f => Fresh(f.GetValue(null))).ToArray();

    // A new copy of a static's first value: the game's and the engine's objects new, collections copied.
    static object Fresh(object value) => value switch
    {
        null or string or ValueType or Delegate => value,
        Array array => array.Clone(),
        ICollection => Activator.CreateInstance(value.GetType(), value),
        _ when fields.Any(f => f.DeclaringType.Assembly == value.GetType().Assembly) => Activator.CreateInstance(value.GetType(), true),
        _ => value
    };

    protected GameTest()
    {
        Reset();
        Console.SetOut(log);
    }

    static void Reset()
    {
        for (int i = 0; i < fields.Length; i++)
            fields[i].SetValue(null, Fresh(initial[i]));
    }

    /// <summary>
    /// A new start of the program that keeps the saved prefs, as the example does with its prefs file.
    /// </summary>
    protected static void Restart()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        PlayerPrefs.Load(file);
        PlayerPrefs.Save();
        Reset();
        PlayerPrefs.Load(file);
        File.Delete(file);
    }

    /// <summary>
    /// Starts the game as the example does and runs the frames that the config load takes.
    /// </summary>
    protected static void StartGame(params string[] urls)
    {
        Host.Start(urls);
        Frames(3);
    }

    /// <summary>
    /// The file:// address of a copy of the shipped config with the given text replaced.
    /// </summary>
    protected static string Config(params (string from, string to)[] changes)
    {
        var xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "allcommon.xml"));
        foreach (var (from, to) in changes)
            xml = xml.Replace(from, to);
        var file = Path.GetTempFileName();
        File.WriteAllText(file, xml);
        return new Uri(file).AbsoluteUri;
    }

    /// <summary>
    /// The file:// address, ending in a slash, of a new folder that holds the named files.
    /// </summary>
    protected static string Folder(params string[] files)
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        foreach (var file in files)
            File.WriteAllText(Path.Combine(folder, file), "picture");
        return new Uri(folder + "/").AbsoluteUri;
    }

    protected const string MissingFile = "file:///nonexistent/config.xml";

    public void Dispose() => Console.SetOut(console);

    protected static void Frames(int count) => Host.Run("frames " + count);

    protected int Count(string line) => Regex.Matches(log.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
}
