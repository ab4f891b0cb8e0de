/*
 * Moves an enemy toward the "PlayerWipe" object plus an offset ememyPos and a wobble PosSinCos,
 * easing with Lerp each frame. After each move, KCach_z, giuKcChieuY and giuKcChieuX nudge the
 * offset to keep set distances from the player, and DoiBienDo picks which side to hold. Once
 * HpEmemy on the ememy component reaches 0, the enemy drifts in x and z at a random x offset and
 * spins. Nothing runs while timeScale is 0.
 */
using UnityEngine;

public class ai_12Ham : MonoBehaviour {
    private GameObject target;
    public Vector3 tagerPos;
    public Vector3 ememyPos;
    private Vector3 PosSinCos;
    public float vertical;
    public float rateDong;
    private Vector3 Angles;
    public float caoThap;
    public float tocDoFollowZ;
    public Vector2 posTranfom;
    private float khoanCachZ = 0;
    public float khoanCachY = 0;
    public float khoanCachX = 0;
    private float khoanCachXTru = 0;
    public bool Swich_Xai = false;
    private bool Swich_Yai = false;
    public float rightLeft = 1;
    private int radomX;
    private int radomY;
    private int radomZ;

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        // The integer Random.Range gives -8 to 7. These values become the dead-state x offset and
        // the per-frame spin angles.
        radomX = Random.Range(-8, 8);
        radomY = Random.Range(-8, 8);
        radomZ = Random.Range(-8, 8);
    }
    void Update () {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (GetComponent<ememy>().HpEmemy > 0)
        {
            // Each frame closes the fraction deltaTime × tocDoFollowZ of the gap; for example,
            // 0.02 × 5 moves 10% of the way. The move uses last frame's offset, because the
            // helpers below update it afterwards.
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos + PosSinCos, Time.deltaTime * tocDoFollowZ);

            transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);


            // Each frame adds a sine or cosine step scaled by deltaTime, so the wobble swings back
            // and forth instead of growing steadily. x and y use different frequencies.
            PosSinCos.x += Mathf.Sin(Time.realtimeSinceStartup * vertical * 0.5f) * rateDong * Time.deltaTime;
            PosSinCos.y += Mathf.Cos(Time.realtimeSinceStartup * vertical * 0.75f) * rateDong * Time.deltaTime;

            KCach_z();
            giuKcChieuY();
            giuKcChieuX();
            DoiBienDo();
            // Whenever the enemy passes 16 units either side of x = 0, the offset is pushed back
            // toward the middle by rightLeft per frame.
            if(transform.position.x <= -16f)
            {
                ememyPos.x += rightLeft;
            }
            if(transform.position.x >= 16f)
            {
                ememyPos.x -= rightLeft;


            }
        }
        else
        {
            // The y position is kept, so the wreck only slides in x and z while Rotate turns it by
            // the random whole degrees each frame.
            ememyPos.x = radomX;
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos , Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
            transform.Rotate(radomX, radomY, radomZ);
        }

    }
    /// <summary>
    /// Keeps the enemy 25 to 90 units ahead of the player on z. Too close pushes the offset 1 per
    /// frame; too far pulls it back 0.2 per frame.
    /// </summary>
    private void KCach_z()
    {
        khoanCachZ = transform.position.z - target.transform.position.z;
        if (khoanCachZ <= 25)
        {
            ememyPos.z += 1f;
        }
        else if (khoanCachZ >= 90)
        {
            ememyPos.z -= 0.2f;
        }
    }
    private void giuKcChieuY()
    {       
        // With Swich_Yai set, the enemy settles 5 to 5.5 units below the player; otherwise it
        // settles 5 to 5.5 above. The offset stops at -6 or 6 in the closing direction. For
        // example, with player y 10, enemy y 13 and Swich_Yai off, the gap of 3 is under 5, so
        // offset.y rises 0.5.
        khoanCachY = transform.position.y - target.transform.position.y;
        if (Swich_Yai == true)
        {
            if(khoanCachY > -5f)
            {
                if (ememyPos.y <= -6)
                {
                    return;
                }
                ememyPos.y -= 0.5f;
            }
            else if(khoanCachY < -5.5f)
            {
                if (khoanCachY < 0)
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
            if (khoanCachY < 5f)
            {
                if (ememyPos.y >= 6)
                {
                    return;
                }
                ememyPos.y += 0.5f;
            }
            else if (khoanCachY > 5.5f)
            {
                if (khoanCachY > 0)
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
    private void giuKcChieuX()
    {
        // Applies the same scheme on x. Swich_Xai holds the enemy 5 to 5.5 units at lower x than
        // the player, otherwise at higher x, with the offset stopping at -6 or 6 while closing.
        khoanCachX = transform.position.x - target.transform.position.x;
        if (Swich_Xai == true)
        {
            if (khoanCachX >=  -5f)
            {
                if (ememyPos.x <= -6)
                {
                    return;
                }
                ememyPos.x -= 0.5f;
            }
            else if(khoanCachX <= -5.5f)
            {
                if (khoanCachX < 0)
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
            if (khoanCachX <= 5)
            {
                if (ememyPos.x >= 6)
                {
                    return;
                }
                ememyPos.x += 0.5f;
            }
            else if( khoanCachX >= 5.5f)
            {
                if (khoanCachX > 0)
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
    private void DoiBienDo()
    {
        // Uses hysteresis on the player's position. Between x -1 and 1, or y 12 and 14, the
        // previous choice stays, so the enemy does not flip sides every frame near those bands.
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
        else if (target.transform.position.y < 12f)
        {
            Swich_Yai = false;
        }
    }
}
