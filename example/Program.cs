// The start: one round of the game on the engine stand-in's frame loop. It builds the round's scene, presses
// Play as the menu's Play button does, flies and fires, and prints what the game did.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-example-" + Guid.NewGuid().ToString("N"));
        var scene = GameScene.Build();
        Host.Step(0.5f);
        Report("menu", scene);

        scene.Pilot.BtnPlay();
        Host.Step(0.5f);
        Report("Play pressed", scene);

        // Hold the fire button for three seconds, then release it and fly on.
        var shots = new System.Collections.Generic.HashSet<MoveLaser>();
        Input.SetMouseButton(0, true);
        for (int i = 0; i < 180; i++)
        {
            Host.Frame();
            shots.UnionWith(UnityEngine.Object.FindObjectsOfType<MoveLaser>());
        }
        Report("firing", scene);
        Console.WriteLine($"shots fired: {shots.Count}");
        Input.SetMouseButton(0, false);
        Host.Step(10f);
        Report("10 s later", scene);

        foreach (var e in Host.Errors) Console.WriteLine("error: " + e);
        Console.WriteLine(Host.Errors.Count == 0 ? "no errors logged" : Host.Errors.Count + " errors logged");
    }

    static void Report(string when, GameScene s)
    {
        var c = s.Score;
        Console.WriteLine($"{when}: state {CtrScore.startGame}, score {c.score}, gold {c.gold}, lives {c.HpPlay}, " +
            $"level {c.capDoX} x {c.X_lv}, energy {c.energy:F0}, map {s.Tiles.lastRefabsIdenx}, lapdiem {s.Tiles.lapdiem}, " +
            $"player z {s.Player.transform.position.z:F0}, enemies {GameObject.FindGameObjectsWithTag("Dich").Length}, " +
            $"kills {c.EnemyDie2}, ODich {(s.ODich.activeSelf ? "on" : "off")}");
    }
}
