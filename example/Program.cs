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
        var scene = GameScene.Open();
        Host.Step(0.5f);
        Report("menu", scene);

        scene.Pilot.BtnPlay();
        Host.Step(0.5f);
        Report("Play pressed", scene);

        // Seventy seconds of flight with the fire button held: the weapon stops when the energy runs out and fires again
        // once it has refilled.
        var shots = new System.Collections.Generic.HashSet<MoveLaser>();
        Input.SetMouseButton(0, true);
        for (int t = 10; t <= 70; t += 10)
        {
            for (int frame = 0; frame < 600; frame++)
            {
                Host.Frame();
                shots.UnionWith(UnityEngine.Object.FindObjectsOfType<MoveLaser>());
            }
            Report(t + " s", scene);
        }
        Console.WriteLine($"shots fired: {shots.Count}");
        WinTable(scene);

        // The win table's continue button, then on into the next part of the map and its boss.
        scene.Tiles.click_tieptuc();
        for (int t = 4; t <= 32; t += 4)
        {
            Host.Step(4f);
            Report("continued, " + t + " s", scene);
        }
        WinTable(scene);

        foreach (var e in Host.Errors) Console.WriteLine("error: " + e);
        Console.WriteLine(Host.Errors.Count == 0 ? "no errors logged" : Host.Errors.Count + " errors logged");
    }

    static void WinTable(GameScene s) =>
        Console.WriteLine($"win table {(s.Score.WinMapHere.activeSelf ? "shown" : "hidden")}, banked gold {s.Score.goldIn}, " +
            $"banked score {s.Score.scoreIn}, bosses beaten up to {s.Score.BosWin.indexWin}, ads shown {s.Manager.GetComponent<GoogleAds>().adsShown.Count}");

    static void Report(string when, GameScene s)
    {
        var c = s.Score;
        Console.WriteLine($"{when}: state {CtrScore.startGame}, score {c.score}, gold {c.gold}, lives {c.HpPlay}, " +
            $"level {c.capDoX} x {c.X_lv}, energy {c.energy:F0}, map {s.Tiles.lastRefabsIdenx}, lapdiem {s.Tiles.lapdiem}, " +
            $"player z {s.Player.transform.position.z:F0}, enemies {GameObject.FindGameObjectsWithTag("Dich").Length}, " +
            $"shots in flight {UnityEngine.Object.FindObjectsOfType<MoveLaser>().Length}, kills {c.EnemyDie2}, ODich {(s.ODich.activeSelf ? "on" : "off")}" +
            (s.BoxBos.transform.childCount > 0 && s.BoxBos.transform.GetChild(0).GetComponent<ememy>() is ememy boss
                ? $", boss {boss.name} HP {boss.HpEmemy:F0} at {boss.transform.position.z - s.Player.transform.position.z:F0} ahead" : ""));
    }
}
