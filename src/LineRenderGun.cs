/*
 * Each frame raycasts forward, sets a LineRenderer beam to the hit distance or to khoangCach, and,
 * on a shared cooldown, spawns effects at hits within range. Hits tagged BossDich, Dich or BosCon
 * get an effect attached to them and, if they carry an ememy component, LineLaseAtt(uyLucLine).
 * Any other hit gets unattached effect and PrefabDanLine instances.
 */
using UnityEngine;


public class LineRenderGun : MonoBehaviour
{

    LineRenderer lr;
    /// <summary>
    /// Value passed to LineLaseAtt on each cooldown tick against an ememy target.
    /// </summary>
    public int uyLucLine = 1;
    public GameObject preParaFire;
    public float RateParaFire;
    private float nextLine;
    public float khoangCach;
    public GameObject PrefabDanLine;
    private int playOpen;
    
    void Start()
    {
        lr = GetComponent<LineRenderer>();

    }

    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {


            if (hit.collider.name == "Boundary"
                || hit.collider.tag == "ham"
                || hit.collider.tag == "ItemProtect"
                || hit.collider.tag == "Item_Box"
                || hit.collider.tag == "LineLaserRender")

            {
                // Ignored hits end the frame early, so the beam keeps its previous length.
                return;
            }
            if (hit.collider)
            {
                if (hit.distance <= khoangCach)
                {
                    lr.SetPosition(1, new Vector3(0, 0, hit.distance));
                   
                    // The cooldown is checked before the tag test, so both branches use and reset
                    // the same nextLine.
                    if (Time.time >= nextLine)
                    {
                        nextLine = Time.time + RateParaFire;

                        if (hit.collider.tag == "BossDich"|| hit.collider.tag == "Dich"|| hit.collider.tag == "BosCon")


                        {
                            {
                            GameObject temp = Instantiate(preParaFire, hit.point, this.gameObject.transform.rotation);
                            // Parenting with false keeps local values, and the following line
                            // restores the world hit point.
                            temp.transform.SetParent(hit.transform, false);
                            temp.transform.position = hit.point;
                                if (hit.transform.GetComponent<ememy>() != null)
                                {
                                    hit.transform.GetComponent<ememy>().LineLaseAtt(uyLucLine);


                                }
                            }

                        }
                        else {
                            {
                              // Uses the prefab's own rotation, unlike the attached case, which
                              // takes this object's rotation.
                              Instantiate(preParaFire, hit.point, preParaFire.transform.rotation);
                              Instantiate(PrefabDanLine, hit.point, transform.rotation);

                            }
                        }
                    }
                }
                else
                {
                    // Hits past khoangCach draw the full-length beam and spawn nothing.
                    lr.SetPosition(1, new Vector3(0, 0, khoangCach));
                  

                }
            }
            else
            {
                lr.SetPosition(1, new Vector3(0, 0, khoangCach));
              

                if (playOpen == 1)
                {
                    playOpen = 0;
                }

            }
        }
        else
        {
            lr.SetPosition(1, new Vector3(0, 0, khoangCach));
          
        }


    }
}
