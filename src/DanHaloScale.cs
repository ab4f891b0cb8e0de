/*
 * Flies forward along local z at speedPlama per second, growing each frame until its x scale
 * passes DuongKinhNO, and is destroyed timeLife seconds after Awake. Enemies tagged Dich take
 * LucNo on every contact, while a BossDich is hit only once per projectile.
 */
using UnityEngine;

public class DanHaloScale : MonoBehaviour
{
    public static DanHaloScale InsLucPlasma { get; set; }
    public Vector3 scaleSpeed;
    public float DuongKinhNO = 1;
    public float timeLife;
    public float speedPlama = 1;
    public float LucNo;
    Light rangeLight;
    private SphereCollider boxRandius;
    private bool ischam;
    // Start is called before the first frame update
    void Start()
    {
        boxRandius = GetComponent<SphereCollider>();
    }
    void Awake()
    {
        InsLucPlasma = this;
        Destroy(gameObject, timeLife);
    }
    void Update()
    {
        transform.Translate(0, 0, speedPlama * Time.deltaTime);
        // Only x is tested, so growth overshoots by one step: with x at 0.95, a step of 0.1 and a
        // limit of 1, growth ends at 1.05.
        if (transform.localScale.x <= DuongKinhNO)
        {
            transform.localScale += scaleSpeed;
            boxRandius.radius += 0.0005f;
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Boundary" || coll.tag == "Protection" || coll.tag == "phico2ong3" || coll.tag == "LaserRedPlasma")
        {
            return;
        }
        else
        if (coll.tag == "Dich")
        {
            coll.gameObject.GetComponent<ememy>().xulycham(LucNo);
        }
        if (coll.tag == "BossDich")
        {
            if (ischam == false)
            {
                ischam = true;
                coll.gameObject.GetComponent<ememy>().xulychamB(LucNo);
            }
        }
    }
}
