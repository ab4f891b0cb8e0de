/*
 * Makes a boss follow "PlayerWipe" at an offset ememyPos, easing with Lerp. The offset is kept 25
 * to 50 units ahead on z and swung in x and y by a cosine and a sine. setXz and setYz choose which
 * axes follow. With VoHieuRocket set, the object is given the tag "BossDich" on a timer. When
 * HpEmemy on the ememy component reaches 0, the boss only spins, and updates stop while timeScale
 * is 0.
 */
using UnityEngine;

public class ai_Bos06 : MonoBehaviour
{
    private GameObject target;
    private Vector3 tagerPos;
    public Vector3 ememyPos;
    public float kc = 0;
    private Vector3 tempPos;
    public float tocDoFollowZ;
    public bool setXz = false;
    public bool setYz = false;
    public float AutoUpSpeed = 4f;
    public float AutoDownSpeed = 2f;
    public float SpeedBienDo_y = 2f;
    public float SpeedBienDo_x = 2f;
    public float BienDo = 4f;
    public bool VoHieuRocket = false;
    public float timeNotRock = 2f;
    private float nextEnemy = 0f;
    private float delayWait = 0f;
    private float delay = 5f;
    private int radomX;
    private int radomY;
    private int radomZ;

    // Use this for initialization
    void Start()
    {
        target = GameObject.Find("PlayerWipe");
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
            // z gap to the player. The offset changes at AutoUpSpeed or AutoDownSpeed units per
            // second, scaled by deltaTime.
            kc = transform.position.z - target.transform.position.z;
            if (kc <= 25)
            {
                ememyPos.z += AutoUpSpeed * Time.deltaTime;
            }
            else if (kc >= 50)
            {
                ememyPos.z -= AutoDownSpeed * Time.deltaTime;
            }
            if (VoHieuRocket == true)
            {
                // Tags the boss "BossDich" every 5 seconds of its own time.
                delayWait += Time.deltaTime;
                if (delayWait > delay)
                {
                    // delay is moved 5 past the time accumulated so far, so the tag is set at just
                    // over 5 s, then just over 10 s. delayWait counts only frames where the boss
                    // is alive and VoHieuRocket is set.
                    delay = 5f + delayWait;
                    gameObject.tag = "BossDich";
                    Debug.Log("roc an");

                }
                else if (Time.time > nextEnemy)
                {
                    nextEnemy = Time.time + timeNotRock;

                }
            }

            // The Lerp uses the offset from before this frame's wobble, so the wobble takes effect
            // on the next frame.
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, tocDoFollowZ * Time.deltaTime);

            ememyPos.y += Mathf.Sin(Time.realtimeSinceStartup * SpeedBienDo_y) * BienDo * Time.deltaTime;
            ememyPos.x += Mathf.Cos(Time.realtimeSinceStartup * SpeedBienDo_x) * BienDo * Time.deltaTime;

            // With both flags off or both on, all three axes move. setXz alone keeps the current
            // y, and setYz alone keeps the current x.
            if (setXz == false && setYz == false)
            {
                transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
            }
            else if (setXz == true && setYz == true)
            {
                transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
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
        {
            // Each frame the boss spins in place by the random whole degrees, -8 to 7 per axis.
            transform.Rotate(radomX, radomY, radomZ);
        }
    }
    void doivitri()
    {
        ememyPos = new Vector3(Random.Range(-8, 8), Random.Range(5, 21), Random.Range(30, 100));
    }
}
