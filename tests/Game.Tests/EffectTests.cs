/*
 * Drives small effect and hit scripts through the host's frame loop and checks where they spawn
 * clones of the Fx prefab, how they move, tint and expire, and that nothing logs an error. Body
 * and Block build the two sides of a contact: Body is an inactive trigger sphere carrying the
 * scripts, and Block is an active, solid, tagged box. Fields are set while a Body or Off object is
 * still inactive and only then is it activated, so the scripts see them from their first callback.
 * Spawned finds effects by the Fx(Clone) name, so objects built with New are never counted.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EffectTests : GameTest
{
    /// <summary>Inactive until set up: tagged as named, a trigger sphere and a weightless Rigidbody.</summary>
    static GameObject Body(string tag, Vector3 at, params Type[] scripts)
    {
        var g = GameScene.Make(tag, null, scripts);
        g.tag = tag;
        g.transform.position = at;
        g.AddComponent<SphereCollider>().isTrigger = true;
        // No gravity, so a body stays where it is put unless a test gives it a velocity.
        g.AddComponent<Rigidbody>().useGravity = false;
        return g;
    }

    static BoxCollider Block(string tag, Vector3 at, float size = 1)
    {
        // The box is solid, not a trigger, so the contact comes from the Body's trigger sphere.
        var b = new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
        b.transform.position = at;
        b.size = Vector3.one * size;
        return b;
    }

    /// <summary>
    /// Named Fx rather than Fx(Clone), so Spawned ignores it. It is active at once, so Awake runs
    /// with default field values.
    /// </summary>
    static T New<T>() where T : Component => new GameObject("Fx").AddComponent<T>();

    /// <summary>On an inactive object, so its fields are set before Awake; SetActive(true) then.</summary>
    static T Off<T>() where T : Component => GameScene.Make(typeof(T).Name, null, typeof(T)).GetComponent<T>();

    /// <summary>
    /// Clones of Host.Prefab("Fx") get this name, which is how every spawned effect is found.
    /// </summary>
    static Transform[] Spawned() => Object.FindObjectsOfType<Transform>().Where(t => t.name == "Fx(Clone)").ToArray();

    [Fact]
    public void TruDenLeavesItsEffectAndGoesOnContactAndTheBoundaryDestroysWhatLeaves()
    {
        var shell = Body("Shell", new Vector3(0, 5, 0), typeof(TruDen));
        shell.GetComponent<TruDen>().enffet = Host.Prefab("Fx");
        shell.SetActive(true);
        // A Boundary block at the shell's point does not end it; the shell is still alive after
        // the frame.
        Block("Boundary", new Vector3(0, 5, 0));
        Host.Frame(0.02f);
        Assert.True(shell);
        // A Rock block at the same point ends the shell and leaves one effect exactly where the
        // shell was.
        Block("Rock", new Vector3(0, 5, 0));
        Host.Frame(0.02f);
        Assert.False(shell);
        Assert.Equal(new Vector3(0, 5, 0), Assert.Single(Spawned()).position);

        // A 10-unit trigger cube centred at (50, 0, 0), so it spans -5 to 5 on z.
        var area = Block("Area", new Vector3(50, 0, 0), 10);
        area.isTrigger = true;
        area.gameObject.AddComponent<DestroyByBoundary>();
        var leaving = new[] { "Dich", "BossDich" }.Select(t => Body(t, area.transform.position)).ToArray();
        // At 50 units a second for 0.3 s, each body moves 15 along z, from z 0 to z 15, outside
        // the area. Only the Dich body is destroyed; the BossDich body survives.
        foreach (var g in leaving) { g.GetComponent<Rigidbody>().velocity = Vector3.forward * 50; g.SetActive(true); }
        Host.Step(0.3f);
        Assert.True(!leaving[0] && leaving[1]);
        Assert.Empty(Host.Errors);
    }

    /// <summary>The hitter sits at (0, 4, 0), what it touches at (3, 1, 5).</summary>
    [Theory]
    [InlineData(typeof(ChamNenDuong), "enffet_Nen", "Dich", 3, 4, 5)]
    [InlineData(typeof(ChamNenDuong), "eff_nenBoss", "BossDich", 3, 4, 5)]
    [InlineData(typeof(chamHamDa), "enffet_HamDa", "LaserGreen", 3, 1, 5)]
    [InlineData(typeof(chamHamDa), "enffet_HamDa", "Boundary", 0, 0, 0)]
    [InlineData(typeof(CamTru_Paracl), "paraChamBg", "nuoc", 0, 1, 0)]
    [InlineData(typeof(ChamParticle), "enffet_nuoc", "Untagged", 3, 4, 25)]
    public void HitEffectsAppearWhereTheirScriptsPutThem(Type script, string field, string tag, float x, float y, float z)
    {
        var hitter = Body("Hitter", new Vector3(0, 4, 0), script);
        // A radius of 10 reaches the block at (3, 1, 5), about 6.6 units away, so the trigger
        // fires in the first frame.
        hitter.GetComponent<SphereCollider>().radius = 10;
        // Each row names its own effect field, which is set by reflection before activation.
        script.GetField(field).SetValue(hitter.GetComponent(script), Host.Prefab("Fx"));
        hitter.SetActive(true);
        var other = Block(tag, new Vector3(3, 1, 5)).gameObject;
        Host.Frame(0.02f);
        // ChamParticle is hit by a message sent twice, yet the row still expects a single effect,
        // parented to the hitter.
        for (int i = 0; i < 2 && script == typeof(ChamParticle); i++) hitter.SendMessage("OnParticleCollision", other);

        var fx = Spawned();
        // Against a Boundary, chamHamDa spawns nothing. The other rows mix coordinates:
        // ChamNenDuong, for example, takes x and z from the block (3, 5) and y from the hitter
        // (4).
        if (tag == "Boundary") Assert.Empty(fx);
        else Assert.Equal(new Vector3(x, y, z), Assert.Single(fx).position);
        if (script == typeof(ChamParticle)) Assert.Same(hitter.transform, fx[0].parent);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PlasmaGrowsAsItFliesAndHurtsAnEnemyEachTouchButTheBossOnce()
    {
        Round();
        // Placed at x 100, away from the foes parked at y 500 until the test moves them.
        var d = Body("Plasma", new Vector3(100, 0, 0), typeof(DanHaloScale)).GetComponent<DanHaloScale>();
        var shot = d.gameObject;
        (d.scaleSpeed, d.DuongKinhNO, d.timeLife, d.speedPlama, d.LucNo) = (Vector3.one * 0.01f, 1.205f, 3, 6, 3);
        shot.SetActive(true);
        // Speed 6 over 0.5 s carries the shot 3 units along z, while its scale grows to 1.21.
        Host.Step(0.5f);
        Assert.Equal(3, shot.transform.position.z, 2);
        Assert.Equal(1.21f, shot.transform.localScale.x, 3);
        Assert.Equal(0.5105f, shot.GetComponent<SphereCollider>().radius, 4);

        var foes = new[] { "Dich", "BossDich" }.Select(t => Block(t, Vector3.up * 500).gameObject.AddComponent<ememy>()).ToArray();
        foreach (var f in foes) f.HpEmemy = 10;
        // Each touch moves both foes onto the shot for one frame and then back out of reach for
        // one frame.
        for (int touch = 0; touch < 2; touch++)
            foreach (var at in new[] { shot.transform.position, Vector3.up * 500 })
            {
                foreach (var f in foes) f.transform.position = at;
                Host.Frame(0.02f);
            }
        // With LucNo 3 per touch, the Dich goes 10, 7, 4. The BossDich is hurt only on the first
        // touch, 10 to 7.
        Assert.Equal(new[] { 4f, 7f }, foes.Select(f => f.HpEmemy));
        // With timeLife 3, the shot is gone 3.5 s after activation.
        Host.Step(3);
        Assert.False(shot);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EffectsMoveFollowAndExpire()
    {
        var player = new GameObject("PlayerWipe").transform;
        // deadTime 1 and movieSpeed 6 are set while inactive: the flame moves 6 units a second and
        // is gone by 1.1 s.
        var flame = Off<FTEM_DeadTime>();
        (flame.deadTime, flame.movieSpeed) = (1, 6);
        // OffTheoTime with timeDead 0.4 removes the puff within the first 0.5 s step.
        var puff = Off<TimeOff>();
        (puff.OffTheoTime, puff.timeDead) = (true, 0.4f);
        // Radius 2 around (1, 2, 3), which should give twelve Fx clones at 30° steps in the x-y
        // plane.
        var ring = Off<Elip2>();
        (ring.transform.position, ring.radius, ring.prefab) = (new Vector3(1, 2, 3), 2, Host.Prefab("Fx"));
        foreach (var c in new Component[] { flame, puff, ring }) c.gameObject.SetActive(true);
        var wake = New<TimeOff>();
        wake.transform.position = new Vector3(0, 0, -5);
        var walker = New<XepSquare>();
        // P0 is at z 10 and P1 stays at the origin; curePointPath indexes them.
        walker.path = new[] { new GameObject("P0").transform, new GameObject("P1").transform };
        walker.path[0].position = new Vector3(0, 0, 10);
        var halo = New<xoaytheoLaser5sao>();
        halo.objxoay = new GameObject("Star");
        halo.objxoay.transform.rotation = Quaternion.Euler(0, 30, 0);

        Host.Step(0.5f);
        Assert.Equal(3, flame.transform.position.z, 2);
        Assert.True(!puff && wake);
        Assert.Equal(halo.objxoay.transform.rotation, halo.transform.rotation);
        var dots = Spawned().Select(t => t.position).ToArray();
        Assert.Equal(12, dots.Length);
        // Angle a gives (1 + 2 sin a, 2 + 2 cos a, 3); at 90° that is (3, 2, 3). The order of the
        // dots is not checked, only that each expected point has a dot within 1e-4.
        Assert.All(Enumerable.Range(0, 12).Select(i => i * 30 * Mathf.Deg2Rad), a =>
            Assert.Contains(dots, p => Vector3.Distance(p, new Vector3(1 + 2 * Mathf.Sin(a), 2 + 2 * Mathf.Cos(a), 3)) < 1e-4f));

        // After this move and 0.6 s more, the wake at z -5 is gone too, as is the flame past its
        // one second.
        player.position = new Vector3(0, 0, 8);
        Host.Step(0.6f);
        Assert.True(!flame && !wake);
        Host.Step(1.4f);
        // At 2.5 s the walker is heading for P1 and lies between z 5 and 6. By 4 s its index has
        // wrapped back to 0.
        Assert.Equal(1, walker.curePointPath);
        Assert.InRange(walker.transform.position.z, 5, 6);
        Host.Step(1.5f);
        Assert.Equal(0, walker.curePointPath);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EffectsFlickerAndTint()
    {
        var light = New<Light>();
        light.gameObject.AddComponent<WFX_LightFlicker>();
        var beam = New<LineRenderer>();
        beam.gameObject.AddComponent<LineColosChange>();
        var sparks = New<ParticleSystem>();
        sparks.gameObject.AddComponent<BatChamParticle>();
        var rend = New<MeshRenderer>();
        rend.enabled = false;
        var tint = rend.gameObject.AddComponent<Color_MateriChager>();
        tint.ObjRendNamRieng = false;
        tint.material = new[] { new Material(), new Material() };
        (tint.colorChan, tint.colorchan2, tint.colorchan3, tint.colorchan4, tint.colorZin) = (Color.red, Color.green, Color.blue, Color.yellow, Color.black);

        // Four frames of 0.025 s each: the light is off for the first two and on for the next two.
        var lit = Enumerable.Range(0, 4).Select(_ => { Host.Frame(0.025f); return light.enabled; }).ToArray();
        Assert.Equal(new[] { false, false, true, true }, lit);
        Assert.InRange(beam.startColor.a, 0.5f, 2f);
        // Start and end alpha match, start red is full, and end red is 101/255.
        Assert.Equal((beam.startColor.a, 1f, 101 / 255f), (beam.endColor.a, beam.startColor.r, beam.endColor.r));
        Assert.True(sparks.collision.enabled && sparks.collision.bounce == 0.5f);

        Assert.True(rend.enabled);
        tint.chagerMaterial();
        Assert.Same(tint.material[1], rend.sharedMaterial);
        tint.colorChanMateri();
        var tints = new[] { rend.material.GetColor("_TintColor") }.ToList();
        // A colour is recorded only when it changes, so the list is the order seen over 70 frames:
        // red, green, blue, yellow, then colorZin black.
        for (int i = 0; i < 70; i++, Host.Frame())
            if (rend.material.GetColor("_TintColor") != tints.Last()) tints.Add(rend.material.GetColor("_TintColor"));
        Assert.Equal(new[] { Color.red, Color.green, Color.blue, Color.yellow, Color.black }, tints);
        tint.chayLuoiMateri();
        // chayLuoiMateri sets the main texture's y offset to 0.2 times the game time.
        Assert.Equal(Time.time * 0.2f, rend.material.GetTextureOffset("_MainTex").y);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void IdleScriptsRunCleanly()
    {
        var probe = Body("Probe", Vector3.zero, typeof(A_test), typeof(AddComponectByCs), typeof(CollideVatThe), typeof(WeaponCtrlB06),
            typeof(Folow_CenterO), typeof(TrigerMesh), typeof(FTEM_AnimationSpriteSheet), typeof(FTEM_AnimationScrollTexture), typeof(SignalFromBoss));
        probe.SetActive(true);
        // A Rocket block under the probe produces the logged message.
        Block("Rocket", Vector3.zero);
        Host.Frame(0.02f);
        probe.SendMessage("OnParticleCollision", probe);
        Assert.Contains("Rocket test thanh cong ", Debug.Messages);

        Host.Step(3);
        // The counter's message has not been logged by 3 s but has been by 3.2 s.
        Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("so + 1"));
        Host.Step(0.2f);
        Assert.Contains(Debug.Messages, m => m.StartsWith("so + 1"));
        Assert.Empty(Host.Errors);
    }
}
