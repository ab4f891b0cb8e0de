/*
 * Enemy laser bolt that travels forward along local z and is destroyed timeDead seconds after
 * Awake. It plays its sound once it comes within 5 units of the object named PlayerWipe. Any
 * trigger contact except Boundary consumes it: pickup boxes it touches are applied through
 * PChamDich and removed, surface tags add their own effects, and the bolt is then destroyed.
 */
using UnityEngine;

public class MoveLaser_ememy : MonoBehaviour
{
    public static MoveLaser_ememy InsLucDan { get; set; }
    public GameObject paraTrungDan, paraTrungNuoc, paraNoDat, paraNoCat, paraNoDa, la_Thong, la_Cau;
    public float speed, AutoUpDanSpeed, uyLuc, timeDead;
    private GameObject PlayerTaget;
    private float pos_play;
    private int kt;
    private Vector3 posLech = new Vector3(0, 0, 0);
    void Start()
    {
        AutoUpDanSpeed = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed / 20;
        PlayerTaget = GameObject.Find("PlayerWipe");
    }
    void Awake()
    {
        InsLucDan = this;
        Destroy(gameObject, timeDead);
    }
    void Update()
    {
        transform.Translate(0, 0, speed * AutoUpDanSpeed * Time.deltaTime);
        pos_play = Vector3.Distance(PlayerTaget.transform.position, transform.position);
        if (pos_play <= 5f)
        {
            AudioSource audio = GetComponent<AudioSource>();
            if (!audio.isPlaying)
            {
                audio.Play();
                // The pending destruction is rescheduled to the clip length so the sound can
                // finish; the isPlaying check keeps the sound from restarting each frame.
                Destroy(gameObject, audio.clip.length);
            }
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Boundary")
        {
            return;
        }
        // Once KiTra has counted two ground or sand contacts, further triggers return before doing
        // anything.
        if (kt == 2)
        {
            return;
        }
        else
        if (coll.gameObject.name == "Box_protect(Clone)")
        {
            PChamDich.InsPChamDich.En_Protect();
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.name == "Box_speed2x(Clone)")
        {
            // The speed boost applies only when itemSpeed is 1, yet the box is removed either way.
            if (cubeMove.InscubeMove.itemSpeed == 1) { PChamDich.InsPChamDich.En_Speed2x(); }
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.name == "Box_hp(Clone)")
        {
            PChamDich.InsPChamDich.Add_Hp();
            Destroy(coll.gameObject);
        }
        if (coll.gameObject.tag == "nuoc")
        {
            Instantiate(paraTrungNuoc, transform.position + posLech, paraTrungNuoc.transform.rotation);
            Destroy(gameObject);
        }
        if (coll.gameObject.tag == "NenDat" || coll.tag == "NuiSamacIII")
        {
            Instantiate(paraNoDat, transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
            KiTra(coll.name);
        }
        if (coll.gameObject.tag == "NenCat")
        {
            Instantiate(paraNoCat, transform.position, paraNoCat.transform.rotation);
            Destroy(gameObject);
            KiTra(coll.name);
        }
        if (coll.gameObject.tag == "TanDa")
        {
            Instantiate(paraNoDa, transform.position, paraNoDa.transform.rotation);
            Destroy(gameObject);
        }
        if (coll.gameObject.tag == "CayThong")
        {
            Instantiate(la_Thong, transform.position, la_Thong.transform.rotation);
            Destroy(gameObject);
        }
        // This if/else pairs only with CayCau, so every other contact, pickups included, also
        // spawns paraTrungDan next to any surface effect.
        if (coll.tag == "CayCau")
        {
            Instantiate(la_Cau, transform.position, la_Cau.transform.rotation);
            Destroy(gameObject);
        }
        else
        {
            Instantiate(paraTrungDan, transform.position + posLech, paraTrungDan.transform.rotation);
        }
        // Every contact past the early returns reaches this line, so the bolt does not outlast a
        // hit.
        Destroy(gameObject);
    }
    /// <summary>
    /// Raises kt by one while it is 3 or less, so kt stops at 4; later calls only log.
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
