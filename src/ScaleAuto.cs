/*
 * ScaleAuto grows an object step by step until its x scale passes 1, enlarging its sphere collider
 * and, when isHalo is set, its light range. TuHuyEndTime counts up time and destroys the object
 * with a ParaTuHuy effect shortly before timeLife. Trigger contacts can destroy it earlier,
 * depending on the other object's tag and HpHalo.
 */
using UnityEngine;

public class ScaleAuto : MonoBehaviour
{
    public float timeLife =1;
    public GameObject ParaChamPlay;
    public GameObject ParaChamProtect;
    public GameObject ParaTuHuy;

    private float delayNo;
    public Vector3 scaleSpeed;
    private SphereCollider boxRandius;

    //Auto scale < boss>
    public bool isHalo ;
    public float haloLight;
    public int HpHalo;
    private Light rangeLight;

    // Use this for initialization
    void Start()
    {

        boxRandius = GetComponent<SphereCollider>();
        if (isHalo)
        {
            rangeLight = GetComponent<Light>();
        }

        

    }


    void Update()
    {

        // Growth below is a fixed step per frame, not scaled by deltaTime, so this stops it
        // growing while the game is paused.
        if (Time.timeScale == 0)  { return; }

        if (transform.localScale.x <= 1)
        {
            // With a step of 0.01 from zero scale, x passes 1 after about 100 frames; the collider
            // radius and light range grow only during those frames.
            transform.localScale += scaleSpeed;
            boxRandius.radius +=0.0001f;
            if (isHalo)
            {
                rangeLight.range += haloLight;
            }

        }
        

        TuHuyEndTime();
    }

    void TuHuyEndTime()
    {
        // With timeLife 1 the object self-destructs after about 0.9 seconds of accumulated time.
        if (delayNo <= timeLife - 0.1f)
        {
            delayNo += Time.deltaTime;
        }
        else
        {
            Instantiate(ParaTuHuy, transform.position, transform.rotation);
            Destroy(this.gameObject);
            delayNo = -10f;
        }
        


    }

    void OnTriggerEnter(Collider other)
    {


        if (other.tag == "cuaHam")
        {
            Destroy(gameObject);
        }


        if (other.tag == "phico2ong3")
        {
            HpHalo = 0;
            Instantiate(ParaChamPlay, transform.position, transform.rotation);
        }

        if (other.tag == "Protection")
        {
            HpHalo = 0;
            Instantiate(ParaChamProtect, transform.position, transform.rotation);

        }

        if (other.tag == "Rocket")
        {
            return;
        }

        if (other.tag == "LineLaserRender")
        {
            return;
        }

        if (other.tag == "LaserRed")
        {
            return;
        }
        if (other.tag == "LaserGreen")
        {
            return;
        }
        if (other.tag == "LaserWhite")
        {
            return;
        }
        // A positive HpHalo lets the object pass through other contacts; hitting "phico2ong3" or
        // "Protection" zeros it and destroys it in the same call, while rocket and laser tags
        // return first.
        if (HpHalo <= 0)
        {
            Destroy(gameObject);
        }

    }


}
