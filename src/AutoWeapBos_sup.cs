/*
 * Rotates through up to LayChild children, showing one for TimeChangeMode seconds and hiding it
 * for timeNghi seconds before the next, while NotActive is false and the player's HpPlay is above
 * 0. Setting NotActive routes each frame to OffAllDich, which walks once around the rotation
 * hiding entries until the selection returns to the saved index LuuVitri. Unlike the HP-gated
 * variants this one depends on the public NotActive flag, which nothing in this class sets.
 * TimeChangeMode is a float here, so show times can be fractional.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoWeapBos_sup : MonoBehaviour
{
    public List<GameObject> GunbosList;
    int SelectionIn;
    public bool NotActive;


    private bool firstStart = false;

    public float startTime = 0f;
    private float CountTime;


    float startTime2;
    public float timeNghi;
    public float TimeChangeMode = 0;
    public int LayChild;
    public int LoaiTru = 0;

    bool VitriWea;
    int LuuVitri;
    // Start is called before the first frame update
    void Start()
    {
       GunbosList = new List<GameObject>();

        foreach(Transform child in transform)
        {
            // Stops collecting once LayChild entries are in the list, so further children keep
            // their active state; with LayChild 0 the list stays empty.
            if(GunbosList.Count == LayChild)
            {
                return;
            }

            GunbosList.Add(child.gameObject);
                child.gameObject.SetActive(false);
            
        }

       
        
        
        // Only reached when there are LayChild or fewer children; hides the first excluded entry.
        if(LoaiTru != 0)
        {
            GunbosList[GunbosList.Count - LoaiTru].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!NotActive)
        {


            if (CtrScore.InsCtrScore.HpPlay > 0)
            {
                #region bat cho

                CountTime += Time.deltaTime;
                if (CountTime >= startTime)
                {
                    // With TimeChangeMode 2.5 and timeNghi 0.5 starting at 0: shown from 0 to 2.5,
                    // hidden until 3, next shown at 3.
                    startTime += TimeChangeMode + timeNghi;
                    startTime2 = startTime - timeNghi;
                    FirstBegin();


                }
                else if (CountTime >= startTime2)
                {
                    GunbosList[SelectionIn].SetActive(false);
                }
                else
                {
                    GunbosList[SelectionIn].SetActive(true);
                }

                #endregion
            }
            else
            {
                // Only the selected child is hidden while the player's HP is gone; CountTime
                // stops, so the rotation resumes from the same entry and timing if HpPlay rises
                // again.
                GunbosList[SelectionIn].SetActive(false);
            }


        }
        else
        {
            OffAllDich();
        }


    }
    void OffAllDich()
    {
        // VitriWea is set after the first step, so LuuVitri records the entry that was showing
        // when NotActive was set.
        if (!VitriWea)
        {
            LuuVitri = SelectionIn;
            GunbosList[LuuVitri].SetActive(false);
            if (SelectionIn == GunbosList.Count - 1 - LoaiTru)
            {
                SelectionIn = 0;
            }
            else
            {
                SelectionIn++;
            }

            VitriWea = true;
        }
        else if (LuuVitri != SelectionIn)
        {
            // Each later call hides the current entry, advances with the LoaiTru wrap and hides
            // the new one, ending once the selection reaches LuuVitri again.
            GunbosList[SelectionIn].SetActive(false);
            if (SelectionIn == GunbosList.Count - 1 - LoaiTru)
            {
                SelectionIn = 0;
            }
            else
            {
                SelectionIn++;
            }
            GunbosList[SelectionIn].SetActive(false);
        }
    }
    public void FirstBegin()
    {
        // The first call shows index 0 without advancing; from then on each call swaps to the next
        // entry, wrapping to 0 after Count - 1 - LoaiTru.
        if (!firstStart)
        {
            GunbosList[SelectionIn].SetActive(true);
            firstStart = true;
        }
        else if (SelectionIn == GunbosList.Count - 1 - LoaiTru)
        {
            GunbosList[SelectionIn].SetActive(false);
            SelectionIn = 0;
            GunbosList[SelectionIn].SetActive(true);
        }
        else
        {


            GunbosList[SelectionIn].SetActive(false);
            SelectionIn++;
            GunbosList[SelectionIn].SetActive(true);
        }

    }

    IEnumerator delay_nghi()
    {
        yield return new WaitForSeconds(timeNghi);
        GunbosList[SelectionIn].SetActive(true);
    }
}
