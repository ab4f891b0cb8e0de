/*
 * ememyAlow picks one of two modes. When false, thaydoiTheoTime may start pulling ememyPos.z back
 * after a delay, and bienHinhSinCos computes a circular x/y offset. The Lerp then aims at
 * "PlayerWipe" + ememyPos + posSinCos, and bienHinhTrans shifts the x/y offset for about a second
 * by formation number before holding x/y. When true, MatphuongHuong makes the object track itself,
 * drift in z and spin. Awake stores the instance in InsAixepHinh.
 */
using UnityEngine;

public class Ai_XepHinh : MonoBehaviour
{
    public static Ai_XepHinh InsAixepHinh { get; set; }
    public bool ememyAlow;
    GameObject target;
    Vector3 tagerPos;
    public Vector3 ememyPos;
    Vector3 posSinCos;
    public float speed_xy;
    public float bienDo_xy;
    public float tienVePlay;
    public float tocDoFollowZ;
    public float hinhSo;
    float timeCout;
    public bool setXz;
    public bool setYz;
    public bool setZ;
    public bool onDoiPos;
    float nextEnemy;
    public float timeDoiPos;
    float delayWait, delay = 6f;
    float radomX;
    float vangRa = 4f;
    float radomXoayX;
    float radomXoayY;
    float radomXoayZ;
    float GocAdd = 0.2f;
    bool chuaPosX;
    bool onlyone;
    bool daochieu;
    bool biendoBool;
    float time_s;
    bool khoaSo;

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        // The integer ranges exclude their maximum: X is 0 or 1, Y is -1 or 0, Z is -2 to 1, and
        // radomX is -8 to 7.
        radomXoayX = Random.Range(0,2);
        radomXoayY = Random.Range(-1,1);
        radomXoayZ = Random.Range(-2, 2);
        radomX = Random.Range(-8, 8);
    }

    void Awake()
    {
        InsAixepHinh = this;
        
    }
    void Update()
    {
        if (!ememyAlow)
        {
            
            // The offsets are updated before the Lerp, so they apply in the same frame.
            thaydoiTheoTime();
            bienHinhEmePos();
            bienHinhSinCos();
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos + posSinCos, Time.deltaTime * tocDoFollowZ);
            bienHinhTrans();
        }
        else
        {
            MatphuongHuong();
        }
    }

    void thaydoiTheoTime()
    {
        if (onDoiPos)
        {
            // onlyone makes the speed-up happen once per object. For example, delay goes from 6 to
            // 2 and tocDoFollowZ is multiplied by 1.5.
            if (cubeMove.InscubeMove.itemSpeed == 2f)
            {
                if (!onlyone)
                {
                    delay /= 3f;
                    tocDoFollowZ *= 1.5f;
                    onlyone = true;

                }
            }

            // Once the delay has passed, the z offset drops by tienVePlay every frame, and
            // daochieu swaps sin and cos in bienHinhSinCos.
            delayWait += Time.deltaTime;
            if (delayWait >= delay)
            {

                ememyPos.z += -tienVePlay;
                daochieu = true;
            }
            else if (Time.time > nextEnemy)
            {
                nextEnemy = Time.time + timeDoiPos;
            }

        }
    }

    /// <summary>
    /// radomX is added once and then zeroed. On the first call, target becomes the object itself,
    /// so each Lerp moves toward its own position plus ememyPos. That makes it drift steadily by a
    /// fraction of the offset. vangRa adds 4 on the first frame and 0.2 after that.
    /// </summary>
    void MatphuongHuong()
    {
        ememyPos.x += radomX;
        radomX = 0f;
        if (!chuaPosX)
        {
            target = gameObject;
            chuaPosX = true;
        }
        tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
        if (GetComponent<ememy>().IsBoss == false)
        {
            ememyPos.z += vangRa;
            vangRa = 0.2f;
            transform.Rotate(radomXoayX, radomXoayY, radomXoayZ);

        }
        else
        {
            ememyPos.z += vangRa;
            vangRa = 0.2f;
            // A boss spins at GocAdd, a fifth of the normal rate.
            transform.Rotate(radomXoayX * GocAdd, radomXoayY * GocAdd, radomXoayZ * GocAdd);
        }
        // y is left unchanged.
        transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
    }

    public void bienHinhTrans()
    {
        // The formation number is re-read each frame until it is 1 to 5, which sets khoaSo. Other
        // values keep being re-read.
        if (!khoaSo)
        {
            hinhSo = bosCtrSup.InsAiSup.soHinh;
        }
        if (hinhSo == 1f)
        {
            // time_s rises by deltaTime. At 60 fps, about 60 frames of ±0.1 pass, moving the
            // offset roughly 6 units on each axis. After one second, tagerPos x/y is pinned to the
            // current position.
            if (time_s <= 1f)
            {
                time_s += Time.deltaTime;
                ememyPos.x += -0.1f;
                ememyPos.y += 0.1f;
            }
            else
            {
                tagerPos = new Vector3(transform.position.x, transform.position.y,tagerPos.z);
            }
            khoaSo = true;
        }
        if (hinhSo == 2f)
        {
            if (time_s <= 1f)
            {
                time_s += Time.deltaTime;
                ememyPos.x += -0.1f;
                ememyPos.y += -0.05f;
            }
            else
            {
                tagerPos.x = transform.position.x;
                tagerPos.y = transform.position.y;
            }
            khoaSo = true;
        }
        if (hinhSo==3f)
        {
            if (time_s <= 1f)
            {
                time_s += Time.deltaTime;
                ememyPos.x += 0.1f;
                ememyPos.y += 0.1f;
            }
            else
            {
                tagerPos.x = transform.position.x;
                tagerPos.y = transform.position.y;
            }
            khoaSo = true;
        }
        if (hinhSo == 4f)
        {
            if (time_s <= 1f)
            {
                time_s += Time.deltaTime;
                ememyPos.x += 0.1f;
                ememyPos.y += 0.05f;
            }
            else
            {
                tagerPos.x = transform.position.x;
                tagerPos.y = transform.position.y;
            }
            khoaSo = true;
        }
        if (hinhSo==5f)
        {
            khoaSo = true;
        }

        // Writes all of tagerPos, including the z from the Lerp.
        transform.position = tagerPos;
    }

    /// <summary>
    /// Writes tagerPos only on the selected axes. The combinations not listed leave the position
    /// unchanged.
    /// </summary>
    public void bienHinhTayTrans()
    {
        if (setXz && setYz && setZ)
        {
            transform.position = tagerPos;
        }

        if (!setXz)
        {
            if (setYz && setZ)
            {
                transform.position = new Vector3(transform.position.x, tagerPos.y, tagerPos.z);
            }
        }

        if (setXz)
        {
            if (!setYz)
            {
                if (setZ)
                {
                    transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
                }
            }

        }
        if (!setXz)
        {
            if (!setYz)
            {
                if (setZ)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, tagerPos.z);
                }
            }

        }
        if (setXz && setYz && !setZ)
        {
            transform.position = new Vector3(tagerPos.x, tagerPos.y, transform.position.z);
        }


    }
    public void bienHinhEmePos()
    {
    }

    /// <summary>
    /// Traces a circle of radius bienDo_xy at speed_xy radians per second. Swapping sin and cos
    /// mirrors the circle across the diagonal, which reverses the direction of travel.
    /// </summary>
    public void bienHinhSinCos()
    {
        timeCout += Time.deltaTime;
        if (!daochieu)
        {
            posSinCos.x = Mathf.Cos(timeCout * speed_xy) * bienDo_xy;
            posSinCos.y = Mathf.Sin(timeCout * speed_xy) * bienDo_xy;
        }
        else
        {
            posSinCos.x = Mathf.Sin(timeCout * speed_xy) * bienDo_xy;
            posSinCos.y = Mathf.Cos(timeCout * speed_xy) * bienDo_xy;
        }
    }
}
