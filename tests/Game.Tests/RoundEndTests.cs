/*
 * Plays out the end of a round: hits on the player, the shield, game over with its timed continue,
 * paid continues whose price rises, a beaten boss's win table, and how often ads show. Play
 * removes the wave spawner before starting, so only the enemies a test creates exist. Ram drops
 * the enemy prefab on the player, Spawn builds a shell or rocket as a trigger at a point, and
 * Satellite places a satellite enemy ahead. Lives, gold, saved slots and the ad list are read
 * after the host's frames have run.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The end of a round: getting hit, game over and continue, a boss win, and the ads they pace.</summary>
public class RoundEndTests : GameTest
{
    /// <summary>A round in play with no waves: only the enemies a test sends.</summary>
    static GameScene Play()
    {
        var s = Round();
        UnityEngine.Object.Destroy(s.ODich.GetComponentInChildren<XoDich>(true).gameObject);
        s.Pilot.BtnPlay();
        Host.Frame();
        return s;
    }

    /// <summary>An object of the given components at a point, its colliders triggers, then a few frames.</summary>
    static GameObject Spawn(Vector3 at, params Type[] types)
    {
        var g = GameScene.Make("Thing", null, types);
        g.transform.position = at;
        // Every collider is a trigger, so contact comes from overlap and nothing is pushed apart.
        foreach (var c in g.GetComponents<Collider>()) c.isTrigger = true;
        if (g.GetComponent<Rigidbody>()) g.GetComponent<Rigidbody>().useGravity = false;
        // WireAll runs before activation, and the 0.05 s step lets the contact happen.
        GameScene.WireAll(g).SetActive(true);
        Host.Step(0.05f);
        return g;
    }

    static ememy Ram(GameScene s)
    {
        var e = UnityEngine.Object.Instantiate(s.EnemyPrefab, s.Player.transform.position, Quaternion.identity).GetComponent<ememy>();
        Host.Step(0.05f);
        return e;
    }

    static GameObject Satellite(GameScene s, float ahead) =>
        Spawn(s.Player.transform.position + new Vector3(0, 0, ahead), typeof(SphereCollider), typeof(Ai_followZ), typeof(manaTruLaser), typeof(VeTinhDich));

    [Fact]
    public void RammingEnemyCostsALifeAndTheShortInvulnerabilityHoldsOffTheNext()
    {
        var s = Play();
        var player = s.Player.GetComponent<Collider>();
        var first = Ram(s);

        // One life lost, the enemy damaged, and the player's collider off for a short time.
        Assert.Equal(2, s.Score.HpPlay);
        Assert.True(first.HpEmemy < 3);
        Assert.False(player.enabled);
        // A second ram inside that time costs nothing; 0.6 s later the collider is back.
        var second = Ram(s);
        Assert.Equal(2, s.Score.HpPlay);
        UnityEngine.Object.Destroy(second.gameObject);
        Host.Step(0.6f);
        Assert.True(player.enabled);

        // A 50 HP enemy survives the ram with 40, still tagged Dich, and the player drops to 1
        // life.
        s.EnemyPrefab.GetComponent<ememy>().HpEmemy = 50;
        var strong = Ram(s);
        Assert.Equal(1, s.Score.HpPlay);
        Assert.Equal(40, strong.HpEmemy);
        Assert.True(strong.CompareTag("Dich"));
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(typeof(moviDanSamacIII))]
    [InlineData(typeof(rocketSamacEme))]
    [InlineData(typeof(Rocket2))]
    [InlineData(typeof(chamTruSmIII))]
    [InlineData(typeof(ScaleAuto))]
    [InlineData(typeof(danHit17))]
    public void EnemyShellOrRocketCostsALife(Type shell)
    {
        var s = Play();
        // ScaleAuto gets a sphere collider and the others a capsule. Each costs one life, and no
        // gold is earned.
        Spawn(s.Player.transform.position, typeof(Rigidbody), shell == typeof(ScaleAuto) ? typeof(SphereCollider) : typeof(CapsuleCollider), shell);

        Assert.Equal(2, s.Score.HpPlay);
        Assert.Equal(0, s.Score.gold);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ShieldHoldsOffRamsAndShellsUntilASatelliteBreaksIt()
    {
        var s = Play();
        s.Pilot.En_Protect();
        var enemy = Ram(s);
        Spawn(s.Player.transform.position, typeof(Rigidbody), typeof(CapsuleCollider), typeof(Rocket2));
        // With the shield on, a ram and a rocket cost no life, and the rammer ends at -17 HP.
        Assert.Equal(3, s.Score.HpPlay);
        Assert.Equal(-17, enemy.HpEmemy);

        // A satellite 3.2 ahead breaks the shield without a loss; one placed at the player then
        // costs a life.
        Satellite(s, 3.2f);
        Assert.False(s.Pilot.objProtect.activeSelf);
        Assert.Equal(3, s.Score.HpPlay);
        Satellite(s, 0);
        Assert.Equal(2, s.Score.HpPlay);
        Assert.False(s.Player.GetComponent<Collider>().enabled);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(3, 14, 12, false)]
    [InlineData(2, 13, 13, true)]
    public void AHitDropsTwoLevelsFrom14AndTheLastLifeOffersTheAddHpItem(int lives, int level, int levelAfter, bool item)
    {
        var s = Play();
        // Row 1: 3 lives at level 14 drop to 12. Row 2: 2 lives at level 13 stay at 13 and show
        // the add-HP item.
        s.Score.HpPlay = lives;
        s.Score.X_lv = level;
        s.Score.AddChamPlayer(-1);
        Host.Frame();

        Assert.Equal(levelAfter, s.Score.X_lv);
        Assert.Equal(item, s.Score.en_AddHpItem.activeSelf);
        Assert.Empty(Host.Errors);
    }

    static void Over(GameScene s)
    {
        // One life and one hit puts the round into game over.
        s.Score.HpPlay = 1;
        s.Score.AddChamPlayer(-1);
    }

    static int[] Saved() => SaveLoadManager.LoadPlayer();

    [Fact]
    public void GameOverOffersAContinueForFiveSecondsThenBanksTheRound()
    {
        var s = Play();
        s.Score.gold = 30;
        s.Score.score = 200;
        s.Score.HpPlay = 1;
        Ram(s);

        Assert.Equal(0, s.Score.HpPlay);
        // The ram took the last life: startGame becomes 3 and the continue panel counts down from
        // 5s.
        Assert.Equal(3, CtrScore.startGame);
        Assert.True(s.Score.onOffImagOver.activeSelf && s.Score.onoffConti.activeSelf);
        Assert.Equal("5s", s.Score.oveCoutime.text);
        Host.Step(4.8f);
        Assert.Equal("1", s.Score.oveCoutime.text);
        Assert.Equal(0, s.Score.goldIn);
        // By 7.3 s the panel is gone, gold 30 and score 200 have moved to goldIn and scoreIn and
        // been saved, and one full ad has shown.
        Host.Step(2.5f);
        Assert.False(s.Score.onoffConti.activeSelf);
        Assert.Equal((30, 200, 0, 0), (s.Score.goldIn, s.Score.scoreIn, s.Score.gold, s.Score.score));
        Assert.Equal(new[] { 30, 200 }, Saved()[..2]);
        Assert.Equal("Gold Up: 30", ScoreDisplay.InsDisplay.AzlOver.text);
        Assert.Equal(new[] { "ShowFull" }, GoogleAds.insgoogleAds.adsShown);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AMapReloadedAfterAGameOverOpensInTheMenuAndPlayStartsWithThreeLives()
    {
        var s = Play();
        Over(s);
        // continusCount(2) followed by playAgain loads a fresh scene.
        s.Score.continusCount(2);
        s.Tiles.playAgain();
        Host.Frame();
        var next = GameScene.Current;
        Assert.NotSame(s, next);
        // In the menu a ram does nothing: startGame stays 0, lives stay 3, and the enemies and the
        // player's collider stay off.
        Ram(next);
        Host.Step(3f);
        Assert.Equal((0, 3), (CtrScore.startGame, next.Score.HpPlay));
        Assert.False(next.ODich.activeSelf || next.Player.GetComponent<Collider>().enabled);

        next.Pilot.BtnPlay();
        Host.Frame();
        Assert.Equal((1, 3), (CtrScore.startGame, next.Score.HpPlay));
        Assert.True(next.ODich.activeSelf);
        Assert.False(next.Score.onOffImagOver.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PaidContinuePaysSavesAndRevivesWithThreeSecondsOfInvulnerability()
    {
        var s = Play();
        s.Score.goldIn = 500;
        Over(s);
        Host.Step(1f);
        // Continuing after 1 s pays 100 of the 500 gold and saves 400 at once.
        s.Score.BtnContinue();
        Host.Frame();

        Assert.Equal(400, s.Score.goldIn);
        Assert.Equal(400, Saved()[0]);
        Assert.Equal((3, 1), (s.Score.HpPlay, CtrScore.startGame));
        Assert.False(s.Score.onOffImagOver.activeSelf);
        var player = s.Player.GetComponent<Collider>();
        Assert.False(player.enabled);
        // Three seconds of invulnerability counted down from 3; afterwards the collider is back
        // and no ad shows.
        Assert.Equal("3", ScoreDisplay.InsDisplay.BatTu_s.text);
        Host.Step(3.1f);
        Assert.True(player.enabled);
        Assert.False(ScoreDisplay.InsDisplay.tableBatTu.activeSelf);
        Host.Step(3f);
        Assert.Equal(400, s.Score.goldIn);
        Assert.Empty(GoogleAds.insgoogleAds.adsShown);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheContinuePriceRisesAfterEachContinue()
    {
        var s = Play();
        s.Score.goldIn = 1000;
        // The price goes 100, 150, 250 over three continues; 1000 less their total of 500 leaves
        // 500.
        foreach (int price in new[] { 100, 150, 250 })
        {
            Over(s);
            Assert.Equal(price, s.Score.GolHoiSinh);
            Assert.Equal(price + " Gold", ScoreDisplay.InsDisplay.riceCntinue.text);
            s.Score.BtnContinue();
            Host.Frame();
        }
        Assert.Equal(1000 - 100 - 150 - 250, s.Score.goldIn);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AContinueRefusedForTooLittleGoldChangesNothingButTheFeedback()
    {
        var s = Play();
        // 99 gold is one short of the 100 price.
        s.Score.goldIn = 99;
        Over(s);
        s.Score.BtnContinue();
        Host.Step(0.3f);

        Assert.True(s.ParInfoGold.GetComponent<ParticleSceen>().parNotGold.isPlaying);
        // The gold hint drops to alpha 150 of 255 and the no-gold particles play. Gold, price,
        // lives, state and the save file are untouched.
        Assert.Equal(150, s.Score.chopImgGold.GetComponent<Image>().color.a * 255, 1);
        Assert.Equal((99, 100, 0, 3), (s.Score.goldIn, s.Score.GolHoiSinh, s.Score.HpPlay, CtrScore.startGame));
        Assert.True(s.Score.onoffConti.activeSelf);
        Assert.False(File.Exists(Path.Combine(SaveFolder, "saveInfo.txt")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ABeatenBossShowsTheWinTableFourSecondsLaterAndBanksTheRound()
    {
        var s = Play();
        // indexWin 4, and the boss's MaBoss is 7: killing it raises indexWin to 7.
        s.Score.BosWin.indexWin = 4;
        s.Score.gold = 40;
        // The speed item is switched on so that the win resetting it to 1 can be seen.
        s.Pilot.En_Speed2x();
        var boss = UnityEngine.Object.Instantiate(s.EnemyPrefab, s.CenterO.transform.position, Quaternion.identity).GetComponent<ememy>();
        boss.IsBoss = true;
        boss.MaBoss = 7;
        s.Tiles.lapdiem = 75;
        Host.Frame();
        boss.xulycham(100);
        Host.Frame();

        Assert.Equal(7, s.Score.BosWin.indexWin);
        Assert.Equal(1, s.Flight.itemSpeed);
        (int gold, int score) = (s.Score.gold, s.Score.score);
        // The win table appears between 3.9 and 4.1 s after the kill, with fireworks.
        Host.Step(3.9f);
        Assert.False(s.Score.WinMapHere.activeSelf);
        Host.Step(0.2f);
        Assert.True(s.Score.WinMapHere.activeSelf && s.Score.fireWorks.activeSelf);
        Assert.Equal(45, gold);
        Assert.Equal((gold, score, 0), (s.Score.goldIn, s.Score.scoreIn, s.Score.gold));
        Assert.Equal(new[] { gold, score }, Saved()[..2]);
        Assert.Equal(7, Saved()[7]);
        Assert.Equal(new[] { "ShowFull" }, GoogleAds.insgoogleAds.adsShown);
        // Unlock_Map(4) does not lower indexWin below 7.
        s.Score.Unlock_Map(4);
        Assert.Equal(7, s.Score.BosWin.indexWin);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AWinDuringTheContinuePanelWaitsForAPaidContinue()
    {
        var s = Play();
        s.Score.goldIn = 500;
        Over(s);
        // A win reported during game over waits: there is no table at 4.5 s, and none until the
        // continue is paid.
        s.Tiles.Table_Done();
        Host.Step(4.5f);
        Assert.False(s.Score.WinMapHere.activeSelf);
        s.Score.BtnContinue();
        Host.Step(4.1f);

        Assert.True(s.Score.WinMapHere.activeSelf);
        Assert.False(s.Score.onOffImagOver.activeSelf);
        // The paid continue cleared the game-over count, and the win counted once.
        Assert.Equal((400, 0), (s.Score.goldIn, CtrScore.cout_over));
        Assert.Equal(1, CtrScore.cout_win);
        s.Tiles.click_tieptuc();
        Assert.Equal((3, 1), (s.Score.HpPlay, CtrScore.startGame));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheWinTablesContinueGoesOnWithThreeLivesAndTheNextWinShowsAgain()
    {
        var s = Play();
        s.Score.HpPlay = 1;
        s.Tiles.Table_Done();
        Host.Step(4.1f);
        int stage = s.Tiles.lapdiem;
        // Continuing from the win table adds one to lapdiem, clears the table, restores three
        // lives and brings back the enemies.
        s.Tiles.click_tieptuc();

        Assert.Equal(stage + 1, s.Tiles.lapdiem);
        Assert.False(s.Score.WinMapHere.activeSelf || s.Score.fireWorks.activeSelf || s.Pilot.winBoss);
        Assert.Equal(3, s.Score.HpPlay);
        Assert.True(s.ODich.activeSelf);
        s.Tiles.Table_Done();
        Host.Step(4.1f);
        Assert.True(s.Score.WinMapHere.activeSelf);
        // The second win shows its table but no second ad.
        Assert.Single(GoogleAds.insgoogleAds.adsShown);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AdsShowOnTheFirstOfEveryThreeGameOversAndTwoWinsAndNoneWithNoAds()
    {
        var s = Play();
        var ads = GoogleAds.insgoogleAds.adsShown;
        var shown = new System.Collections.Generic.List<int>();
        // Kind 1 is a game over and kind 2 a win.
        foreach (int kind in new[] { 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2 })
        {
            s.Score.limit_Ads(kind);
            shown.Add(ads.Count);
        }
        // Game overs show an ad on the 1st, 4th and 7th call, and wins on the 1st, 3rd and 5th.
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 3, 4, 4, 5, 5, 6 }, shown);

        // After buying no ads, further calls show nothing, and both counters end at 1.
        s.Score.buyNoAds();
        foreach (int kind in new[] { 1, 1, 1, 2, 2 }) s.Score.limit_Ads(kind);
        Assert.Equal(6, ads.Count);
        Assert.Equal((1, 1), (CtrScore.cout_over, CtrScore.cout_win));
        Assert.Empty(Host.Errors);
    }
}
