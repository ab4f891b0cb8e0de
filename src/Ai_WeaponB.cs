/*
 * Swings the object back and forth on one Euler axis: z if chonZ is set, otherwise y, otherwise x.
 * The angle moves angleSpeed degrees per frame between -angleQuay and +angleQuay. swichZ holds the
 * direction (0 increases, 1 decreases), and onlyOne records which limit was last reached, so each
 * limit reverses the swing only once. xoayZYX is written to transform.eulerAngles every frame.
 */
using System.Collections;
using UnityEngine;

public class Ai_WeaponB : MonoBehaviour
{
    public float angleQuay;
    public float angleSpeed;
    public bool chonY;
    public bool chonX;
    public bool chonZ = true;
    public Vector3 xoayZYX;
    public int swichZ;
    int radomXoay;
    bool onlyOne;

    public AiBoss layHpDich;
    void Start()
    {
        // The value runs 0 to 8, so 5 of 9 objects start by turning negative.
        radomXoay = Random.Range(0, 9);
        if (radomXoay <= 4)
        {
            swichZ = 1;
            onlyOne = true;
        }
    }

    void Update()
    {
        if (Time.timeScale == 0) return;
        if (chonZ)
        {
            xoayChieuZ();
        }
        else if (chonY)
        {
            xoayChieuY();
        }
        else if (chonX)
        {
            xoayChieuX();
        }

    }
    void xoayChieuZ()
    {
        // The step is per frame, not scaled by deltaTime, so the swing speed follows the frame
        // rate.
        if (swichZ == 0)
        {
            xoayZYX.z += angleSpeed;
        }
        if (swichZ == 1)
        {
            xoayZYX.z -= angleSpeed;
        }


        // Example: with angleQuay 30 and angleSpeed 2, z climbs from 0 to 30 in 15 frames,
        // reverses, and then descends to -30 before reversing again.
        if (xoayZYX.z >= angleQuay && !onlyOne)
        {
            swichXoayZ();
            onlyOne = true;
        }
        if (xoayZYX.z <= -angleQuay && onlyOne)
        {
            swichXoayZ();
            onlyOne = false;
        }

        // The whole vector is applied, so the other two axes are taken from xoayZYX as well.
        transform.eulerAngles = xoayZYX;
    }
    /// <summary>
    /// Same swing as xoayChieuZ, applied to y.
    /// </summary>
    void xoayChieuY()
    {
        if (swichZ == 0)
        {
            xoayZYX.y += angleSpeed;
        }
        if (swichZ == 1)
        {
            xoayZYX.y -= angleSpeed;
        }


        if (xoayZYX.y >= angleQuay && !onlyOne)
        {
            swichXoayZ();
            onlyOne = true;
        }
        if (xoayZYX.y <= -angleQuay && onlyOne)
        {
            swichXoayZ();
            onlyOne = false;
        }

        transform.eulerAngles = xoayZYX;
    }
    /// <summary>
    /// Same swing as xoayChieuZ, applied to x.
    /// </summary>
    void xoayChieuX()
    {
        if (swichZ == 0)
        {
            xoayZYX.x += angleSpeed;
        }
        if (swichZ == 1)
        {
            xoayZYX.x -= angleSpeed;
        }


        if (xoayZYX.x >= angleQuay && !onlyOne)
        {
            swichXoayZ();
            onlyOne = true;
        }
        if (xoayZYX.x <= -angleQuay && onlyOne)
        {
            swichXoayZ();
            onlyOne = false;
        }

        transform.eulerAngles = xoayZYX;
    }

    void swichXoayZ()
    {
        if (swichZ == 1)
        {
            swichZ = 0;
        }
        else
        {
            swichZ = 1;
        }
    }


    /// <summary>
    /// Waits five seconds of scaled time, then logs Time.time.
    /// </summary>
    IEnumerator sau5swich()
    {
        yield return new WaitForSeconds(5f);
        Debug.Log(Time.time + " time 1");

    }





}
