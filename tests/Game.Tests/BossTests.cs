/*
 * Drives the boss side of a running round and checks it through assertions. One path goes from the
 * warning through the boss fight to the win panel and the next map, or back into the same map. The
 * other tests cover shields, weapon group cycles, timed weapon parts, movement, support respawns
 * and a theory over many boss scripts. The Map and Boss helpers build a started round, and Boss
 * adds a body tagged BossDich with ememy first. Kids adds the child objects the scripts toggle,
 * and On and Off read their activeSelf. Each test advances play with Host.Frame or Host.Step,
 * asserts on scene state and static fields such as TileManager_tha.bossdir, and ends by requiring
 * Host.Errors to be empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    /// <summary>A round started on the given map, Play pressed.</summary>
    static GameScene Map(int map)
    {
        // choseMap is set before the first frame so the round opens on the requested map; Play is
        // pressed only after that frame.
        var s = GameScene.Open();
        s.Tiles.choseMap = map;
        Host.Frame();
        s.Pilot.BtnPlay();
        Host.Frame();
        return s;
    }

    [Fact]
    public void TheWarningBringsTheBossAndItsDefeatOpensTheNextMap()
    {
        var s = Map(4);
        // One point is enough to start the boss sequence on map 4; the test expects lapdiem 41 one
        // frame later.
        s.Score.AddPoints(1);
        Host.Frame();
        Assert.Equal(41, s.Tiles.lapdiem);
        // After 4.2 seconds the warning is showing and the wave object is still active.
        Host.Step(4.2f);
        Assert.True(s.Tiles.ShowWaining.activeSelf);
        Assert.True(s.ODich.activeSelf);
        // Two seconds later lapdiem has moved from 41 to 45, the waves are off and the boss sits
        // under BoxBos.
        Host.Step(2);
        Assert.Equal(45, s.Tiles.lapdiem);
        Assert.False(s.ODich.activeSelf);
        var boss = s.BoxBos.GetComponentInChildren<ememy>();
        // The clone name carries the map number, so map 4 yields Boss4.
        Assert.Equal("Boss4(Clone)", boss.name);
        Assert.Equal(1, TileManager_tha.bossdir);

        // A 10-point shot leaves 55 health, and a 5-point line hit then shows the bar at
        // 50*100/60, about 83.333, compared to three decimals.
        boss.xulychamB(10);
        Assert.Equal(55, boss.HpEmemy);
        boss.LineLaseAtt(5);
        Assert.True(s.Score.GaphiHpEmemy.gameObject.activeSelf);
        Assert.Equal(50 * 100f / 60, s.Score.GaphiHpEmemy.value, 3);

        // An overkill shot ends the fight: bossdir goes from 1 to 2, BosWin records map 4 and the
        // boss's Ai_followZ gets ememyAlow.
        boss.xulychamB(100);
        Assert.Equal(2, TileManager_tha.bossdir);
        Assert.Equal(4, s.Score.BosWin.indexWin);
        Assert.True(boss.GetComponent<Ai_followZ>().ememyAlow);
        Host.Frame();
        Assert.Equal(50, s.Tiles.lapdiem);
        Assert.False(s.Score.GaphiHpEmemy.gameObject.activeSelf);
        Host.Step(4.2f);
        Assert.True(s.Score.WinMapHere.activeSelf);
        // Unity's overloaded bool conversion is false for a destroyed object, so this asserts the
        // boss is gone.
        Assert.False(boss);

        // The level is read before continuing, so the test can show that click_tieptuc keeps it.
        int level = s.Score.X_lv;
        s.Tiles.click_tieptuc();
        Host.Frame();
        // Continuing from map 4 is expected to load DefaultMap 6 with lapdiem 60, read through the
        // static instances.
        Assert.Equal(6, TileManager_tha.InsTile_tha.DefaultMap);
        Assert.Equal(60, TileManager_tha.InsTile_tha.lapdiem);
        Assert.Equal(level, CtrScore.InsCtrScore.X_lv);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ABossThatEndsByItsAnimationHandsTheMapBackAndPlayGoesOnInIt()
    {
        var s = Map(1);
        // The XoDich under the waves is removed before any points are scored, so it plays no part
        // in the timeline checked below.
        UnityEngine.Object.Destroy(s.ODich.GetComponentInChildren<XoDich>().gameObject);
        // endBoss is put on the second listed boss with delay 1 and MabosIsThis 1, so this boss
        // ends by that component and not by damage.
        var ending = s.Boss.GetComponent<XoDichBoss>().listBoss[1].AddComponent<endBoss>();
        ending.delay = 1; ending.MabosIsThis = 1;
        s.Score.AddPoints(1);
        // Scoring starts the boss, whose type shows as loaiboss 1 after 6.1 seconds and is back to
        // 0 1.5 seconds later.
        Host.Step(6.1f);
        Assert.Equal(1, s.Score.loaiboss);
        Host.Step(1.5f);
        Assert.Equal(0, s.Score.loaiboss);
        // Five seconds on, no ememy remains under BoxBos and lapdiem reads 20.
        Host.Step(5);
        Assert.Empty(s.BoxBos.GetComponentsInChildren<ememy>());
        Assert.Equal(20, s.Tiles.lapdiem);
        Host.Step(4.2f);
        Assert.True(s.Score.WinMapHere.activeSelf);

        // Continuing here stays in map 1: the win panel closes, the waves return and lapdiem steps
        // to 21.
        s.Tiles.click_tieptuc();
        Host.Frame();
        Assert.False(s.Score.WinMapHere.activeSelf);
        Assert.True(s.ODich.activeSelf);
        Assert.Equal(21, s.Tiles.lapdiem);
        // Moving the player 25 units along z for one frame is expected to leave a Tile2 clone as
        // the fifth child of BgUp, so tiles keep coming in this map.
        s.Player.transform.position += new Vector3(0, 0, 25);
        Host.Frame();
        Assert.Equal("Tile2(Clone)", s.BgUp.transform.GetChild(4).name);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Children are named W0, W1 and so on, so array index i matches the name suffix.
    /// </summary>
    static GameObject[] Kids(GameObject parent, int n, params Type[] scripts) =>
        Enumerable.Range(0, n).Select(i => GameScene.Make("W" + i, parent.transform, scripts)).ToArray();

    /// <summary>A second boss like b, beside it.</summary>
    static GameObject Twin(GameObject b) => UnityEngine.Object.Instantiate(b, b.transform.position + new Vector3(20, 0, 0), Quaternion.identity);

    /// <summary>
    /// All is true on an empty set, so On() and Off() with no arguments both pass.
    /// </summary>
    static bool On(params GameObject[] kids) => kids.All(k => k.activeSelf);
    static bool Off(params GameObject[] kids) => kids.All(k => !k.activeSelf);

    /// <summary>A boss as the map spawns it, in front of the player after Play, the waves off: body, ememy and its scripts.</summary>
    static GameObject Boss(GameScene s, string name, params Type[] scripts)
    {
        // Play is pressed and a frame run before the waves are switched off, so only the boss
        // built here acts.
        s.Pilot.BtnPlay();
        Host.Frame();
        s.ODich.SetActive(false);
        // The body spawns 4 up and 70 ahead of the player, with ememy added before the extra
        // scripts.
        var b = WaveTests.Enemy(name, s.Player.transform.position + new Vector3(4, 4, 70), new[] { typeof(ememy) }.Concat(scripts).ToArray());
        b.tag = "BossDich";
        b.GetComponent<ememy>().IsBoss = true;
        // Health starts at 100, so every damage number below can be traced from that value.
        b.GetComponent<ememy>().HpEmemy = 100;
        return b;
    }

    [Fact]
    public void AShieldBlocksShotsAndLineDamageOnlyWearsItsGuard()
    {
        var s = Round();
        var boss = Boss(s, "Boss").GetComponent<ememy>();
        WaveTests.Go(boss.gameObject);
        Host.Frame();
        // Unshielded, a 10-point shot takes 100 down to 95.
        boss.xulychamB(10);
        Assert.Equal(95, boss.HpEmemy);

        // The ring and the ai_protect_final child are both switched on, and from then on ememy
        // reports protectEmemy.
        var ring = GameScene.Make("Ring", boss.transform);
        var shield = GameScene.Make("Shield", ring.transform, typeof(ai_protect_final));
        ring.SetActive(true); shield.SetActive(true);
        Assert.True(boss.protectEmemy);
        // While protected, the shot and the first 1-point line hit leave 95; only the second line
        // hit reaches health, giving 94.
        boss.xulychamB(10);
        boss.LineLaseAtt(1);
        Assert.Equal(95, boss.HpEmemy);
        boss.LineLaseAtt(1);
        Assert.Equal(94, boss.HpEmemy);
        shield.SetActive(false);
        Assert.False(boss.protectEmemy);

        // Ai_26_prote_fina on a direct child also sets protectEmemy while it is active.
        var plate = GameScene.Make("Plate", boss.transform, typeof(Ai_26_prote_fina));
        plate.SetActive(true);
        Assert.True(boss.protectEmemy);
        plate.SetActive(false);
        // With HpPlay at 0, a 100-point shot takes 94 to 44, while from 20 the same shot leaves
        // 20.
        s.Score.HpPlay = 0;
        boss.xulychamB(100);
        Assert.Equal(44, boss.HpEmemy);
        boss.HpEmemy = 20;
        boss.xulychamB(100);
        Assert.Equal(20, boss.HpEmemy);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BossWeaponGroupsTakeTurnsWithARestBetween()
    {
        var s = Round();
        var b = Boss(s, "Boss", typeof(AutoWeapBos));
        var w = Kids(b, 3);
        var cycle = b.GetComponent<AutoWeapBos>();
        // Three groups, each active for 2 seconds with a 1-second rest, so the cycle repeats every
        // 3 seconds.
        cycle.LayChild = 3; cycle.TimeChangeMode = 2; cycle.timeNghi = 1;
        WaveTests.Go(b);
        // Timeline: w0 at 0.5 s, all off at 2.5 s, w1 at 3.5 s, w2 at 6.5 s, and back to w0 at 9.5
        // s.
        Host.Step(0.5f);
        Assert.True(On(w[0]) && Off(w[1], w[2]));
        Host.Step(2);
        Assert.True(Off(w));
        Host.Step(1);
        Assert.True(On(w[1]) && Off(w[0], w[2]));
        Host.Step(3);
        Assert.True(On(w[2]) && Off(w[0], w[1]));
        Host.Step(3);
        Assert.True(On(w[0]) && Off(w[1], w[2]));
        // With the player at 0 health, every group is off within one frame.
        s.Score.HpPlay = 0;
        Host.Frame();
        Assert.True(Off(w));
        s.Score.HpPlay = 3;
        // Restoring the player but zeroing the boss's health still keeps every group off.
        b.GetComponent<ememy>().HpEmemy = 0;
        Host.Step(0.5f);
        Assert.True(Off(w));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ABossWeaponPartOpensTimeOpenAfterItsSpawnAndGoesAtTimeDead()
    {
        var s = Round();
        // Three seconds pass before the part exists, so the timings below count from the part's
        // spawn and not from the round's start.
        Host.Step(3);
        var b = Boss(s, "Part", typeof(BosWeaponCtrl));
        var part = b.GetComponent<BosWeaponCtrl>();
        part.timeDead = 2; part.ObjOpen = GameScene.Make("Open");
        WaveTests.Go(b);
        // ObjOpen is still off at 0.5 s, on at 1.5 s with the part alive, and the part is
        // destroyed by 2.5 s, past timeDead 2.
        Host.Step(0.5f);
        Assert.False(part.ObjOpen.activeSelf);
        Host.Step(1);
        Assert.True(part.ObjOpen.activeSelf && b);
        Host.Step(1);
        Assert.False(b);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheGuardShowsUnderAQuarterOfHealthAndLeavesTheWeaponGroupsToTheirCycle()
    {
        var s = Round();
        var b = Boss(s, "Boss", typeof(AutoWeapBos), typeof(BaoveHpEme));
        var w = Kids(b, 3);
        w[2].SetActive(true);
        var cycle = b.GetComponent<AutoWeapBos>();
        // LayChild 2 lets only w0 and w1 cycle, so w2 is left to BaoveHpEme.
        cycle.LayChild = 2; cycle.TimeChangeMode = 2; cycle.timeNghi = 1;
        b.GetComponent<ememy>().Phantram_Hp = 100; // full health, as ai_ChayHoiHp fills it before the first Update
        WaveTests.Go(b);
        Host.Step(0.5f);
        // By 0.5 s w2 has been switched off even though it was turned on above.
        Assert.True(On(w[0]) && Off(w[1], w[2]));
        // An 80-point line hit takes 100 to 20, under a quarter, and w2 shows again one frame
        // later.
        b.GetComponent<ememy>().LineLaseAtt(80);
        Host.Frame();
        Assert.True(On(w[2]));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ABossThatStartsBeforeThePlayerIsThereFindsItWhenItComes()
    {
        var s = Round();
        var b = Boss(s, "AiBoss", typeof(AiBoss));
        var a = b.GetComponent<AiBoss>();
        a.khoancachTienToi = 30; a.KhoancachRutLui = 10; a.speedTien = a.SpeedLuisau = 1;
        Vector3 from = b.transform.position;
        // The player is off during the boss's first frame, so the boss has to pick it up later,
        // once it is back.
        s.Player.SetActive(false);
        WaveTests.Go(b);
        Host.Frame();
        s.Player.SetActive(true);
        Host.Step(2.5f);
        Assert.NotEqual(from, b.transform.position);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ASupportPartShotDownIsSpawnedAgain()
    {
        var s = Round();
        var b = Boss(s, "Boss17", typeof(cumXoSupBos17));
        // The spawner runs with this UF440 object and its active child present under BoxBos.
        var uf = GameScene.Make("17B_UF440(Clone)", s.BoxBos.transform);
        Kids(uf, 1)[0].SetActive(true);
        uf.SetActive(true);
        var spawner = b.GetComponent<cumXoSupBos17>();
        spawner.Sup17 = Host.Prefab("Sup17"); spawner.posSup17 = b.transform;
        var part = Host.Prefab("Part", typeof(ememy)).GetComponent<ememy>();
        part.transform.SetParent(spawner.Sup17.transform);
        // The part prefab is marked as a support of boss 17 before any clone is made from it.
        part.supIsBoss = true; part.supIs = 17;
        WaveTests.Go(b);
        Host.Frame();
        // The support spawned on the first frame is killed with a 100-point hit, and two frames
        // later the boss holds two Sup17 clones.
        b.transform.Find("Sup17(Clone)").GetComponentInChildren<ememy>().xulycham(100);
        Host.Frame(); Host.Frame();
        Assert.Equal(2, b.transform.Cast<Transform>().Count(t => t.name == "Sup17(Clone)"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheAimingLineShortensWhileThePlayerIsCloseAndThenTakesBackItsRange()
    {
        Round();
        var aim = GameScene.Make("Aim", null, typeof(LineRenderer), typeof(LineDinhVi));
        var line = GameScene.Wire(aim.GetComponent<LineDinhVi>());
        // The aim object sits at x 500, away from the round's content, with the tagged pilot 3
        // units ahead of it.
        aim.transform.position = new Vector3(500, 0, 0);
        var pilot = GameScene.Make("Pilot", null, typeof(BoxCollider));
        pilot.tag = "phico2ong3";
        pilot.transform.position = new Vector3(500, 0, 3);
        aim.SetActive(true); pilot.SetActive(true);
        // While the pilot is near, khoangCach reads 5 and LineCenter shows; 1.5 seconds after the
        // pilot leaves, it returns to 10 and LineCenter hides.
        Host.Step(0.5f);
        Assert.Equal(5, line.khoangCach);
        Assert.True(line.LineCenter.activeSelf);
        pilot.SetActive(false);
        Host.Step(1.5f);
        Assert.Equal(10, line.khoangCach);
        Assert.False(line.LineCenter.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Boss09ChangesWeaponForEachFifthOfItsHealth()
    {
        var s = Round();
        var b = Boss(s, "Boss09", typeof(Ai_Boss09));
        var turret = GameScene.Make("Turret", b.transform, typeof(Ai_WeaponB));
        turret.SetActive(true);
        var gates = GameScene.Make("Gates", turret.transform);
        gates.SetActive(true);
        // Four gates sit under the turret, and a blink object holds one beam child.
        var g = Kids(gates, 4);
        var blink = GameScene.Make("Blink", turret.transform);
        var beam = Kids(blink, 1)[0];
        WaveTests.Go(b);
        var boss = b.GetComponent<ememy>();
        Host.Step(1);
        Assert.True(Off(g));

        // Each hit lowers health from 100: to 90 opens gates 0 and 1, to 70 sets the turret's
        // angleSpeed to 1, and to 50 closes the gates and shows the blink, whose beam follows 2.5
        // seconds later.
        boss.LineLaseAtt(10);
        Host.Step(0.6f);
        Assert.True(On(g[0], g[1]));
        boss.LineLaseAtt(20);
        Host.Frame();
        Assert.Equal(1, turret.GetComponent<Ai_WeaponB>().angleSpeed);
        boss.LineLaseAtt(20);
        Host.Frame();
        Assert.True(Off(gates) && On(blink));
        Host.Step(2.5f);
        Assert.True(On(beam));
        // The last 47 points leave 3 health, and 5.5 seconds later bossdir reads 2.
        boss.LineLaseAtt(47);
        Host.Step(5.5f);
        Assert.Equal(2, TileManager_tha.bossdir);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// FindObjectsOfType skips inactive objects by default, so only active objects with the name
    /// are counted.
    /// </summary>
    static int Count(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    [Theory]
    [InlineData(typeof(Ai_BossSamacIII))]
    [InlineData(typeof(Ai_boss_dis))]
    [InlineData(typeof(ai_BosDisxanh))]
    [InlineData(typeof(ai_Bos06))]
    [InlineData(typeof(Ai_TheSea))]
    [InlineData(typeof(ai_12Ham))]
    [InlineData(typeof(Ai_f55bos))]
    [InlineData(typeof(Ai_RoboBan))]
    [InlineData(typeof(Ai_ufi24))]
    [InlineData(typeof(ai_ufi24b))]
    [InlineData(typeof(Ai_Nhom))]
    [InlineData(typeof(Ai_sup15))]
    [InlineData(typeof(ai_ChayHoiHp))]
    [InlineData(typeof(AutoWeaChild))]
    [InlineData(typeof(AutoWeapBos_sup))]
    [InlineData(typeof(AutoWeapBos_sup2))]
    [InlineData(typeof(AutoWeaSup22))]
    [InlineData(typeof(aiWeaponBoss12))]
    [InlineData(typeof(auto_weaponB2in1))]
    [InlineData(typeof(Ai_WeaponB))]
    [InlineData(typeof(BosAtta))]
    [InlineData(typeof(Xo_SupfBos15))]
    [InlineData(typeof(SupBos18))]
    [InlineData(typeof(aiBaoveBoss))]
    [InlineData(typeof(xoDich_bankinh))]
    [InlineData(typeof(danHit17))]
    [InlineData(typeof(ScaleAuto))]
    [InlineData(typeof(bosCtrSup))]
    [InlineData(typeof(elice))]
    public void EachBossScriptActsFromItsStart(Type script)
    {
        var s = Round();
        var b = Boss(s, script.Name, script);
        var e = b.GetComponent<ememy>();
        Vector3 from = b.transform.position;
        // By default a script passes when the boss still exists and has moved from its spawn
        // point.
        Func<bool> did = () => b && b.transform.position != from;
        // hit is line damage dealt after the first frame, with 0 meaning none; seconds is how long
        // to run before checking.
        float hit = 0, seconds = 2.5f;
        GameObject[] w = Kids(b, 4);
        // turned holds when the first of four child groups is off and the second is on, meaning
        // the cycle has advanced.
        Func<bool> turned = () => Off(w[0]) && On(w[1]);
        switch (b.GetComponent(script))
        {
            case Ai_BossSamacIII a:
                foreach (var line in Kids(w[0], 2, typeof(LineRenderer), typeof(LineGunEnemy))) line.SetActive(true);
                Kids(w[0], 1);
                Kids(w[1], 1); Kids(w[2], 1); Kids(b, 1);
                a.danDichSamac3 = Host.Prefab("Shell", typeof(CapsuleCollider), typeof(moviDanSamacIII));
                a.danDichSamac3.GetComponent<moviDanSamacIII>().enabled = false;
                Host.Prefab("Trail").transform.SetParent(a.danDichSamac3.transform);
                a.rocketSamac3 = Host.Prefab("Rocket", typeof(CapsuleCollider), typeof(Animator), typeof(rocketSamacEme));
                a.rocketSamac3.GetComponent<rocketSamacEme>().enabled = false;
                a.GunHUng = Host.Prefab("Flash");
                a.speedDan = 10; a.timeDan = a.timeRock = 2;
                hit = 5;
                // The Samac check wants two muzzle flashes plus two enabled shells that have left
                // any parent.
                did = () => Count("Flash(Clone)") == 2 && UnityEngine.Object.FindObjectsOfType<moviDanSamacIII>().Count(d => d.enabled && !d.transform.parent) == 2;
                break;
            case Ai_boss_dis a: a.tocDoFollowZ = 2; break;
            case ai_BosDisxanh a: a.tocDoFollowZ = 2; break;
            case ai_Bos06 a:
                a.tocDoFollowZ = 2;
                a.VoHieuRocket = true;
                b.tag = "Untagged";
                // This fifth child lies past LayChild 4, so it is outside the rotation.
                Kids(b, 1); // a child past LayChild
                var rotate = b.AddComponent<CtrlWeapon_06>();
                rotate.LayChild = 4; rotate.startTime = 0.5f; rotate.timeChangeWeapon = 0.5f;
                b.AddComponent<LineRenderer>();
                b.AddComponent<LineDinhVi>();
                // A second rotator with fewer guns turns on its own.
                var other = GameScene.Make("Other", null, typeof(CtrlWeapon_06));
                Kids(other, 3);
                var otherRotate = other.GetComponent<CtrlWeapon_06>();
                otherRotate.LayChild = 3; otherRotate.startTime = 0.5f; otherRotate.timeChangeWeapon = 0.5f;
                other.SetActive(true);
                seconds = 5.5f;
                // Bos06 passes when it has moved, w0 and w1 are on, exactly one of w2 and w3 is
                // on, and the BossDich tag is back after being cleared above.
                did = () => b.transform.position != from && On(w[0], w[1]) && On(w[2]) != On(w[3]) && b.CompareTag("BossDich");
                break;
            case Ai_TheSea a:
                var sub = b.AddComponent<SuppBos19_sea>();
                sub.supBos19 = Host.Prefab("Sub19"); sub.posSupBos19 = b.transform; sub.enmyRate = 1;
                hit = 35;
                // After a 35-point hit, only w3 is on and three Sub19 clones exist.
                did = () => On(w[3]) && Off(w[0], w[1], w[2]) && Count("Sub19(Clone)") == 3;
                break;
            case ai_12Ham a: a.tocDoFollowZ = 2; break;
            case Ai_f55bos a: a.tocDoFollowZ = 2; break;
            case Ai_RoboBan a: a.tocDoFollowZ = 2; a.ememyPos = new Vector3(0, 4, 40); break;
            case Ai_ufi24 a: a.isDich24a = true; a.tocDoXY = 2; break;
            case ai_ufi24b a:
                a.Uf24_left = true; a.sautime = 1; a.tocDoXY = 2; a.tienvePlay = 0.1f; a.changerPos = new Vector3(0, 5, 40);
                var waves = b.AddComponent<DichAttack>();
                waves.F_Dich24a = Host.Prefab("F24"); waves.uF_ememy24b = Host.Prefab("U24", typeof(ai_ufi24b));
                waves.enemygun_f = b.transform; waves.rateEmemy = 0.4f;
                did = () => b.transform.position != from && Count("F24(Clone)") == 2;
                break;
            case Ai_Nhom a:
                GameScene.Make("17B_UF440(Clone)", s.BoxBos.transform).SetActive(true);
                a.tagerSpeedZ = 2; a.Pos_Kc = new Vector3(0, 5, 40);
                break;
            case Ai_sup15 a: a.supYZX = 1; a.tocDoFollowZ = 2; GameScene.Make("CubeY").SetActive(true); break;
            case ai_ChayHoiHp a:
                var keep = b.AddComponent<Ai_followZ>();
                keep.tocDoFollowZ = 2; keep.ememyPos = new Vector3(0, 0, 100);
                // An 80-point hit is dealt, and the check is that the kept position has been
                // pushed from z 100 to beyond 150.
                hit = 80;
                did = () => keep.ememyPos.z > 150;
                break;
            case AutoWeaChild a: a.LayChild = 3; a.TimeChangeMode = 2; a.timeNghi = 0.25f; did = turned; break;
            case AutoWeapBos_sup a:
                a.LayChild = 4; a.LoaiTru = 1; a.TimeChangeMode = 2; a.timeNghi = 0.25f;
                // Both variants run beside a started twin and must end with only w1 on.
                did = () => Off(w[0], w[2], w[3]) && On(w[1]);
                WaveTests.Go(Twin(b));
                break;
            case AutoWeapBos_sup2 a:
                a.LayChild = 4; a.LoaiTru = 1; a.TimeChangeMode = 2; a.timeNghi = 0.25f;
                did = () => Off(w[0], w[2], w[3]) && On(w[1]);
                WaveTests.Go(Twin(b));
                break;
            case AutoWeaSup22 a:
                // This group sits on a child of the boss: it reads its parent's ememy.
                UnityEngine.Object.DestroyImmediate(a);
                w[0].SetActive(true);
                var group = w[0].AddComponent<AutoWeaSup22>();
                group.LayChild = 3; group.TimeChangeMode = 2; group.timeNghi = 0.25f;
                var sw = Kids(w[0], 3);
                did = () => Off(sw[0]) && On(sw[1]);
                break;
            case aiWeaponBoss12 a: a.waitChange = 2; did = turned; break;
            case auto_weaponB2in1 a: hit = 60; did = turned; break;
            case Ai_WeaponB a: a.angleQuay = 30; a.angleSpeed = 2; did = () => b.transform.rotation != Quaternion.identity; break;
            case BosAtta a: a.eme_1 = Host.Prefab("Minion"); a.viTriDich = b.transform; a.enmyRate = 1; did = () => Count("Minion(Clone)") == 2; break;
            case Xo_SupfBos15 a:
                a.Sup15 = Host.Prefab("Sup15"); a.posSup15 = b.transform;
                a.ThataiBoss = true; a.pos_boss = w[0].transform;
                // The anchor child sits 5 units above the boss, and the spawned Sup15 must end at
                // that anchor's position.
                w[0].transform.localPosition = new Vector3(0, 5, 0);
                did = () => b.transform.Find("Sup15(Clone)")?.position == w[0].transform.position;
                break;
            // SupBos18 gets 6.5 seconds and must have spawned exactly two supports.
            case SupBos18 a: a.supBos18 = Host.Prefab("Sup18"); a.posSup18 = b.transform; a.enmyRate = 1; seconds = 6.5f; did = () => Count("Sup18(Clone)") == 2; break;
            case aiBaoveBoss a:
                GameScene.Make("22robotCau_bos(Clone)", s.BoxBos.transform).SetActive(true);
                a.kieuVong = 1; a.tocDoFollowZ = 2; a.bienDoSinCos = 2; a.speedSinCos = 2;
                break;
            // Three mines must exist after the run.
            case xoDich_bankinh a: a.vatCang_Prefa = Host.Prefab("Mine"); did = () => Count("Mine(Clone)") == 3; break;
            case danHit17 a: a.RateLook = 1; break;
            case ScaleAuto a:
                b.AddComponent<SphereCollider>();
                a.scaleSpeed = new Vector3(0.01f, 0.01f, 0.01f); a.timeLife = 2; a.ParaTuHuy = Host.Prefab("Puff");
                // ScaleAuto passes when the boss has destroyed itself and left one Puff.
                did = () => !b && Count("Puff(Clone)") == 1;
                break;
            case bosCtrSup a:
                // Clearing IsBoss runs bosCtrSup as a plain enemy; after a 100-point hit it must
                // show Smoke and switch to the second material within one second.
                e.IsBoss = false;
                b.AddComponent<movithang>();
                b.AddComponent<MeshRenderer>();
                a.objRendMateri = b; a.roiChay = Host.Prefab("Smoke"); a.material = new[] { new Material(), new Material() };
                hit = 100;
                did = () => b.transform.Find("Smoke(Clone)") && b.GetComponent<Renderer>().sharedMaterial == a.material[1];
                seconds = 1;
                break;
            case elice a:
                // Substring(8) drops the eight characters of "XepHinh/", so each prefab is named
                // a, b or C.
                foreach (var path in new[] { "XepHinh/a", "XepHinh/b", "XepHinh/C" }) Resources.Register(path, Host.Prefab(path.Substring(8)));
                // Six objects over three materials are expected to give two clones of each.
                a.numberOfObjects = 6; a.LoaiVatLieu = 3; a.radius = 2;
                did = () => Count("a(Clone)") == 2 && Count("b(Clone)") == 2 && Count("C(Clone)") == 2;
                break;
        }
        WaveTests.Go(b);
        Host.Frame();
        // The cast to int drops any fraction from hit.
        if (hit > 0) e.LineLaseAtt((int)hit);
        Host.Step(seconds);
        Assert.True(did(), script.Name + " did nothing");
        Assert.Empty(Host.Errors);
    }
}
