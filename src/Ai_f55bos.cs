/*
 * Moves an object toward the object named "PlayerWipe" plus an offset, ememyPos, which aiAvoid
 * reshapes every frame so the object hovers within bounded gaps ahead of, above or below, and
 * beside that target. Each frame after timeStart seconds, Vector3.Lerp covers a fraction deltaTime
 * * tocDoFollowZ of the gap, for example 0.016 * 5 = 0.08 of it. Once the ememy component's
 * HpEmemy is 0 or below, the offset stops changing, the follow rate halves and the object spins by
 * fixed random angles each frame. Nothing runs while Time.timeScale is 0.
 */
using UnityEngine;

public class Ai_f55bos : MonoBehaviour
{
    GameObject target;

    public  Vector3 tagerPos;
    public Vector3 ememyPos;
    public float tocDoFollowZ;
    float timerun;

    float khoanCachZ;
    float khoanCachY;
    public float khoanCachX;
    public float khoanCachXTru;

    bool Swich_Xai;
    public bool Swich_Yai;

    int radomX;
    int radomY;
    int radomZ;
    public float timeStart = 1f;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        // Integer Random.Range excludes the upper bound, so each spin step is -8 to 7 degrees per
        // frame.
        radomX = Random.Range(-8, 8);
        radomY = Random.Range(-8, 8);
        radomZ = Random.Range(-8, 8);
    }

    // Update is called once per frame
    void Update()
    {

        if (Time.timeScale == 0)
        {
            return;
        }

        if (GetComponent<ememy>().HpEmemy > 0)
        {
            // timerun only grows while alive, so the delay before following counts living time
            // only.
            timerun += Time.deltaTime;
            if (timerun > timeStart)
            {
                tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
                transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
            }

            aiAvoid();
        }
        else
        {
            tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * (tocDoFollowZ/2));
            transform.position = new Vector3(tagerPos.x, tagerPos.y , tagerPos.z);
            transform.Rotate(radomX, radomY, radomZ);
        }

        
    }
    void aiAvoid()
    {
        // The z offset grows by 1 per frame while the object is 50 or fewer units ahead in z and
        // shrinks by 1.5 per frame at 120 or more, so it settles in that band; these steps are per
        // frame, not scaled by deltaTime.
        khoanCachZ = transform.position.z - target.transform.position.z;
        if (khoanCachZ <= 50f)
        {
            ememyPos.z += 1f   ;
        }
        else if (khoanCachZ >= 120f)
        {
            ememyPos.z -= 1.5f;
        }

        khoanCachY = transform.position.y - target.transform.position.y;
        // With Swich_Yai set, the offset is pushed until the object sits 2 to 3 units below the
        // target, otherwise 2 to 3 units above; inside those gaps it is left alone.
        if (Swich_Yai)
        {
            if (khoanCachY >= -2)
            {
                ememyPos.y -= 0.2f;
            }
            else if (khoanCachY <= -3)
            {
                ememyPos.y += 0.1f;
            }
        }
        else
        {
            if (khoanCachY <= 2)
            {
                ememyPos.y += 0.2f;
            }
            else if (khoanCachY >= 3)
            {
                ememyPos.y -= 0.1f;
            }
        }


        khoanCachX = transform.position.x - target.transform.position.x;
        khoanCachXTru = target.transform.position.x - transform.position.x;
        // With Swich_Xai set, the object is held 4 to 5 units left of the target in x; otherwise
        // khoanCachXTru, the negated distance, holds it 4 to 5 units to the right.
        if (Swich_Xai)
        {
            if (khoanCachX >= -4)
            {
                ememyPos.x -= 0.2f;
            }
            else if (khoanCachX <= -5)
            {
                ememyPos.x += 0.1f;
            }
        }
        else
        {
            if (khoanCachXTru >= -4)
            {
                ememyPos.x += 0.1f;
            }
            else if (khoanCachXTru <= -5)
            {
                ememyPos.x -= 0.1f;
            }

        }


        

        // The 10 to 14 band gives hysteresis: inside it Swich_Yai keeps its last value, so the
        // side flips only after crossing a bound.
        if (transform.position.y > 14f)
        {
            Swich_Yai = true;
        }
        else if (transform.position.y < 10f)
        {
            Swich_Yai = false;
        }

        // Applied on top of the band rules, this lifts the offset by 0.8 per frame whenever the
        // object is at or below height 6.
        if (transform.position.y <= 6f)
        {
            ememyPos.y += 0.8f;
        }

        // Same hysteresis for x: the flag turns on above 6 and off below -3.
        if (transform.position.x > 6f)
        {
            Swich_Xai = true;
        }
        else if (transform.position.x < -3f)
        {
             Swich_Xai = false;
        }



    }
}
