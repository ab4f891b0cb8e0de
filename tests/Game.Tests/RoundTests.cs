/*
 * Drives whole rounds through the test host: each case builds a round with Round, usually starts
 * it with BtnPlay, feeds input through the fake Input and EventSystem calls, then advances
 * simulated time with Host.Step or Host.Frame. It checks the resulting positions, energy, score
 * and objects. Playing and Add wrap the common setup of a started round and a wired component.
 * Every case ends by asserting that Host.Errors is empty, so an error logged during the frames
 * fails the case even when the other checks pass.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>A round in play, its first enemy out of the spawner.</summary>
    static GameScene Playing()
    {
        var s = Round();
        s.Pilot.BtnPlay();
        Host.Step(3 / 60f);
        return s;
    }

    /// <summary>
    /// Creates an object carrying T via GameScene.Make and returns the component after
    /// GameScene.Wire; callers set its fields and activate its object themselves, as the follower
    /// and Esc cases do.
    /// </summary>
    static T Add<T>(string name) where T : Component
    {
        var g = GameScene.Make(name, null, typeof(T));
        return GameScene.Wire(g.GetComponent<T>());
    }

    [Fact]
    public void ThePlayerFliesSteeredByTheJoystickAndTheControlsAnswer()
    {
        var s = Round();
        s.Flight.tile = 1;
        s.Flight.SiderCtrlSpeed(40);
        var follow = Add<ForCamera>("Follower");
        follow.playMove = s.Player.transform;
        follow.speed = 1;
        // The follower starts at (0, 15, -20); the later check expects it to settle within 0.2 of
        // an offset of (0, 5, -20) from the player.
        follow.transform.position = new Vector3(0, 15, -20);
        follow.gameObject.SetActive(true);
        s.Pilot.BtnPlay();
        Host.Frame();
        Vector3 start = s.Player.transform.position, cam = s.Camera.transform.position;

        // A press 300 pixels to the right makes the stick read exactly Vector3.right, so the stick
        // reports a unit direction rather than the raw pixel offset.
        var press = new PointerEventData(EventSystem.current) { position = new Vector2(300, 0) };
        Input.SetMouseButton(0, true);
        s.Stick.OnPointerDown(press);
        Assert.Equal(Vector3.right, s.Stick.inputVector);
        Host.Step(1);
        Vector3 p = s.Player.transform.position;
        // With no boost the player covers 5 units forward in one second; 0.2 allows for frame
        // rounding.
        Assert.Equal(start.z + 5, p.z, 0.2f);
        Assert.True(p.x > start.x + 1);
        // Steering right banks the player, and the roll reads between 270 and 359 degrees, a
        // negative z angle wrapped into the 0–360 range.
        Assert.InRange(s.Player.transform.eulerAngles.z, 270, 359);
        s.Stick.OnPointerUp(press);
        Input.SetMouseButton(0, false);
        Assert.Equal(Vector3.zero, s.Stick.inputVector);

        // Steering now comes from the Horizontal axis instead of the stick, and En_Speed2x doubles
        // forward speed: two seconds at 2 × 5 units per second give the 20 units checked below.
        Input.SetAxis("Horizontal", 1);
        s.Pilot.En_Speed2x();
        Host.Step(2);
        Assert.Equal(p.z + 20, s.Player.transform.position.z, 0.2f);
        Assert.InRange(s.Player.transform.position.x, 11, 12.1f);
        // The camera must have moved more than 10 units forward, and the follower must have kept
        // its offset behind the player.
        Assert.True(s.Camera.transform.position.z > cam.z + 10);
        Assert.True(Vector3.Distance(new Vector3(0, 5, -20), follow.transform.position - s.Player.transform.position) < 0.2f);

        // A trigger tagged ham is placed around the player; half a second inside it must bring x
        // from about 11–12 down to 6–7.1, and playToCeter must then bring it to 0–1.1.
        var tunnel = GameScene.Make("Tunnel", null, typeof(BoxCollider));
        tunnel.tag = "ham";
        tunnel.GetComponent<BoxCollider>().isTrigger = true;
        tunnel.GetComponent<BoxCollider>().size = new Vector3(40, 40, 400);
        tunnel.transform.position = s.Player.transform.position;
        tunnel.SetActive(true);
        Host.Step(0.5f);
        Assert.InRange(s.Player.transform.position.x, 6, 7.1f);
        s.Flight.playToCeter();
        Host.Step(0.5f);
        Assert.InRange(s.Player.transform.position.x, 0, 1.1f);

        var menu = new GameObject("Menu");
        var esc = Add<esc_menu>("Esc");
        esc.menu = menu;
        esc.gameObject.SetActive(true);
        // Escape toggles the menu: the first press opens it, the key is released for a frame, and
        // a second press closes it, so each toggle comes from a fresh press.
        Input.SetKey(KeyCode.Escape, true);
        Host.Frame();
        Assert.True(menu.activeSelf);
        Input.SetKey(KeyCode.Escape, false);
        Host.Frame();
        Input.SetKey(KeyCode.Escape, true);
        Host.Frame();
        Assert.False(menu.activeSelf);

        // The ball has no gravity, so its velocity comes only from the drag; with Mouse X at 1 and
        // speedX 3, its speed along the camera's right axis must be 3.
        var ball = GameScene.Make("Ball", null, typeof(Rigidbody), typeof(Swipe));
        ball.GetComponent<Rigidbody>().useGravity = false;
        ball.GetComponent<Swipe>().theCam = s.Camera;
        ball.GetComponent<Swipe>().speedX = 3;
        ball.SetActive(true);
        var preview = GameScene.Make("Preview", null, typeof(DragReview));
        preview.SetActive(true);
        Input.SetAxis("Mouse X", 1);
        ball.SendMessage("OnMouseDrag");
        preview.SendMessage("OnMouseDrag");
        Assert.Equal(3, Vector3.Dot(ball.GetComponent<Rigidbody>().velocity, s.Camera.transform.right), 3);
        // The preview's yaw must come to 360 - 500 × Deg2Rad, about 351.27 degrees, after the
        // single drag call.
        Assert.Equal(360 - 500 * Mathf.Deg2Rad, preview.transform.eulerAngles.y, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HoldingFireShowsTheWeaponAndDrainsEnergyReleasingRefillsIt()
    {
        var s = Playing();
        // AudioEnegry keeps a record of the clips it played, so the full-energy clip and then the
        // empty-energy clip can be checked in order.
        var sound = s.Sound.GetComponent<AudioManager>().AudioEnegry;
        var weapon = s.Planes[0].transform.GetChild(0).gameObject;
        // Two seconds of play fill energy to its cap of 300; the range up to 304 allows for one
        // frame of overshoot at the refill rate.
        Host.Step(2);
        Assert.InRange(s.Score.energy, 300, 304);
        Assert.Equal(new[] { s.Score.fullEnergyClip }, sound.played);

        float full = s.Score.energy;
        // Holding the button shows the weapon and drains 100 per second, so one second takes
        // energy from full to full − 100.
        Input.SetMouseButton(0, true);
        Host.Step(1);
        Assert.True(weapon.activeSelf);
        Assert.Equal(full - 100, s.Score.energy, 2);
        Assert.NotEmpty(Object.FindObjectsOfType<MoveLaser>());
        // A further 2.5 seconds passes the 3 seconds that empty a full bar, so by then the weapon
        // is hidden and the empty-energy clip was the last one played.
        Host.Step(2.5f);
        Assert.False(weapon.activeSelf);
        Assert.Equal(s.Score.endEnergyWhite, sound.played[^1]);

        // Releasing the button refills at 200 per second: 0.5 seconds adds 100.
        Input.SetMouseButton(0, false);
        float empty = s.Score.energy;
        Host.Step(0.5f);
        Assert.Equal(empty + 100, s.Score.energy, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AnEnemyChasesTakesHitsPaysAndIsDestroyed()
    {
        var s = Playing();
        s.Score.goldIn = 2000;
        // This is the enemy the spawner released during Playing; chasing the player lowers its z.
        var enemy = Object.FindObjectOfType<ememy>();
        float spawnZ = enemy.transform.position.z;
        Host.Step(3);
        Assert.True(enemy.transform.position.z < spawnZ);
        Assert.Equal(3, Lv_DichCtrl.Updich.capDich);

        Input.SetMouseButton(0, true);
        // Fire is held until the enemy's hp reaches zero. The loop is capped at 300 frames, so a
        // kill that never happens fails the asserts instead of hanging the run.
        for (int i = 0; i < 300 && enemy.HpEmemy > 0; i++) Host.Frame();
        Input.SetMouseButton(0, false);
        // One kill gives a score of 3 + 5 × 2 = 13 and gold 5, and counts one death; the display
        // shows the same score and capDoX at level 1.
        Assert.Equal((3 + 5 * 2, 5, 1), (s.Score.score, s.Score.gold, s.Score.EnemyDie2));
        var display = s.Manager.GetComponent<ScoreDisplay>();
        Assert.Equal("Score 13", display.score.text);
        Assert.Equal(s.Score.capDoX + " x 1", display.level.text);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));

        // The dying enemy lingers for a while. After 2.6 seconds it is gone, and gold still equals
        // 5 per death, so its removal pays nothing more.
        Host.Step(2.6f);
        Assert.True(enemy == null);
        Assert.Equal(5 * s.Score.EnemyDie2, s.Score.gold);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("nuoc", "ememy.prefabChamNuoc(Clone)")]
    [InlineData("NenDat", "ememy.prefabChamDat(Clone)")]
    public void WaterOrGroundKillsAnEnemyAtOnceWithASplash(string tag, string splash)
    {
        var s = Playing();
        var surface = GameScene.Make("Surface", null, typeof(BoxCollider));
        surface.tag = tag;
        surface.GetComponent<BoxCollider>().isTrigger = true;
        surface.GetComponent<BoxCollider>().size = new Vector3(400, 2, 400);
        surface.SetActive(true);
        // One frame on the tagged surface is enough: the enemy is destroyed, that tag's splash
        // appears, and no gold is paid for this death.
        var enemy = ((GameObject)Object.Instantiate(s.EnemyPrefab, new Vector3(0, 1, 30), Quaternion.identity)).GetComponent<ememy>();
        Host.Frame();
        Assert.True(enemy == null);
        Assert.NotNull(GameObject.Find(splash));
        Assert.Equal(0, s.Score.gold);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EnergyStaysBetweenZeroAndItsCap()
    {
        var s = Playing();
        float low = float.MaxValue, high = 0;
        for (int i = 0; i < 1200; i++)
        {
            // The button is held in frames 0–299 of every 400 and released for the other 100,
            // three cycles in all, so energy both runs out and refills.
            Input.SetMouseButton(0, i % 400 < 300);
            Host.Frame();
            low = Mathf.Min(low, s.Score.energy);
            high = Mathf.Max(high, s.Score.energy);
        }
        // Energy never goes below zero (2 allows for rounding) and tops out at 300 plus at most
        // one frame's refill at 200 per second.
        Assert.InRange(low, 0, 2);
        Assert.InRange(high, 300, 300 + 200 * Time.deltaTime);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PointsPastCapDoX99RaiseTheLevelUpTo18()
    {
        var s = Playing();
        // On a new round, AddPoints(97) brings capDoX to 99 at level 1. The next call, even with
        // zero points, rolls capDoX to 1 and raises the level to 2 with LvUpSpeed 1.2.
        s.Score.AddPoints(97);
        Assert.Equal((99, 1), (s.Score.capDoX, s.Score.X_lv));
        s.Score.AddPoints(0);
        Assert.Equal((1, 2, 1.2f), (s.Score.capDoX, s.Score.X_lv, s.Flight.LvUpSpeed));
        // Starting from level 17 tests the top: another 97 points reach level 18 with LvUpSpeed 4,
        // and 50 more leave capDoX at 99 and the level at 18.
        s.Score.X_lv = 17;
        s.Score.AddPoints(97);
        Assert.Equal((99, 18, 4f), (s.Score.capDoX, s.Score.X_lv, s.Flight.LvUpSpeed));
        s.Score.AddPoints(50);
        Assert.Equal((99, 18), (s.Score.capDoX, s.Score.X_lv));
        Assert.Equal("99 x 18", s.Manager.GetComponent<ScoreDisplay>().level.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AKillCrashesAndPaysItsGoldOnceHoweverManyHitsFollow()
    {
        var s = Playing();
        var enemy = Object.FindObjectOfType<ememy>();
        // A killing hit of 3 crashes the enemy: gravity turns on, a Smoke child appears, and the
        // renderer switches to the second material of bosCtrSup.
        enemy.xulycham(3);
        Assert.True(enemy.GetComponent<Rigidbody>().useGravity);
        Assert.Equal("Smoke(Clone)", enemy.transform.GetChild(0).name);
        Assert.Same(enemy.GetComponent<bosCtrSup>().material[1], enemy.GetComponent<Renderer>().sharedMaterial);
        // Hits of every kind after the kill must not pay again: gold stays 5, one death is
        // counted, and the score is 13 as for a single kill.
        enemy.xulycham(1);
        enemy.LineLaseAtt(1);
        enemy.xulychamB(1);
        Host.Frame();
        Assert.True(enemy == null);
        Assert.Equal((5, 1), (s.Score.gold, s.Score.EnemyDie2));
        Assert.Equal(3 + 5 * 2, s.Score.score);
        Assert.Empty(Host.Errors);
    }
}
