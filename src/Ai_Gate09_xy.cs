/*
 * Each frame, unless the game is paused, the object eases its x and y toward the "PlayerWipe"
 * object plus the offset ememyPos, and keeps its own z. giuKcChieuY and giuKcChieuX then adjust
 * ememyPos.y and ememyPos.x so the object stays about 5 to 5.5 units to one side of the target.
 * DoiBienDo chooses that side from the target's position. Past x = ±16, the x offset is pushed
 * back inward. Start must run first, because Update relies on the target it looks up.
 */
using UnityEngine;

public class Ai_Gate09_xy : MonoBehaviour
{
    GameObject target;
    public Vector3 tagerPos;
    public Vector3 ememyPos;
    public float vertical;
    public float rateDong;
    Vector3 Angles;
    public float caoThap;
    public float tocDoFollowZ;
    public Vector2 posTranfom;
    public float rightLeft = 1f;

    float khoanCach_z;
    public float khoanCachY;
    public float khoanCachX;
    float khoanCachXTru;

    public bool Swich_Xai;
    bool Swich_Yai;
    float radomX;


    void Start()
    {
        // The lookup runs once, and Update reads target.transform on every frame after it.
        target = GameObject.Find("PlayerWipe");
    }
    void Update()
    {
        if (Time.timeScale == 0) return;
        // The Lerp factor is deltaTime × tocDoFollowZ. At 60 fps with tocDoFollowZ 3, t is 0.05,
        // so each frame closes 5% of the remaining gap. Vector3.Lerp clamps t at 1, so a large
        // factor snaps straight to the goal.
        tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
        // Only x and y come from the Lerp, so ememyPos.z has no effect on the position.
        transform.position = new Vector3(tagerPos.x, tagerPos.y, transform.position.z);

        // The offsets changed below only take effect in the next frame's Lerp, because the
        // position has already been written.
        giuKcChieuY();
        giuKcChieuX();
        DoiBienDo();

        // Each frame the object stays past the edge, the offset moves by rightLeft. With the
        // default of 1 that is one unit per frame, until the eased position comes back inside.
        if (transform.position.x <= -16f)
        {
            ememyPos.x += rightLeft;
        }
        if (transform.position.x >= 16f)
        {
            ememyPos.x -= rightLeft;
        }

    }
    /// <summary>
    /// Measures the z gap from the parent's position to the target. It raises ememyPos.z by 2 at a
    /// gap of 20 or less and lowers it by 0.4 at 80 or more. It needs transform.parent to exist.
    /// </summary>
    void KCach_z()
    {
        khoanCach_z = transform.parent.position.z - target.transform.position.z;
        if (khoanCach_z <= 20)
        {
            ememyPos.z += 2f;
        }
        if (khoanCach_z >= 80)
        {
            ememyPos.z -= 0.4f;
        }
    }
    /// <summary>
    /// With Swich_Yai true, the object is held 5 to 5.5 units below the target. A gap above -5
    /// lowers the offset by 0.5 per frame, and a gap below -5.5 raises it by 0.2. Between the two,
    /// nothing changes.
    /// </summary>
    void giuKcChieuY()
    {
        khoanCachY = transform.position.y - target.transform.position.y;
        if (Swich_Yai)
        {
            if (khoanCachY > -5f)
            {
                // The floor is checked before each step, so it can be passed by up to one step.
                // For example, an offset of -5.8 becomes -6.3 and then stops.
                if (ememyPos.y <= -6)
                {
                    return;
                }
                else
                {
                    ememyPos.y -= 0.5f;
                }
            }
            else if (khoanCachY < -5.5f)
            {
                if (khoanCachY < 0f)
                {
                    ememyPos.y += 0.2f;
                }
                else
                {
                    ememyPos.y -= 0.3f;
                }
            }
        }
        else
        {
            // This mirrors the branch above: the object is held 5 to 5.5 units above the target,
            // and the offset is capped near +6.
            if (khoanCachY < 5f)
            {
                if (ememyPos.y >= 6)
                {
                    return;
                }
                else
                {
                    ememyPos.y += 0.5f;
                }
            }
            else if (khoanCachY > 5.5f)
            {
                if (khoanCachY > 0f)
                {
                    ememyPos.y -= 0.2f;
                }
                else
                {
                    ememyPos.y += 0.3f;
                }
            }
        }
    }
    /// <summary>
    /// Same scheme as giuKcChieuY, but for x, with inclusive bounds at -5, -5.5, 5 and 5.5.
    /// Swich_Xai true keeps the object to the left of the target, and false keeps it to the right.
    /// </summary>
    void giuKcChieuX()
    {
        khoanCachX = transform.position.x - target.transform.position.x;
        if (Swich_Xai)
        {
            if (khoanCachX >= -5f)
            {
                if (ememyPos.x <= -6)
                {
                    return;
                }
                else
                {
                    ememyPos.x -= 0.5f;
                }
            }
            else if (khoanCachX <= -5.5f)
            {
                if (khoanCachX < 0f)
                {
                    ememyPos.x += 0.2f;
                }
                else
                {
                    ememyPos.x -= 0.3f;
                }
            }
        }
        else
        {
            if (khoanCachX <= 5f)
            {
                if (ememyPos.x >= 6)
                {
                    return;
                }
                else
                {
                    ememyPos.x += 0.5f;
                }
            }
            else if (khoanCachX >= 5.5f)
            {
                if (khoanCachX > 0f)
                {
                    ememyPos.x -= 0.2f;
                }
                else
                {
                    ememyPos.x += 0.3f;
                }
            }
        }
    }
    /// <summary>
    /// Both flags use hysteresis. Target x above 1 sets Swich_Xai and below -1 clears it. Target y
    /// above 14 sets Swich_Yai and below 12 clears it. In between, the previous side is kept, so
    /// the object does not flip back and forth near zero.
    /// </summary>
    void DoiBienDo()
    {
        if (target.transform.position.x > 1f)
        {
            Swich_Xai = true;
        }
        else if (target.transform.position.x < -1f)
        {
            Swich_Xai = false;
        }
        if (target.transform.position.y > 14f)
        {
            Swich_Yai = true;
        }
        else if (target.transform.position.y < 12)
        {
            Swich_Yai = false;
        }

    }
}
