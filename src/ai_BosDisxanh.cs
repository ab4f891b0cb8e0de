/*
 * Moves a boss toward "PlayerWipe" plus the offsets ememyPos and daoDong with Lerp each frame. It
 * then adjusts ememyPos so the boss stays 30 to 90 units ahead on z and a set distance above or
 * below, and left or right of, the player. Swich_Yai and Swich_Xai choose the side from the boss's
 * own position. The last awakened instance is exposed as InsAiBosxanh. After HpEmemy reaches 0,
 * the boss slides at a random x offset and keeps pulling ahead on z.
 */
using UnityEngine;

public class ai_BosDisxanh : MonoBehaviour
{
    private GameObject target;
    public Vector3 tagerPos;
    public Vector3 ememyPos;
    public Vector3 daoDong;
    private Vector3 Angles;
    public float tocDoFollowZ;
    public float cao = 1f;
    private float khoanCachZ = 0;
    private float khoanCachY = 0;
    private float khoanCachX = 0;
    private float khoanCachXTru = 0;
    private bool Swich_Xai;
    private bool Swich_Yai;
    private float radomX;
    public static ai_BosDisxanh InsAiBosxanh { get; set; }

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        // The integer range gives -25 to 24, stored as a float for the dead-state x offset.
        radomX = Random.Range(-25, 25);
    }
    void Awake()
    {
        InsAiBosxanh = this;
    }
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        if (GetComponent<ememy>().HpEmemy > 0)
        {
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos + daoDong, Time.deltaTime * tocDoFollowZ);

            transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);

            khoanCachZ = transform.position.z - target.transform.position.z;
            // Per-frame steps: the offset moves 2 units further when within 30, and 0.4 back when
            // beyond 90.
            if (khoanCachZ <= 30)
            {
                ememyPos.z += 2f;
            }
            else if (khoanCachZ >= 90)
            {
                ememyPos.z -= 0.4f;
            }

            khoanCachY = transform.position.y - target.transform.position.y;
            // Swich_Yai holds the boss 3 to 5.5 units below the player; otherwise it holds 3 to
            // 5.5 above. Between those bands the offset stays put.
            if (Swich_Yai == true)
            {
                if (khoanCachY >= -3f)
                {
                    ememyPos.y -= 0.4f;
                }
                else if (khoanCachY <= -5.5)
                {
                    ememyPos.y += 0.2f;
                }
            }
            else
            {
                if (khoanCachY <= 3f)
                {
                    ememyPos.y += 0.4f;
                }
                else if (khoanCachY >= 5.5)
                {
                    ememyPos.y -= 0.2f;
                }
            }

            khoanCachX = transform.position.x - target.transform.position.x;
            // The mirrored difference lets the right-side branch test in the same direction:
            // khoanCachXTru ≥ -5 means the boss is at most 5 units right of the player. As a
            // result, Swich_Xai holds the boss 5 to 6 units at lower x, otherwise 5 to 6 units at
            // higher x.
            khoanCachXTru = target.transform.position.x - transform.position.x;

            if (Swich_Xai == true)
            {
                if (khoanCachX >= -5f)
                {
                    ememyPos.x -= 0.4f;
                }
                else if (khoanCachX <= -6f)
                {
                    ememyPos.x += 0.2f;
                }
            }
            else
            {
                if (khoanCachXTru >= -5f)
                {
                    ememyPos.x += 0.4f;
                }
                else if (khoanCachXTru <= -6)
                {
                    ememyPos.x -= 0.2f;
                }

            }

            // Above y 25, the boss switches below the player only while the player's z is at most
            // 18; otherwise daoDong.y is nudged 0.1 per frame toward 1. Below y 12, it goes back
            // above.
            if (transform.position.y > 25f)
            {
                if (target.transform.position.z <= 18f)
                {
                    Swich_Yai = true;
                }
                else if (khoanCachY <= 1f)
                {
                    if (daoDong.y < 1)
                    {
                        daoDong.y += 0.1f;

                    }
                }
                else if (khoanCachY >= 1f)
                {
                    if (daoDong.y > 1)
                    {
                        daoDong.y += -0.1f;

                    }

                }
            }
            else if (transform.position.y < 12f)
            {
                Swich_Yai = false;
            }

            // Acts as a floor: at or below y 6, the offset rises by cao each frame until the boss
            // climbs.
            if (transform.position.y <= 6)
            {
                ememyPos.y += cao;
            }

            // The side is chosen from the boss's own x, with a band from -8 to 8 where the
            // previous side stays.
            if (transform.position.x > 8f)
            {
                Swich_Xai = true;
            }
            else if (transform.position.x < -8F)
            {
                Swich_Xai = false;
            }
        }
        else
        {
            ememyPos.x = radomX;
            // The z offset grows 1 per frame, so the dying boss pulls further ahead of the player
            // while its y is held.
            ememyPos.z += 1;
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
        }

    }

}
