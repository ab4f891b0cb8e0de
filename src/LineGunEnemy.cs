/*
 * Each frame casts a ray along the object's forward axis and sizes a LineRenderer beam to it,
 * either to the hit point or to the full length khoangCach. The optional particle follows the beam
 * end, either at the hit point or at diemDau. Hits within range spawn prefabs at the contact point
 * on two separate cooldown timers chosen by the hit's tag.
 */
using UnityEngine;


public class LineGunEnemy : MonoBehaviour 
{

    LineRenderer lr;
    public ParticleSystem ParticleTaget;
    public float khoangCach = 10;
    public GameObject PrefabDanLine;
    public float RateDanLine;
    public GameObject preParaFire;
    public float RateParaFire;
    /// <summary>
    /// Next Time.time at which the "phico2ong3" branch may spawn again.
    /// </summary>
    private float nextLine;
    /// <summary>
    /// Next Time.time at which the branch for other tags may spawn again.
    /// </summary>
    private float nextLine2;
    /// <summary>
    /// Beam end at full length in world space, recomputed every frame before the raycast.
    /// </summary>
    private Vector3 diemDau;


    void Start()
    {
        lr = GetComponent<LineRenderer>();

    }

    void Update()
    {
        diemDau = transform.position + transform.forward * khoangCach;
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            if (hit.collider.name == "Boundary"
                ||hit.collider.tag == "ham"
                || hit.collider.tag == "ItemProtect"
                || hit.collider.tag == "Item_Box"
                || hit.collider.tag == "LineLaserRender"
                || hit.collider.tag == "BossDich"
                || hit.collider.tag == "Dich")
            {
                // The early return leaves the beam length and particle position from the previous
                // frame unchanged.
                return;
            }
            if (hit.collider)
            {
                if (hit.distance <= khoangCach)
                {
                    // Point 1 is set as (0, 0, distance), so the beam runs along z and stops at
                    // the contact.
                    lr.SetPosition(1, new Vector3(0, 0, hit.distance));
                    if (ParticleTaget != null)
                    {
                        ParticleTaget.transform.position = hit.point;
                    }

                    if (hit.collider.tag == "phico2ong3")
                    {
                        if (Time.time >= nextLine)
                        {
                            // With RateDanLine 0.5 and Time.time 3.2, nextLine becomes 3.7, and
                            // the first frame at or after 3.7 spawns again.
                            nextLine = Time.time + RateDanLine;
                            Instantiate(PrefabDanLine, hit.point, transform.rotation);


                        }
                    }


                    else
                    {

                        if (Time.time >= nextLine2)
                        {
                            nextLine2 = Time.time + RateParaFire;
                            GameObject temp = Instantiate(preParaFire, hit.point, this.gameObject.transform.rotation);
                            // SetParent with false keeps local values, so the next line puts the
                            // effect back at the world hit point.
                            temp.transform.SetParent(hit.transform, false);
                            temp.transform.position = hit.point;
                             Instantiate(PrefabDanLine, hit.point, transform.rotation);
                        }
                    

                }
                }
                else
                {
                    // A hit beyond khoangCach is treated like no hit: full beam, particle at
                    // diemDau.
                    lr.SetPosition(1, new Vector3(0, 0, khoangCach));

                    veVitriDau();
                }
            }
            else
            {
                lr.SetPosition(1, new Vector3(0, 0, khoangCach));

                veVitriDau();
            }
        }
        else
        {
            lr.SetPosition(1, new Vector3(0, 0, khoangCach));

            veVitriDau();
        }


    }

    public void veVitriDau()
    {
        if (ParticleTaget != null)
        {
            ParticleTaget.transform.position = diemDau;
        }
    }
}
