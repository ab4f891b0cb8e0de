/*
 * Launches a rigidbody shell at spawn and destroys it timeLife seconds after Awake, optionally
 * spawning its explosion effect just before expiry. A trigger contact with any tag other than the
 * four ignored ones damages at most one enemy or boss, spawns paraNoDan and removes the shell.
 */
using UnityEngine;

public class MoveDanNo : MonoBehaviour
{
    public bool HieuUngTuhuy;
    public static MoveDanNo InsLucDanNo { get; set; }
    public GameObject paraNoDan;
    public float speedBay, AutoUpDanSpeed, uyLucNo;
    public float timeLife;
    private float delayNo;
    private bool ischam;

    void Start()
    {
        AutoUpDanSpeed = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed * cubeMove.InscubeMove.itemSpeed / 20;
        // Speed scales as (AutoUpDanSpeed + 1) / 2: PlayerSpeed 10, LvUpSpeed 2 and itemSpeed 1
        // give an AutoUpDanSpeed of 1, so velocity equals speedBay.
        GetComponent<Rigidbody>().velocity = transform.forward * speedBay * ((AutoUpDanSpeed + 1f) / 2);
    }
    void Awake()
    {
        InsLucDanNo = this;
        Destroy(gameObject, timeLife);
    }
    void Update()
    {
        if (delayNo <= timeLife - 0.1f)
        {
            delayNo = delayNo + Time.deltaTime;
        }
        else
        {
            if (HieuUngTuhuy == true)
            {
                Instantiate(paraNoDan, transform.position, transform.rotation);
            }
            // Resetting to -1 restarts the count, which cannot reach the threshold again before
            // the destruction at timeLife.
            delayNo = -1;
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Boundary" || coll.tag == "Protection" || coll.tag == "phico2ong3" || coll.tag == "LaserRedPlasma")
        {
            return;
        }
        if (coll.tag == "Dich")
        {
            if (ischam == false)
            {
                ischam = true;
                coll.gameObject.GetComponent<ememy>().xulycham(uyLucNo);
            }
        }
        if (coll.tag == "BossDich")
        {
            if (ischam == false)
            {
                ischam = true;
                coll.gameObject.GetComponent<ememy>().xulychamB(uyLucNo);
            }
        }
        Instantiate(paraNoDan, transform.position, paraNoDan.transform.rotation);
        Destroy(gameObject);
    }
}
