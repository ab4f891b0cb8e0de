/*
 * Moves the object toward a point offset from the object named PlayerWipe. The x offset sweeps
 * back and forth between bounds, and after sautime seconds the z offset is pushed by tienvePlay
 * each frame instead. Each frame bosAttack picks the sweep direction from the last position,
 * toggles the first child and eases toward the new point with Lerp.
 */
using UnityEngine;

public class ai_ufi24b : MonoBehaviour
{
    public bool Uf24_left;
    public bool Uf24_right;
    private GameObject target;
    private Vector3 tagerPos;
    public Vector3 changerPos;
    public float sautime;
    public float tienvePlay;
    public float changeSpeedxy = 0.25f;
    private float demtime;
    public float tocDoXY;
    /// <summary>
    /// Signed x step, flipped between +changeSpeedxy and -changeSpeedxy at the side limits.
    /// </summary>
    private float swichCongTru;

    void Start()
    {
        swichCongTru = changeSpeedxy;
        target = GameObject.Find("PlayerWipe");
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        bosAttack();

    }
    private void bosAttack()
    {
        // Uf24_left bounces between x below -10 and x above 0, showing child 0 only while x is
        // above 0. Uf24_right mirrors this between 0 and 10.
        if (Uf24_left == true)
        {
            if (tagerPos.x > 0)
            {
                swichCongTru = -changeSpeedxy;

                if (tagerPos.x >= 0)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }

            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            if (tagerPos.x < -10)
            {
                swichCongTru = changeSpeedxy;
            }
        }
        else if (Uf24_right == true)
        {
            if (tagerPos.x > 10)
            {
                swichCongTru = -changeSpeedxy;
            }
            if (tagerPos.x < 0)
            {
                swichCongTru = changeSpeedxy;
                if (tagerPos.x <= 0)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }

            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }

        }

        if (demtime <= sautime)
        {
            demtime += Time.deltaTime;
            // Example: a step of 0.25 at 60 fps adds about 0.25 × 0.0167 × 50 ≈ 0.21 per frame.
            changerPos.x += swichCongTru * Time.deltaTime * 50;
        }
        else
        {
            changerPos.z += -tienvePlay * Time.deltaTime * 50;
        }

        tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + changerPos, Time.deltaTime * tocDoXY);
        transform.position = tagerPos;
    }
}
