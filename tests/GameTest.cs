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
        for (int i = 0; i < fields.Length; i++)
            fields[i].SetValue(null, Fresh(initial[i]));
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Frames(int count) => Host.Run("frames " + count);

    protected int Count(string line) => Regex.Matches(log.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
}
