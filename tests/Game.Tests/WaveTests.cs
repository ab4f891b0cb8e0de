/*
 * Tests enemy spawning and enemy behaviour in a scene built by the shared harness. One test checks
 * that spawners clone nothing until play is pressed and then clone their prefabs on their own
 * timers. Another checks that spawn rates and a second prefab follow score, level and a speed
 * field. A theory builds one object per enemy script, sets that script's fields, activates it,
 * steps the simulation and checks for movement or the script's effect. Fields are always set
 * between Enemy and Go, so they are in place before the object activates.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
    /// <summary>
    /// Matches exact names, so spawned copies are found by Unity's "(Clone)" suffix;
    /// FindObjectsOfType skips inactive objects by default.
    /// </summary>
    static int Count(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    /// <summary>An enemy or its shot as a spawner clones it: body, trigger and scripts, inactive until its fields are set.</summary>
    public static GameObject Enemy(string name, Vector3 at, params Type[] scripts)
    {
        var g = GameScene.Make(name, null, new[] { typeof(Rigidbody), typeof(BoxCollider) }.Concat(scripts).ToArray());
        g.tag = "Dich";
        // Without gravity the object keeps its placed height, so only the scripts move it.
        g.GetComponent<Rigidbody>().useGravity = false;
        // A trigger collider reports overlaps through trigger callbacks instead of pushing bodies
        // apart.
        g.GetComponent<BoxCollider>().isTrigger = true;
        // Shots are built without ememy, so only real enemies get this hit-point value.
        if (g.GetComponent<ememy>()) g.GetComponent<ememy>().HpEmemy = 10;
        g.transform.position = at;
        return g;
    }

    public static GameObject Go(GameObject g)
    {
        // Wiring happens while the object is still inactive, so its scripts' Awake and OnEnable
        // see the wired fields when SetActive runs them.
        GameScene.WireAll(g).SetActive(true);
        return g;
    }

    [Fact]
    public void PlayStartsTheWavesOnTheirTimers()
    {
        var s = Round();
        var city = GameScene.Make("City", s.ODich.transform, typeof(InCityEmemy)).GetComponent<InCityEmemy>();
        city.XuatEmemy = Host.Prefab("Drone");
        city.enemyTranf = s.CenterO.transform;
        city.enmyRate = 1;
        var f55 = GameScene.Make("F55", s.ODich.transform, typeof(XoDichF55)).GetComponent<XoDichF55>();
        f55.XuatEmemy = Host.Prefab("Fighter");
        f55.top = f55.Bottop = s.CenterO.transform;
        f55.enmyRate = 2;
        Go(city.gameObject); Go(f55.gameObject);
        Host.Step(3);
        // Three seconds before BtnPlay yield no clones, which shows the spawners wait for play.
        Assert.Equal(0, Count("Enemy(Clone)") + Count("Drone(Clone)"));

        s.Pilot.BtnPlay();
        Host.Step(5.5f);
        // Each spawner runs on its own rate: after 5.5 s the Drone spawner at rate 1 has made 6
        // clones and the Fighter spawner at rate 2 has made 4.
        Assert.Equal(4, Count("Enemy(Clone)"));
        Assert.Equal(6, Count("Drone(Clone)"));
        Assert.Equal(4, Count("Fighter(Clone)"));
        var enemy = GameObject.Find("Enemy(Clone)").transform;
        Assert.NotEqual(s.CenterO.transform.position, enemy.position);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WavesFollowLapdiemTheLevelAndTheBoost()
    {
        // Built without Round; choseMap is set and a frame runs so the map's spawner exists under
        // ODich, and the true argument finds it even while inactive.
        var s = GameScene.Build();
        s.Tiles.choseMap = 1;
        Host.Frame();
        var spawner = s.ODich.GetComponentInChildren<XoDich>(true);
        spawner.XuatEmemy2 = Host.Prefab("Second");
        var f55 = Go(GameScene.Make("F55", null, typeof(XoDichF55))).GetComponent<XoDichF55>();
        f55.enmyRate = 2;
        s.Pilot.BtnPlay();
        Host.Step(1);
        Assert.Equal(1, spawner.lamdiem2);
        Assert.Equal(0, Count("Second(Clone)"));

        // lamdiem2 is raised to 9 and one point is added; the asserts then require lapdiem to be
        // 11 and exactly one Second clone.
        spawner.lamdiem2 = 9;
        s.Score.AddPoints(1);
        Host.Step(2);
        Assert.Equal(11, s.Tiles.lapdiem);
        Assert.Equal(1, Count("Second(Clone)"));

        s.Score.X_lv = 2;
        Host.Frame();
        // With level 2 the rate is 1.6 and with level 1 it is 2.2, compared to three decimals, so
        // the rate is recomputed from X_lv every frame.
        Assert.Equal(1.6f, spawner.enmyRate, 3);
        s.Score.X_lv = 1;
        Host.Frame();
        Assert.Equal(2.2f, spawner.enmyRate, 3);

        s.Flight.itemSpeed = 2;
        Host.Frame();
        // itemSpeed 2 turns a base rate of 2 into 1, and going back to 1 restores 2, so the rate
        // is rebuilt from its base rather than divided again each frame.
        Assert.Equal(1f, f55.enmyRate);
        s.Flight.itemSpeed = 1;
        Host.Frame();
        Assert.Equal(2f, f55.enmyRate);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(typeof(Ai_XepHinh))]
    [InlineData(typeof(Ai_XoanOc))]
    [InlineData(typeof(Ai_FollowXY))]
    [InlineData(typeof(Ai_followZ))]
    [InlineData(typeof(Ai_boxthesea))]
    [InlineData(typeof(CapNhatSpeed))]
    [InlineData(typeof(TamO))]
    [InlineData(typeof(suppCuon))]
    [InlineData(typeof(Ai_Gate09_xy))]
    [InlineData(typeof(DayRaXa))]
    [InlineData(typeof(movithang))]
    [InlineData(typeof(movi_Halo))]
    [InlineData(typeof(gunEmemy))]
    [InlineData(typeof(WeaponGun))]
    [InlineData(typeof(moveLaseEme))]
    [InlineData(typeof(MoveLaser_ememy))]
    [InlineData(typeof(LineGunEnemy))]
    [InlineData(typeof(thaCum))]
    [InlineData(typeof(VeTinhDich))]
    public void EachEnemyScriptMovesOrShootsFromItsStart(Type script)
    {
        var s = Round();
        s.Pilot.BtnPlay();
        Host.Frame();
        Vector3 player = s.Player.transform.position;
        // These three scripts are shots, so they are built without the ememy component.
        bool shot = script == typeof(moveLaseEme) || script == typeof(MoveLaser_ememy) || script == typeof(LineGunEnemy);
        var g = Enemy(script.Name, new Vector3(6, 16, 80), shot ? new[] { script } : new[] { typeof(ememy), script });
        Vector3 from = g.transform.position;
        // Default success is any change in x or z; a destroyed object compares false, so this
        // check fails once g is gone.
        Func<bool> did = () => g && (g.transform.position.z != from.z || g.transform.position.x != from.x);
        // One shared Bolt prefab serves both gun cases.
        var bolt = Host.Prefab("Bolt", typeof(SphereCollider), typeof(Rigidbody), typeof(moveLaseEme));
        bolt.GetComponent<Rigidbody>().useGravity = false;
        bolt.GetComponent<moveLaseEme>().speed = 40;
        bolt.GetComponent<moveLaseEme>().timeDead = 5;
        bolt.GetComponent<moveLaseEme>().paraTrungDan = Host.Prefab("Spark");
        // Pattern match on the script under test; each case sets the fields that script needs and
        // may replace the success check.
        switch (g.GetComponent(script))
        {
            case Ai_XepHinh a:
                var look = g.AddComponent<bosCtrSup>();
                look.objRendMateri = g;
                g.AddComponent<MeshRenderer>();
                a.tocDoFollowZ = 2; a.speed_xy = 1; a.bienDo_xy = 3;
                break;
            case Ai_XoanOc a: a.tocDoFollowZ = 2; a.ememyPos = new Vector3(0, 0, 30); break;
            case Ai_FollowXY a: a.tocDoFollow = 2; break;
            case Ai_followZ a: a.tocDoFollowZ = 2; a.setXz = a.setYz = true; a.ememyPos = new Vector3(0, 6, 40); break;
            case Ai_boxthesea a: a.tocDoFollowZ = 2; a.ememyPos = new Vector3(0, 5, 40); break;
            case CapNhatSpeed a: a.speedFolow = 2; a.ememyPos = new Vector3(0, 5, 40); break;
            case TamO a: a.Active_X = a.Active_Z = true; a.SpeedActive = 2; break;
            // Starting at x = 6, success requires the object to move past zero.
            case suppCuon a: a.FollowZ = 2; a.ememyPos.x = 15; did = () => g.transform.position.x < 0; break;
            case Ai_Gate09_xy a: a.tocDoFollowZ = 2; break;
            case DayRaXa a:
                g.AddComponent<Ai_followZ>();
                // A rock collider sits on the spawn point; success is Ai_followZ's ememyPos.z
                // becoming 12.
                Go(GameScene.Make("Rock", null, typeof(BoxCollider))).transform.position = from;
                did = () => g.GetComponent<Ai_followZ>().ememyPos.z == 12;
                break;
            case movithang a: a.movieSpeed = 10; break;
            case movi_Halo a: a.movi_thang = 10; break;
            // At fireRate 0.4 over the 2.5 s step, up to 6 bolts fit (2.5 / 0.4 = 6.25), so at
            // least 6 are required.
            case gunEmemy a: a.pfBoltLaser = bolt; a.BoltLaser = g.transform; a.fireRate = 0.4f; did = () => Count("Bolt(Clone)") >= 6; break;
            case WeaponGun a: a.pfBoltLaser = bolt; a.BoltLaser = g.transform; a.fireRate = 0.4f; did = () => Count("Bolt(Clone)") >= 6; break;
            case moveLaseEme a:
                a.speed = 40; a.timeDead = 2; a.paraTrungDan = Host.Prefab("Spark");
                // Placed 8 units along z from the player and turned 180 degrees; success needs the
                // shot destroyed and exactly one Spark clone.
                g.transform.position = player + new Vector3(0, 0, 8);
                g.transform.rotation = Quaternion.Euler(0, 180, 0);
                did = () => !g && Count("Spark(Clone)") == 1;
                break;
            case MoveLaser_ememy a:
                g.AddComponent<AudioSource>().clip = new AudioClip();
                // Speed 0 keeps the shot on the spot where the Box_hp object is placed.
                a.speed = 0; a.timeDead = 5;
                g.transform.position = player + new Vector3(0, 0, 3);
                var box = Go(GameScene.Make("Box_hp(Clone)", null, typeof(BoxCollider)));
                box.transform.position = g.transform.position;
                s.Score.HpPlay = 2;
                // HpPlay must go from 2 to 3, with both objects destroyed.
                did = () => !g && !box && s.Score.HpPlay == 3;
                break;
            case LineGunEnemy a:
                // The line gun needs at least 6 Burn clones (0.4 rate over 2.5 s) and a line end
                // closer in z than its start at 20 units out.
                g.GetComponent<BoxCollider>().enabled = false;
                g.AddComponent<LineRenderer>();
                a.khoangCach = 50; a.PrefabDanLine = Host.Prefab("Burn"); a.RateDanLine = 0.4f;
                g.transform.position = player + new Vector3(0, 0, 20);
                g.transform.rotation = Quaternion.Euler(0, 180, 0);
                did = () => Count("Burn(Clone)") >= 6 && g.GetComponent<LineRenderer>().GetPosition(1).z < 20;
                break;
            case thaCum a: a.CumEme = Host.Prefab("Cluster"); a.PosCumEme = g.transform; did = () => Count("Cluster(Clone)") == 1; break;
            case VeTinhDich a:
                g.AddComponent<Ai_followZ>();
                g.AddComponent<manaTruLaser>();
                a.hpVeTinh = 2;
                // A Rocket-tagged collider at the spawn point; success needs the object destroyed
                // and gold equal to 5.
                var rocket = Go(GameScene.Make("Rocket", null, typeof(BoxCollider)));
                rocket.tag = "Rocket";
                rocket.transform.position = from;
                did = () => !g && s.Score.gold == 5;
                break;
        }
        // Activated only after its case has set every field.
        Go(g);
        Host.Step(2.5f);
        Assert.True(did(), script.Name + " did nothing");
        Assert.Empty(Host.Errors);
    }
}
