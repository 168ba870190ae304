using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's statics are global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a reset engine, with the game's static fields as at launch.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        // The engine is reset before the statics are restored, so nothing created by the last test
        // survives into this one.
        EngineHost.Reset();
        // Dates and numbers are formatted with a fixed culture, so strings such as the saved
        // LastTime always read the same way.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        // Every writable static goes back to its launch value. Consts and readonly fields are left
        // out because they cannot be set.
        foreach (var field in launch) field.Key.SetValue(null, field.Value);
    }

    // The game's static fields as they are before any test runs.
    static readonly Dictionary<FieldInfo, object> launch = typeof(GameControl).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.IsGenericTypeDefinition)
        .ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>An object in the scene with one script on it.</summary>
    protected static T Make<T>(string name = "Object") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Like an NGUI click, this calls OnClick on every script of the object.
    /// </summary>
    protected static void Click(Component c) { c.SendMessage("OnClick"); }
}
