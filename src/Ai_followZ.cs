/*
 * Drives an object that follows "PlayerWipe" at an offset ememyPos plus a wobble tempPos, with
 * Update choosing between a following mode and, once ememyAlow is set, a drifting and spinning
 * mode. In following mode, onDoiPos first holds the object at random offsets re-rolled every
 * timeDoiPos seconds, then after timeCho seconds pulls the z offset back at 48 units per second;
 * giuKC and a height rule also adjust the offset, and setXz and setYz decide which axes of the
 * lerped point are applied. In the other mode target becomes the object itself, so each lerp
 * chases its own position plus an offset and it drifts away. Nothing runs while Time.timeScale is
 * 0.
 */
using UnityEngine;

public class Ai_followZ : MonoBehaviour
{
    [HideInInspector]
    public bool ememyAlow;   
    GameObject target;

    Vector3 tagerPos;
    public Vector3 ememyPos;

    private float ThapMax;
    Vector3 tempPos;
    public float vertical;
    public float rateDong;
    public float tocDoFollowZ;
    public float CachMDat = 6f;

    public bool giuKC_z = false;
    public bool setXz;
    public bool setYz;


    public bool onDoiPos;
    private float nextEnemy;
    public float timeDoiPos;
    public float delayWait;
    public float timeCho = 6f;

    public bool UnRadomPos;

    public bool KhoaXzSauTimecho;
    public bool KhoaYzSauTimecho;

    bool chuaPosX;
    bool onlyone;



    #region static instance
    /// <summary>
    /// Set in Awake by every instance, so it refers to whichever instance woke last.
    /// </summary>
    public static Ai_followZ InsAiFolowZ { get; set; }

    #endregion



    #region  radom active
    float vangRa = 4f;
    float radomX = 0;
    float GocAdd = 0.2f;

    float radomXoayX;
    float radomXoayY;
    float radomXoayZ;

    #endregion

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        
        // Integer ranges exclude the upper bound: X spin is 0 or 1, Y is -1 or 0, Z is -2 to 1
        // degrees per frame, and radomX is -8 to 7.
        radomXoayX = Random.Range(0, 2);
        radomXoayY = Random.Range(-1, 1);
        radomXoayZ = Random.Range(-2, 2);
        radomX = Random.Range(-8, 8);
    }
    private void Awake()
    {
        InsAiFolowZ = this;
    }
    // Update is called once per frame
    void Update()
    {


        if (Time.timeScale == 0)
        {
            return;
        }

    

        if (!ememyAlow)
        {
            #region do_vitri

            if (onDoiPos)
            {

                if(cubeMove.InscubeMove.itemSpeed == 2)
                {
                    // onlyone makes this one-shot, so the wait halves and the follow rate grows
                    // 1.5 times only once, however long itemSpeed stays 2.
                    if (!onlyone)
                    {
                        timeCho /= 2;
                        tocDoFollowZ *= 1.5f;
                        onlyone = true;
                    }
                }




                delayWait += Time.deltaTime;
                if (delayWait >= timeCho)
                {
                    // -0.8 * 60 gives -48 units per second of z offset, independent of frame rate.
                    ememyPos.z += -0.8f * Time.deltaTime * 60;
                    if (KhoaXzSauTimecho)
                    {
                        setXz = false;
                    }
                    if (KhoaYzSauTimecho)
                    {
                        setYz = false;
                    }

                }
                else
                {
                    
                    if (!UnRadomPos)
                    {
                        // Integer ranges give x -5 to 4, y 0 to 7 and z 90 to 99; the first roll
                        // happens on the first frame because nextEnemy starts at 0.
                        if (Time.time > nextEnemy)
                        {
                            nextEnemy = Time.time + timeDoiPos;
                            ememyPos = new Vector3(Random.Range(-5, 5), Random.Range(0, 8), Random.Range(90, 100));
                        }
                    }

                }

            }

            #endregion


            if (giuKC_z)
            {
                giuKC();
            }
            // tempPos is sampled before this frame's wobble update, so the wobble used here lags
            // one frame.
            tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + ememyPos + tempPos, Time.deltaTime * tocDoFollowZ);


            // Adding sin and cos of the same phase moves tempPos around a circle; vertical sets
            // how fast it turns and rateDong how large it is.
            tempPos.x += Mathf.Sin(Time.realtimeSinceStartup * vertical * 0.5f) * rateDong * Time.deltaTime;
            tempPos.y += Mathf.Cos(Time.realtimeSinceStartup * vertical * 0.5f) * rateDong * Time.deltaTime;

            // Below CachMDat the y offset rises 5 units per second; above CachMDat + 1 it falls at
            // the same rate but stops once the offset is at or below 0.5.
            if (transform.position.y < CachMDat)
            {
                ememyPos.y += 0.1f * Time.deltaTime * 50;
            }else if (transform.position.y > CachMDat + 1f && ememyPos.y > 0.5f)
            {
                ememyPos.y -= 0.1f * Time.deltaTime * 50;
            }
          

            
            // The four checks cover every combination of setXz and setYz, and z always follows
            // tagerPos; x and y follow only when their flag is set.
            if (setXz == true && setYz == true)
            {
                transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
            }
            if (setXz == false && setYz == false)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, tagerPos.z);
            }
            if (setXz == true && setYz == false)
            {
                transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
            }

            if (setYz == true && setXz == false)
            {
                transform.position = new Vector3(transform.position.x, tagerPos.y, tagerPos.z);
            }



        }
        else
        { ememyPos.x += radomX;


            #region radom
            // radomX is cleared after being added, so the random x shift lands on the offset only
            // once.
            radomX = 0;
            if (!chuaPosX)
            {
                // Switching target to the object itself happens once; from then the lerp moves
                // toward its own position plus ememyPos, so the object keeps drifting by a share
                // of the offset each frame.
                target = this.gameObject;
                chuaPosX = true;
            }
            tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);

            if (!GetComponent<ememy>().IsBoss)
            {


                // vangRa adds 4 to the z offset on the first frame, then 0.2 per frame after.
                ememyPos.z += vangRa;
                vangRa = 0.2f;

                transform.Rotate(radomXoayX, radomXoayY, radomXoayZ);

            }
            else
            {

                ememyPos.z += vangRa;
                vangRa = 0.2f;

                // Bosses spin at 0.2 of the rolled angles.
                transform.Rotate(radomXoayX * GocAdd, radomXoayY * GocAdd, radomXoayZ * GocAdd);

            }
           

            #endregion




            // Height is frozen in this mode; only x and z move.
            transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);

        }

    }

    /// <summary>
    /// Keeps the z gap to target between 35 and 110 by moving the offset 50 units per second in the
    /// needed direction.
    /// </summary>
    void giuKC()
    {
        if (transform.position.z - target.transform.position.z <= 35)
        {
            ememyPos.z += 1f * Time.deltaTime * 50;
        }
        else if (transform.position.z - target.transform.position.z >= 110)
        {
            ememyPos.z -= 1f * Time.deltaTime * 50;
        }
    }
   
}
[System.Serializable]
public class DoiPos
{
}
