using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    /// <summary>A round started on the given map, Play pressed.</summary>
    static GameScene Map(int map)
    {
        var s = GameScene.Build();
        s.Tiles.choseMap = map;
        Host.Frame();
        s.Pilot.BtnPlay();
        Host.Frame();
        return s;
    }

    [Fact]
    public void TheWarningBringsTheBossAndItsDefeatOpensTheNextMap()
    {
        Host.RegisterScene("ZombieReturn", () => GameScene.Build());
        var s = Map(4);
        s.Score.GaphiHpEmemy.maxValue = 100;
        s.Score.AddPoints(1);
        Host.Frame();
        Assert.Equal(41, s.Tiles.lapdiem);
        Host.Step(4.2f);
        Assert.True(s.Tiles.ShowWaining.activeSelf);
        Assert.True(s.ODich.activeSelf);
        Host.Step(2);
        Assert.Equal(45, s.Tiles.lapdiem);
        Assert.False(s.ODich.activeSelf);
        var boss = s.BoxBos.GetComponentInChildren<ememy>();
        Assert.Equal("Boss4(Clone)", boss.name);
        Assert.Equal(1, TileManager_tha.bossdir);

        boss.xulychamB(10);
        Assert.Equal(55, boss.HpEmemy);
        boss.LineLaseAtt(5);
        Assert.True(s.Score.GaphiHpEmemy.gameObject.activeSelf);
        Assert.Equal(50 * 100f / 60, s.Score.GaphiHpEmemy.value, 3);

        boss.xulychamB(100);
        Assert.Equal(2, TileManager_tha.bossdir);
        Assert.Equal(4, s.Score.BosWin.indexWin);
        Assert.True(boss.GetComponent<Ai_followZ>().ememyAlow);
        Host.Frame();
        Assert.Equal(50, s.Tiles.lapdiem);
        Assert.False(s.Score.GaphiHpEmemy.gameObject.activeSelf);
        Host.Step(4.2f);
        Assert.True(s.Score.WinMapHere.activeSelf);
        Assert.False(boss);

        int level = s.Score.X_lv;
        s.Tiles.click_tieptuc();
        Host.Frame();
        Assert.Equal(6, TileManager_tha.InsTile_tha.DefaultMap);
        Assert.Equal(60, TileManager_tha.InsTile_tha.lapdiem);
        Assert.Equal(level, CtrScore.InsCtrScore.X_lv);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ABossThatEndsByItsAnimationHandsTheMapBackAndPlayGoesOnInIt()
    {
        var s = Map(1);
        var ending = s.Boss.GetComponent<XoDichBoss>().listBoss[1].AddComponent<endBoss>();
        ending.delay = 1; ending.MabosIsThis = 1;
        s.Score.AddPoints(1);
        Host.Step(6.1f);
        Assert.Equal(1, s.Score.loaiboss);
        Host.Step(1.5f);
        Assert.Equal(0, s.Score.loaiboss);
        Host.Step(5);
        Assert.Empty(s.BoxBos.GetComponentsInChildren<ememy>());
        Assert.Equal(20, s.Tiles.lapdiem);
        Host.Step(4.2f);
        Assert.True(s.Score.WinMapHere.activeSelf);

        s.Tiles.click_tieptuc();
        Host.Frame();
        Assert.False(s.Score.WinMapHere.activeSelf);
        Assert.True(s.ODich.activeSelf);
        Assert.Equal(21, s.Tiles.lapdiem);
        s.Player.transform.position += new Vector3(0, 0, 25);
        Host.Frame();
        Assert.Equal("Tile2(Clone)", s.BgUp.transform.GetChild(4).name);
        Assert.Empty(Host.Errors);
    }

    /// <summary>A boss as the map spawns it, in front of the player after Play, the waves off: body, ememy and its scripts.</summary>
    static GameObject Boss(GameScene s, string name, params Type[] scripts)
    {
        s.Pilot.BtnPlay();
        Host.Frame();
        s.ODich.SetActive(false);
        var b = WaveTests.Enemy(name, s.Player.transform.position + new Vector3(4, 4, 70), new[] { typeof(ememy) }.Concat(scripts).ToArray());
        b.tag = "BossDich";
        b.GetComponent<ememy>().IsBoss = true;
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
        boss.xulychamB(10);
        Assert.Equal(95, boss.HpEmemy);

        var ring = GameScene.Make("Ring", boss.transform);
        var shield = GameScene.Make("Shield", ring.transform, typeof(ai_protect_final));
        ring.SetActive(true); shield.SetActive(true);
        Assert.True(boss.protectEmemy);
        boss.xulychamB(10);
        boss.LineLaseAtt(1);
        Assert.Equal(95, boss.HpEmemy);
        boss.LineLaseAtt(1);
        Assert.Equal(94, boss.HpEmemy);
        shield.SetActive(false);
        Assert.False(boss.protectEmemy);

        var plate = GameScene.Make("Plate", boss.transform, typeof(Ai_26_prote_fina));
        plate.SetActive(true);
        Assert.True(boss.protectEmemy);
        plate.SetActive(false);
        s.Score.HpPlay = 0;
        boss.xulychamB(100);
        Assert.Equal(44, boss.HpEmemy);
        boss.HpEmemy = 20;
        boss.xulychamB(100);
        Assert.Equal(20, boss.HpEmemy);
        Assert.Empty(Host.Errors);
    }
}
