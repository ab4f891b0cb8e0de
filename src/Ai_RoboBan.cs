/*
 * While its ememy component has HP above 0, the object eases toward "PlayerWipe" + ememyPos. After
 * timeDelay seconds, voilume is added to ememyPos.z every frame. CtrVoilume reshapes voilume from
 * the z gap and calls aiAvoid when the object is close. WeaponBos2 follows the player's HP in
 * CtrScore. After death, the object only spins. Awake stores the instance in InsRoboban.
 */
using UnityEngine;

public class Ai_RoboBan : MonoBehaviour
{
    public static Ai_RoboBan InsRoboban { get; set; }
    GameObject target;
    Vector3 tagerPos;
    public Vector3 ememyPos;
    public GameObject WeaponBos2;
    public float tocDoFollowZ;
    float khoanCach_z;
    float timerun;
    int radomX;
    int radomY;
    int radomZ;
    float khoanCach_y;
    float khoanCach_x;
    float khoanCachXTru;
    bool swich_Y;
    bool swich_X;
    bool ischam;
    ememy eme_Play;
    GameObject playPos_;
    float timeDelay = 5f;
    float voilume = 0.2f;

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        // Integer Random.Range excludes the maximum, so each value is -8 to 7 degrees per frame.
        radomX = Random.Range(-8, 8);
        radomY = Random.Range(-8, 8);
        radomZ = Random.Range(-8, 8);


    }
    void Awake()
    {
        // Each new instance overwrites the static, so it refers to whichever one woke last.
        InsRoboban = this;
    }

    void Update()
    {
        if (Time.timeScale == 0) return;
        if (GetComponent<ememy>().HpEmemy > 0)
        {
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
            khoanCach_z = transform.position.z - target.transform.position.z;

            timerun += Time.deltaTime;
            // From five seconds on, voilume is added every frame. voilume can become negative, so
            // this drift can move either way in z.
            if (timerun > timeDelay)
            {
                ememyPos.z += voilume;
            }

            // The weapon's active state is reapplied every frame from the player's HP.
            if (CtrScore.InsCtrScore.HpPlay <= 0)
            {
                if (WeaponBos2 != null)
                    WeaponBos2.SetActive(false);
            }
            else
            {
                if (WeaponBos2 != null)
                    WeaponBos2.SetActive(true);
            }
            CtrVoilume();
        }
        else
        {
            transform.Rotate(radomX, radomY, radomZ);
        }
    }
    /// <summary>
    /// Fires once, guarded by ischam. It adds 30 to the z offset when the z gap is inside (-4, 8).
    /// </summary>
    void autoAvoid()
    {
        if (khoanCach_z < 8 && khoanCach_z > -8 && !ischam)
        {
            if (khoanCach_z > -4f)
            {
                ememyPos.z += 30f;
                ischam = true;
                Debug.Log("da cong 15 thanh cong");
            }
        }

    }

    /// <summary>
    /// Tunes the z drift rate by z gap. Example: a gap of -12 lowers voilume by 0.05 while it is
    /// positive, and -20 raises it by 0.01 up to about 0.25. A gap in (-8, 0) lowers it by 0.01
    /// while it is at least -0.3. Gaps between the bands leave it unchanged.
    /// </summary>
    void CtrVoilume()
    {
        if (khoanCach_z < -10f)
        {
            if (khoanCach_z > -14f)
            {
                if (voilume > 0.0f)
                {
                    voilume += -0.05f;
                }
            }
            else
            {
                if (voilume < 0.25f)
                {
                    voilume += 0.01f;
                }

            }
        }
        else if (khoanCach_z > -8f && khoanCach_z < 0f)
        {
            if (voilume >= -0.3f)
            {
                voilume += -0.01f;
            }

        }
        else if (khoanCach_z > 4f && khoanCach_z < 5)
        {
            if (voilume > -8f)
            {
                voilume += -0.025f;
            }

        }
        else if (khoanCach_z > 10f)
        {
            if (voilume > -0.1f)
            {
                voilume += -0.01f;
            }

        }

        // The sidestep only runs once the object is within 2 units behind the target, or anywhere
        // ahead of it.
        if (khoanCach_z > -2)
        {
            aiAvoid();
        }
    }
    /// <summary>
    /// Holds the object 0.8 to 1.2 units left of the target when swich_X is true, and right of it
    /// when false. The flag flips from the object's own x: above 4 sets it, below -2 clears it.
    /// </summary>
    void aiAvoid()
    {
        khoanCach_x = transform.position.x - target.transform.position.x;

        if (swich_X)
        {
            if (khoanCach_x > -0.8f)
            {
                ememyPos.x -= 0.1f;
            }
            else if (khoanCach_x < -1.2f)
            {
                ememyPos.x += 0.2f;
            }
        }
        else
        {
            if (khoanCach_x < 0.8f)
            {
                ememyPos.x += 0.1f;
            }
            else if (khoanCach_x > 1.2)
            {
                ememyPos.x -= 0.2f;
            }
        }

        if (transform.position.x > 4f)
        {
            swich_X = true;
        }
        else if (transform.position.x < -2f)
        {
            swich_X = false;
        }
    }



    void CtrOdich()
    {
    }

}
