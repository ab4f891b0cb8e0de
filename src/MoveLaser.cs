/*
 * Player laser bolt that travels forward along local z and is destroyed timeDead seconds after
 * Awake. A trigger contact with any tag other than the four ignored ones picks a surface effect
 * from the hit object's tag and applies uyLuc to enemies and bosses. The bolt then ends through
 * huydanisCham, which spawns the common hit effect and removes it.
 */
using UnityEngine;

public class MoveLaser : MonoBehaviour
{
    public static MoveLaser InsLucDan { get; set; }
    public GameObject paraTrungDan, paraTrungNuoc, paraNoDat, paraNoCat, paraNoDa, effTru, la_Thong, la_Cau;
    public float uyLuc, speed, AutoUpDanSpeed, timeDead;
    private int kt;
    private bool ischam;
    private Vector3 posLech = new Vector3(0, 0, 0);
    void Start()
    {
        // Unlike MoveDanNo, itemSpeed does not enter here: PlayerSpeed 10 and LvUpSpeed 2 give a
        // factor of 1, so the bolt moves at speed units per second.
        AutoUpDanSpeed = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed / 20;
    }
    void Awake()
    {
        InsLucDan = this;
        Destroy(gameObject, timeDead);
    }
    void Update()
    {
        transform.Translate(0, 0, speed * AutoUpDanSpeed * Time.deltaTime);
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Boundary" || coll.tag == "Protection" || coll.tag == "phico2ong3" || coll.tag == "LaserRedPlasma")
        {
            return;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so a second contact in the same frame
            // finds ischam already set and only spawns the hit effect again.
            if (ischam == false)
            {
                if (coll.gameObject.tag == "nuoc")
                {
                    // Surface effects are optional here: a null prefab skips its effect, but the
                    // bolt is still removed.
                    if (paraTrungNuoc != null)
                    {
                        Instantiate(paraTrungNuoc, transform.position + posLech, paraTrungNuoc.transform.rotation);
                    }
                    huydanisCham();
                }
                else
                if (coll.gameObject.tag == "NenDat" || coll.tag == "NuiSamacIII")
                {
                    if (paraNoDat != null)
                    {
                        Instantiate(paraNoDat, transform.position, gameObject.transform.rotation);
                    }
                    huydanisCham();
                }
                else
                if (coll.gameObject.tag == "NenCat")
                {
                    if (paraNoCat != null)
                    {
                        Instantiate(paraNoCat, transform.position, paraNoCat.transform.rotation);
                    }
                    huydanisCham();
                }
                else
                if (coll.gameObject.tag == "TanDa")
                {
                    if (paraNoDa != null)
                    {
                        Instantiate(paraNoDa, transform.position, paraNoDa.transform.rotation);
                    }
                    huydanisCham();
                }
                else
                if (coll.gameObject.tag == "CayThong")
                {
                    Instantiate(la_Thong, transform.position, la_Thong.transform.rotation);
                    huydanisCham();
                }
                else
                if (coll.tag == "CayCau")
                {
                    // Bridges end the bolt with only the common hit effect.
                    huydanisCham();
                }
                else
                    if (coll.tag == "Dich")
                {
                    // Regular enemies receive uyLuc through xulycham, and bosses go through
                    // xulychamB below.
                    coll.gameObject.GetComponent<ememy>().xulycham(uyLuc);
                    huydanisCham();
                }
                else
                if (coll.tag == "ProtectBoss")
                {
                    huydanisCham();
                }
                else
                    if (coll.tag == "BossDich")
                {
                    coll.gameObject.GetComponent<ememy>().xulychamB(uyLuc);
                    huydanisCham();
                }
                else
                    huydanisCham();
            }
            else
                huydanisCham();
        }
    }
    /// <summary>
    /// Marks the bolt as spent, spawns paraTrungDan offset by posLech and destroys the object;
    /// every non-ignored branch ends here.
    /// </summary>
    private void huydanisCham()
    {
        ischam = true;
        Instantiate(paraTrungDan, transform.position + posLech, paraTrungDan.transform.rotation);
        Destroy(gameObject);
    }
    /// <summary>
    /// Increments kt while it is at most 3, so kt settles at 4; after that, each call logs the
    /// object name and the count.
    /// </summary>
    private void KiTra(string nameObj)
    {
        if (kt <= 3)
        {
            kt++;
        }
        else
        {
            Debug.Log("cham " + nameObj + " kt " + kt);
        }
    }
}
