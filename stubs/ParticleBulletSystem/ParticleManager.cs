// Stands in for the core of a third-party bullet-pattern asset (ParticleManager and particlePaster), written from
// the call sites in its demo scripts (example*.cs, particleCounter.cs, examplePaster.cs); not the asset's own code.
// Patterns lie in the transform's local XZ plane (around its up axis, forward = 0 degrees), as the demos' muzzles
// turn about Y. "rows" are the directions or points of a figure, "cols" the layers, each layer faster by speedRate
// and bigger by sizeRate.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public static ParticleManager manager;

    public ParticleSystem[] particle;

    void Awake()
    {
        manager = this;
    }

    /// <summary>count particles with the system's own defaults.</summary>
    public void Emit(int number, int count)
    {
        particle[number].Emit(count);
    }

    /// <summary>One particle along tr.forward; lifetime is the system's own.</summary>
    public void Emit_OneShot(int number, Transform tr, float speed, float size)
    {
        var e = new ParticleSystem.EmitParams { position = tr.position, velocity = tr.forward * speed, startSize = size };
        particle[number].Emit(e, 1);
    }

    /// <summary>rows ways fanned evenly over figureSize degrees centred on forward, cols layers.</summary>
    public void Emit_MultiWay(int number, Transform tr, float speed, float speedRate, float size, float sizeRate,
        float figureSize, float lifeTime, int rows, int cols)
    {
        for (int r = 0; r < rows; r++)
        {
            float angle = rows > 1 ? -figureSize / 2 + figureSize * r / (rows - 1) : 0;
            Layers(number, tr.position, Dir(tr, angle), speed, speedRate, size, sizeRate, lifeTime, cols);
        }
    }

    /// <summary>rows ways evenly round the full circle (360/rows apart, the first on forward), cols layers.</summary>
    public void Emit_CycleShot(int number, Transform tr, float speed, float speedRate, float size, float sizeRate,
        float lifeTime, int rows, int cols)
    {
        for (int r = 0; r < rows; r++)
            Layers(number, tr.position, Dir(tr, 360f * r / rows), speed, speedRate, size, sizeRate, lifeTime, cols);
    }

    /// <summary>rows particles on a circle of radius figureSize round the transform, all moving forward; cols layers.</summary>
    public void Emit_RingShot(int number, Transform tr, float speed, float speedRate, float size, float sizeRate,
        float figureSize, float lifeTime, int rows, int cols)
    {
        for (int r = 0; r < rows; r++)
            Layers(number, tr.position + Dir(tr, 360f * r / rows) * figureSize, tr.forward,
                speed, speedRate, size, sizeRate, lifeTime, cols);
    }

    /// <summary>rows particles along forward, particle i at speed + speedRate*i and size + sizeRate*i.</summary>
    public void Emit_MultiSpeed(int number, Transform tr, float speed, float speedRate, float size, float sizeRate,
        float lifeTime, int rows)
    {
        Layers(number, tr.position, tr.forward, speed, speedRate, size, sizeRate, lifeTime, rows);
    }

    /// <summary>
    /// A square outline that grows as it flies: rows particles a side (4*rows), velocities on the square with
    /// corners (+-1, 0, +-1)*speed in the transform's frame, so a side's middle moves at speed.
    /// </summary>
    public void Emit_SquareShot(int number, Transform tr, float speed, float size, float lifeTime, int rows)
    {
        Vector3[] c = { new Vector3(-1, 0, 1), new Vector3(1, 0, 1), new Vector3(1, 0, -1), new Vector3(-1, 0, -1) };
        for (int s = 0; s < 4; s++)
            for (int i = 0; i < rows; i++)
                One(number, tr.position, tr.rotation * Vector3.Lerp(c[s], c[(s + 1) % 4], (float)i / rows) * speed, size, lifeTime);
    }

    /// <summary>
    /// A filled triangle pointing forward: row r (0 = apex) holds r+1 particles, moves forward at
    /// speed + speedRate*(rows-1-r), and its particles sit (j - r/2)*speedRate*figureSize apart sideways.
    /// </summary>
    public void Emit_TriangleShot(int number, Transform tr, float speed, float speedRate, float size,
        float figureSize, float lifeTime, int rows)
    {
        Triangle(number, tr, tr.rotation, speed, speedRate, size, figureSize, lifeTime, rows);
    }

    /// <summary>cols triangles as Emit_TriangleShot, spread evenly round the circle (360/cols apart, the first forward).</summary>
    public void Emit_TriangleSpread(int number, Transform tr, float speed, float speedRate, float size,
        float figureSize, float lifeTime, int rows, int cols)
    {
        for (int k = 0; k < cols; k++)
            Triangle(number, tr, tr.rotation * Quaternion.AngleAxis(360f * k / cols, Vector3.up),
                speed, speedRate, size, figureSize, lifeTime, rows);
    }

    /// <summary>Turns every live particle's velocity by angle degrees about the world axis (up unless given).</summary>
    public void Vector_Rotate(int number, float angle)
    {
        Vector_Rotate(number, angle, Vector3.up);
    }

    public void Vector_Rotate(int number, float angle, Vector3 axis)
    {
        Quaternion q = Quaternion.AngleAxis(angle, axis);
        Change(particle[number], null, p => q * p.velocity);
    }

    /// <summary>
    /// Turns each velocity toward the target by at most turns*360 degrees (0.5 = half a turn), keeping its speed.
    /// </summary>
    public void Vector_RotateTowards(int number, float turns, Vector3 target)
    {
        float max = turns * 360f;
        Change(particle[number], null, p =>
        {
            Vector3 to = target - p.position;
            float angle = Vector3.Angle(p.velocity, to);
            if (angle <= max) return to.normalized * p.velocity.magnitude;
            Vector3 axis = Vector3.Cross(p.velocity, to);
            if (axis.sqrMagnitude < 1e-10f) axis = Vector3.up;
            return Quaternion.AngleAxis(max, axis) * p.velocity;
        });
    }

    /// <summary>Adds speed along each velocity's own direction.</summary>
    public void Vector_AddSpeed(int number, float speed)
    {
        Change(particle[number], null, p => p.velocity + p.velocity.normalized * speed);
    }

    public void Vector_AddVelocity(int number, Vector3 velocity)
    {
        Change(particle[number], null, p => p.velocity + velocity);
    }

    /// <summary>Points each velocity at the position, keeping its speed.</summary>
    public void Vector_LookPosition(int number, Vector3 position)
    {
        Vector_LookPosition(particle[number], position, null);
    }

    public void Vector_LookPosition(ParticleSystem system, Vector3 position, ParticleSystem.Particle[] particles)
    {
        Change(system, particles, p => (position - p.position).normalized * p.velocity.magnitude);
    }

    /// <summary>Sends each particle at the target: its velocity becomes target - position (there in one second).</summary>
    public void Vector_SetVelocity(int number, Vector3 target)
    {
        Change(particle[number], null, p => target - p.position);
    }

    static Vector3 Dir(Transform tr, float angle)
    {
        return tr.rotation * (Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward);
    }

    void Layers(int number, Vector3 pos, Vector3 dir, float speed, float speedRate, float size,
        float sizeRate, float lifeTime, int count)
    {
        for (int c = 0; c < count; c++)
            One(number, pos, dir * (speed + speedRate * c), size + sizeRate * c, lifeTime);
    }

    void Triangle(int number, Transform tr, Quaternion rot, float speed, float speedRate, float size,
        float figureSize, float lifeTime, int rows)
    {
        for (int r = 0; r < rows; r++)
            for (int j = 0; j <= r; j++)
                One(number, tr.position, rot * new Vector3((j - r / 2f) * speedRate * figureSize, 0,
                    speed + speedRate * (rows - 1 - r)), size, lifeTime);
    }

    void One(int number, Vector3 pos, Vector3 velocity, float size, float lifeTime)
    {
        var e = new ParticleSystem.EmitParams { position = pos, velocity = velocity, startSize = size, startLifetime = lifeTime };
        particle[number].Emit(e, 1);
    }

    static void Change(ParticleSystem system, ParticleSystem.Particle[] buffer, Func<ParticleSystem.Particle, Vector3> velocity)
    {
        buffer = buffer ?? new ParticleSystem.Particle[system.particleCount];
        int n = system.GetParticles(buffer);
        for (int i = 0; i < n; i++) buffer[i].velocity = velocity(buffer[i]);
        system.SetParticles(buffer, n);
    }
}

/// <summary>Keeps the transforms registered with it (examplePaster registers its own while it is on screen).</summary>
public class particlePaster : MonoBehaviour
{
    public List<Transform> targets = new List<Transform>();

    public void Add(Transform target)
    {
        if (!targets.Contains(target)) targets.Add(target);
    }

    public void Remove(Transform target)
    {
        targets.Remove(target);
    }
}
