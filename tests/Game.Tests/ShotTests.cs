/*
 * Fires each kind of player shot, plus the homing pieces, at targets the cases place themselves,
 * and checks damage, score and steering. Playing starts a round, disables the spawner ODich and
 * destroys existing enemies. Target instantiates a stationary enemy with 10 hp at an offset from
 * the player. Shot builds a gravity-free prefab wired through GameScene.WireAll. The cases then
 * advance time with Host.Step and read hp, positions and the fields the seekers update.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShotTests : GameTest
{
    /// <summary>A round in play with the spawner stopped, so only the test's targets fly.</summary>
    static GameScene Playing()
    {
        var s = Round();
        s.Pilot.BtnPlay();
        Host.Frame();
        s.ODich.SetActive(false);
        foreach (var e in Object.FindObjectsOfType<ememy>()) Object.Destroy(e.gameObject);
        // The extra frame lets the queued Destroy calls take effect before any targets are added.
        Host.Frame();
        return s;
    }

    static ememy Target(GameScene s, string tag, Vector3 offset)
    {
        var e = ((GameObject)Object.Instantiate(s.EnemyPrefab, s.Player.transform.position + offset, Quaternion.identity)).GetComponent<ememy>();
        e.tag = tag;
        // Ten hp and zero speed give a fixed target whose damage is easy to check.
        e.HpEmemy = 10;
        e.SpeelEmemy = 0;
        return e;
    }

    static GameObject Shot(string name, params System.Type[] types)
    {
        // A Rigidbody is added first, ahead of the given collider and script types.
        var g = Host.Prefab(name, types.Prepend(typeof(Rigidbody)).ToArray());
        g.GetComponent<Rigidbody>().useGravity = false;
        var c = g.GetComponent<Collider>();
        // The collider is made a trigger only when one of the given types adds one.
        if (c) c.isTrigger = true;
        return GameScene.WireAll(g);
    }

    [Theory]
    [InlineData("halo", "Dich", 0)]
    [InlineData("bomb", "BossDich", 0)]
    [InlineData("beam", "Dich", 0)]
    [InlineData("rocket", "Dich", 8)]
    [InlineData("rocket", "BossDich", -8)]
    public void APlayerShotFliesAndHitsAnEnemy(string kind, string tag, float side)
    {
        var s = Playing();
        var target = Target(s, tag, new Vector3(side, 0, 40));
        // The gun is parented to the player, so shots start from the player's position and facing.
        var gun = GameScene.Make("Gun", s.Player.transform);
        GameObject shot = null;
        switch (kind)
        {
            case "halo":
                shot = Shot("Halo", typeof(SphereCollider), typeof(DanHaloScale));
                var halo = shot.GetComponent<DanHaloScale>();
                halo.speedPlama = 40; halo.LucNo = 2; halo.timeLife = 3; halo.DuongKinhNO = 3; halo.scaleSpeed = Vector3.one * 0.02f;
                break;
            case "bomb":
                shot = Shot("Bomb", typeof(SphereCollider), typeof(MoveDanNo));
                var bomb = shot.GetComponent<MoveDanNo>();
                bomb.speedBay = 40; bomb.uyLucNo = 2; bomb.timeLife = 3;
                break;
            case "beam":
                // The beam and the rocket launcher fire on their own once the gun is active; halo
                // and bomb are each instantiated once by hand below.
                gun.AddComponent<LineRenderer>();
                var beam = GameScene.Wire(gun.AddComponent<LineRenderGun>());
                beam.khoangCach = 100; beam.RateParaFire = 0.2f;
                break;
            case "rocket":
                shot = Shot("Rocket", typeof(CapsuleCollider), typeof(Rocket));
                var rocket = shot.GetComponent<Rocket>();
                rocket.Speed = 8; rocket.timeDead = 3; rocket.RateLook = 6; rocket.MpRock = 2;
                var smoke = GameScene.Make("Smoke", shot.transform, typeof(ParticleSystem), typeof(KhoiLua_Rocket));
                smoke.SetActive(true);
                var launcher = GameScene.Wire(gun.AddComponent<Gun_Rocket>());
                launcher.danRocket0 = shot; launcher.PosRocketGun = gun.transform; launcher.RatePhase = 5;
                break;
        }
        gun.SetActive(true);
        if (kind == "halo" || kind == "bomb") Object.Instantiate(shot, gun.transform.position, gun.transform.rotation);

        // Two seconds are enough for every kind to reach a target 40 ahead; a hit must lower its
        // hp and add score.
        Host.Step(2);

        Assert.True(target.HpEmemy < 10);
        Assert.True(s.Score.score > 0);
        Assert.Empty(Host.Errors);
    }

    /// <summary>Two bosses ahead, one of them 10 to 100 ahead and 15 or more: the rocket turns to that one.</summary>
    [Theory]
    [InlineData(8, 50, -8, 5)]
    [InlineData(-8, 200, 8, 50)]
    public void ARocketHomesOnTheBossInRangeBesideAnother(float firstX, float firstAhead, float secondX, float secondAhead)
    {
        var s = Playing();
        // In the first row, the boss at x 8 is 50 ahead and the other only 5, below range. In the
        // second row, the first boss is 200 ahead, past range, so the boss at x 8 and 50 ahead is
        // the pick. Either way the rocket must swing to positive x.
        Target(s, "BossDich", new Vector3(firstX, 0, firstAhead));
        Target(s, "BossDich", new Vector3(secondX, 0, secondAhead));
        var shot = Shot("Rocket", typeof(CapsuleCollider), typeof(Rocket));
        var rocket = shot.GetComponent<Rocket>();
        rocket.Speed = 8; rocket.timeDead = 3; rocket.RateLook = 6;
        // The rocket is spawned straight ahead of the player with no launcher, so any sideways
        // motion comes from its homing.
        var flying = Object.Instantiate(shot, s.Player.transform.position, Quaternion.identity);

        Host.Step(0.5f);
        Assert.True(flying.transform.position.x > 1);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SeekersTurnToTheBossAndTheGateLaserDropsABomb()
    {
        var s = Playing();
        // A BayVongCau pointed at itself, with no boss present, removes itself within one frame.
        var lone = GameScene.Make("Lone", null, typeof(BayVongCau));
        lone.GetComponent<BayVongCau>().DinhHuong = lone;
        lone.SetActive(true);
        Host.Frame();
        Assert.True(lone == null);

        var boss = Target(s, "BossDich", new Vector3(10, 0, 60));
        Vector3 at = s.Player.transform.position;
        var seeker = GameScene.Make("Seeker", null, typeof(HuongObject));
        seeker.GetComponent<HuongObject>().RateLook = 5;
        var flyer = GameScene.Make("Flyer", null, typeof(BayVongCau)).GetComponent<BayVongCau>();
        flyer.DinhHuong = seeker;
        flyer.speedBaytoiZ = 10;
        // The effect must be gone after its deadTime of 1 second.
        var effect = GameScene.Make("Effect", null, typeof(FTEM_DeadTime));
        effect.GetComponent<FTEM_DeadTime>().deadTime = 1;
        effect.GetComponent<FTEM_DeadTime>().movieSpeed = 10;
        var gate = GameScene.Make("Gate", null, typeof(BoxCollider));
        gate.tag = "cuaHam";
        gate.GetComponent<BoxCollider>().size = new Vector3(40, 40, 2);
        var ground = GameScene.Make("Ground", null, typeof(BoxCollider));
        ground.tag = "NenDat";
        ground.GetComponent<BoxCollider>().size = new Vector3(100, 2, 400);
        foreach (var g in new[] { seeker, flyer.gameObject, effect, gate, ground })
        {
            g.transform.position = at;
            g.GetComponent<Collider>()?.isTrigger = true;
            g.SetActive(true);
        }
        // The gate sits 20 ahead of the player, and the ground lies under the player's z.
        gate.transform.position = at + new Vector3(0, 0, 20);
        ground.transform.position = new Vector3(0, 0, at.z);
        var laser = Shot("GateLaser", typeof(SphereCollider), typeof(LaserGoiBom));
        laser.GetComponent<LaserGoiBom>().speed = 200;
        // The gate laser carries the bomb prefab it drops; kc is set on the bomb.
        var bomb = laser.GetComponent<LaserGoiBom>().prefaBom = Shot("HamBomb", typeof(SphereCollider), typeof(BomHamD));
        bomb.GetComponent<BomHamD>().kc = 30;
        Object.Instantiate(laser, at, Quaternion.identity);

        // After one second, the seeker faces the boss within 5 degrees, and the flyer has moved
        // speedBaytoiZ × 1 s = 10 on z. The flyer's kc also matches its distance to the boss.
        Host.Step(1);
        Assert.True(Vector3.Angle(seeker.transform.forward, boss.transform.position - seeker.transform.position) < 5);
        Assert.Equal(at.z + 10, flyer.transform.position.z, 0.2f);
        Assert.Equal(Vector3.Distance(boss.transform.position, flyer.transform.position), flyer.kc, 0.5f);
        Assert.True(effect == null);

        // Once the boss is destroyed, both pieces must retarget the new boss within the next
        // second.
        Object.Destroy(boss.gameObject);
        var next = Target(s, "BossDich", new Vector3(-10, 0, 80));
        Host.Step(1);
        Assert.True(Vector3.Angle(seeker.transform.forward, next.transform.position - seeker.transform.position) < 5);
        Assert.Equal(Vector3.Distance(next.transform.position, flyer.transform.position), flyer.kc, 0.5f);
        // Two more seconds let the dropped bomb finish: its hit effect exists and the bomb itself
        // is gone.
        Host.Step(2);
        Assert.NotNull(GameObject.Find("BomHamD.precham(Clone)"));
        Assert.Null(GameObject.Find("HamBomb(Clone)"));
        Assert.Empty(Host.Errors);
    }
}
