/*
 * Tests the bullet pattern demo components by running them against real ParticleSystems. Systems
 * puts systems into a ParticleManager, which the demos emit into and steer. Live reads a system's
 * particles back, and Headings turns their velocities into sorted compass angles. Each test checks
 * emitted counts, directions or speeds after a frame or a timed step, and ends with Host.Errors
 * empty.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BulletPatternTests : GameTest
{
    static readonly Vector3 Target = new Vector3(10, 0, 0);

    static T New<T>(string name = "Demo") where T : Component => new GameObject(name).AddComponent<T>();

    static Transform At(Vector3 position)
    {
        var t = new GameObject("Target").transform;
        t.position = position;
        return t;
    }

    /// <summary>The scene's ParticleManager holding n particle systems.</summary>
    static ParticleSystem[] Systems(int n) =>
        New<ParticleManager>().particle = Enumerable.Range(0, n).Select(i => New<ParticleSystem>()).ToArray();

    /// <summary>
    /// The buffer is sized to particleCount so that GetParticles copies every live particle.
    /// </summary>
    static ParticleSystem.Particle[] Live(ParticleSystem ps)
    {
        var a = new ParticleSystem.Particle[ps.particleCount];
        ps.GetParticles(a);
        return a;
    }

    /// <summary>One bullet at the origin flying +z at 2.</summary>
    static void Shoot(ParticleSystem ps)
    {
        ps.Clear();
        ps.Emit(new ParticleSystem.EmitParams { position = Vector3.zero, velocity = new Vector3(0, 0, 2) }, 1);
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, actual.ToString());

    static Slider Bar(float max, float value)
    {
        var s = New<Slider>();
        (s.maxValue, s.value) = (max, value);
        return s;
    }

    /// <summary>
    /// Atan2(x, z) measures from +z toward +x, and adding 360 before the modulo maps the result
    /// into 0 to 360; for example, velocity (1, 0, 0) gives 90. Values are rounded to two decimals
    /// and sorted.
    /// </summary>
    static double[] Headings(ParticleSystem ps) => Live(ps)
        .Select(x => Math.Round((Mathf.Atan2(x.velocity.x, x.velocity.z) * Mathf.Rad2Deg + 360) % 360, 2)).OrderBy(h => h).ToArray();

    [Fact]
    public void CycleShotEmitsItsWaysAndExampleRotateTurnsThem()
    {
        var ps = Systems(1)[0];
        var shot = New<exampleCycleShot>();
        (shot.rows, shot.cols) = (8, 2);
        Host.Frame();
        Assert.Equal(Enumerable.Range(0, 16).Select(i => i / 2 * 45.0), Headings(ps));
        Assert.Equal(8, Live(ps).Count(x => Math.Abs(x.velocity.magnitude - 3.5f) < 1e-4f));

        New<exampleRotate>();
        // A 0.02-second frame of exampleRotate turns every heading by 4 degrees.
        Host.Frame(0.02f);
        Assert.Equal(Enumerable.Range(0, 16).Select(i => i / 2 * 45.0 + 4), Headings(ps));
        Assert.Empty(Host.Errors);
    }

    /// <summary>SetType takes the UI's option order; rows 5, cols 2; the muzzle faces +x.</summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 10)]
    [InlineData(2, 10)]
    [InlineData(3, 20)]
    [InlineData(4, 15)]
    [InlineData(5, 10)]
    [InlineData(6, 5)]
    [InlineData(7, 30)]
    public void ExampleShotFiresEachTypeAroundItsMuzzle(int option, int count)
    {
        var ps = Systems(1)[0];
        var shot = New<exampleShot>();
        // A 90-degree turn about y makes the muzzle face +x, so a volley centred on it has no y
        // speed and an average z speed of 0.
        shot.transform.rotation = Quaternion.Euler(0, 90, 0);
        shot.SetType(option);
        Host.Frame();
        var p = Live(ps);
        Assert.Equal(count, p.Length);
        Assert.All(p, x => Assert.Equal(0f, x.velocity.y, 4));
        Assert.Equal(0.0, p.Average(x => x.velocity.z), 4);
        // Just over a second later a second volley has doubled the count.
        Host.Step(1.01f);
        Assert.Equal(2 * count, ps.particleCount);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(typeof(exampleEmit), 5)]
    [InlineData(typeof(exampleCycleShot), 10)]
    [InlineData(typeof(exampleMultiWay), 10)]
    [InlineData(typeof(exampleSquareShot), 40)]
    [InlineData(typeof(exampleTriangleSpread), 55)]
    public void DemosShootEveryHalfSecondAndTheCounterShowsTheBullets(Type demo, int volley)
    {
        // The demo's number field is 1, so it fires into the second system, not the first.
        var ps = Systems(2)[1];
        var d = new GameObject("Muzzle").AddComponent(demo);
        demo.GetField("number").SetValue(d, 1);
        // exampleEmit gets count 5.7 and is expected to fire 5 per volley.
        if (d is exampleEmit e) { e.SetCount(5.7f); e.SetRepeatTime(0.5f); }
        var extra = New<ParticleSystem>();
        extra.Emit(3);
        var counter = New<particleCounter>();
        (counter.counterText, counter.additionParticleSystem) = (New<Text>(), new[] { extra });

        // In 0.55 seconds each demo fires twice, and the counter adds the 3 particles of the extra
        // system to the text.
        Host.Step(0.55f);
        Assert.Equal(2 * volley, ps.particleCount);
        Assert.Equal("BulletCount  " + (2 * volley + 3), counter.counterText.text);
        Assert.Empty(Host.Errors);
    }

    /// <summary>The controller steers system (int)number.value; system 0 is left alone.</summary>
    [Theory]
    [InlineData(0, 0, 0, 2)]
    [InlineData(1, 60, 0.0349f, 1.9997f)]
    [InlineData(2, 360, 2, 0)]
    [InlineData(3, 60, 0, 3)]
    [InlineData(4, 60, 10, 2)]
    public void VectorControllerSteersTheChosenSystem(int option, float speed, float vx, float vz)
    {
        var ps = Systems(2);
        Shoot(ps[0]);
        Shoot(ps[1]);
        var c = New<exampleVectorController>();
        (c.Target, c.number, c.speed, c.type) = (At(Target), Bar(1, 1), Bar(1000, speed), New<Dropdown>());
        c.type.value = option;
        Host.Frame();
        // Examples: option 1 at speed 60 turns the 2-speed bullet 1 degree toward +x, giving 2·sin
        // 1° ≈ 0.0349; option 2 at 360 points it straight at the target.
        Near(new Vector3(vx, 0, vz), Live(ps[1])[0].velocity);
        Near(new Vector3(0, 0, 2), Live(ps[0])[0].velocity);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SteeringDemosChangeTheLiveBullets()
    {
        var ps = Systems(1)[0];
        var target = At(Target);
        Shoot(ps);
        var towards = New<exampleRotateTowards>();
        towards.target = target;
        Host.Frame();
        // One frame turns the bullet 3.6 degrees toward the target at +x.
        Near(Quaternion.Euler(0, 3.6f, 0) * new Vector3(0, 0, 2), Live(ps)[0].velocity);
        towards.enabled = false;

        Shoot(ps);
        var push = New<exampleParticleAddVector>();
        push.slider = Bar(100, 60);
        // While the middle button is held, z speed rises from 2 to 3 and the slider drains from 60
        // to 59; releasing it refills the slider to 60.
        Input.SetMouseButton(2, true);
        Host.Frame();
        Near(new Vector3(0, 0, 3), Live(ps)[0].velocity);
        Assert.Equal(59, push.slider.value);
        Input.SetMouseButton(2, false);
        Host.Frame();
        Assert.Equal(60, push.slider.value);

        Shoot(ps);
        At(new Vector3(0, 0, -10)).tag = "Player";
        // The Player-tagged target at z -10 reverses the bullet to (0, 0, -2).
        var look = ps.gameObject.AddComponent<exampleParticleLookat>();
        Host.Frame();
        Near(new Vector3(0, 0, -2), Live(ps)[0].velocity);
        look.enabled = false;

        Shoot(ps);
        var c = New<exampleVectorController>();
        (c.Target, c.number) = (target, Bar(1, 0));
        // LookPositiion aims at the target while keeping speed 2, and llla sets the velocity equal
        // to the target vector (10, 0, 0).
        c.LookPositiion();
        Near(new Vector3(2, 0, 0), Live(ps)[0].velocity);
        c.llla();
        Near(Target, Live(ps)[0].velocity);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// CountUp is private, so it can only be reached by a message; count records how many arrived.
    /// </summary>
    public class Tally : MonoBehaviour
    {
        public int count;
        void CountUp() => count++;
    }

    [Fact]
    public void PasterMuzzleForceAndHealthDemosDoTheirPart()
    {
        var ship = New<examplePaster>();
        var paster = ship.paster = New<particlePaster>();
        // Becoming visible adds the ship's transform to the paster's targets, and becoming
        // invisible removes it.
        ship.SendMessage("OnBecameVisible");
        Assert.Equal(new[] { ship.transform }, paster.targets);
        ship.SendMessage("OnBecameInvisible");
        Assert.Empty(paster.targets);

        var m = New<exampleMuzzleRotation>();
        (m.muzzule, m.target, m.rotate, m.lookat) = (At(Vector3.zero), At(new Vector3(0, 0, -5)), Bar(360, 90), New<Toggle>());
        m.lookat.isOn = false;
        // With lookat off, a bar at 90 turns the muzzle to face +x within a second; with lookat
        // on, the muzzle faces the target at z -5.
        Host.Step(1);
        Near(Vector3.right, m.muzzule.forward);
        m.lookat.isOn = true;
        Host.Frame();
        Near(Vector3.back, m.muzzule.forward);

        var rock = GameScene.Make("Rock", null, typeof(exampleRandomForce));
        var rb = rock.GetComponent<exampleRandomForce>().rb = rock.AddComponent<Rigidbody>();
        rock.SetActive(true);
        // Activation must push the rock off zero, with each velocity component within ±10.
        Assert.True(rb.velocity != Vector3.zero && new[] { rb.velocity.x, rb.velocity.y, rb.velocity.z }.All(a => Math.Abs(a) <= 10));

        var tally = New<Tally>();
        tally.tag = "GameController";
        var area = New<exampleEnemyHealth>();
        area.health = 2;
        Host.Frame();
        // Two Damage messages use up health 2, and within 0.1 seconds the area has deactivated and
        // sent CountUp once.
        area.SendMessage("Damage");
        area.SendMessage("Damage");
        Host.Step(0.1f);
        Assert.Equal(1, tally.count);
        Assert.False(area.gameObject.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
