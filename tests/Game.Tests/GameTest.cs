using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset frame loop, the game's statics as they were before any test ran, unpaid
/// billing, nobody signed in, and an empty save folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    static Dictionary<FieldInfo, object> initialStatics;
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Reset();
        initialStatics ??= typeof(CtrScore).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        foreach (var s in initialStatics) s.Key.SetValue(null, s.Value);
        UnityPurchasing.Reset();
        FB.Reset();
        Application.persistentDataPath = SaveFolder;
    }

    public void Dispose()
    {
        if (Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
    }

    /// <summary>The round's scene, opened as the game's scene and stepped once so every Start has run and the menu is up.</summary>
    protected static GameScene Round()
    {
        var s = GameScene.Open();
        Host.Frame();
        return s;
    }
}
