/*
 * Cycles through the first LayChild child objects, showing one at a time for TimeChangeMode
 * seconds followed by a rest of timeNghi seconds with it hidden, while both this object's ememy
 * HpEmemy and the player's HpPlay stay above 0. Update times the cycle with CountTime, startTime
 * and startTime2, and FirstBegin moves the selection. When either HP runs out, the current child
 * is hidden each frame. The last LoaiTru entries are left out of the rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoWeaChild : MonoBehaviour
{
    public List<GameObject> GunbosList;
    private int SelectionIn;
    private bool VitriWea;
    private int LuuVitri;


    private bool firstStart = false;

    public float startTime = 0f;
    private float CountTime;


    private float startTime2;
    public float timeNghi;
    public int TimeChangeMode = 0;
    public int LayChild;
    public int LoaiTru = 0;

    // Start is called before the first frame update
    void Start()
    {
        GunbosList = new List<GameObject>();

        foreach (Transform child in transform)
        {
            // Children beyond LayChild are left as they are; the list must hold at least one
            // entry, since Update indexes it every frame.
            if (GunbosList.Count < LayChild)
            {
                GunbosList.Add(child.gameObject);
                child.gameObject.SetActive(false);
            }

        }



        if (LoaiTru != 0)
        {
            GunbosList[GunbosList.Count - LoaiTru].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<ememy>().HpEmemy > 0)
        {

            if (CtrScore.InsCtrScore.HpPlay > 0)
            {
                #region bat cho

                CountTime += Time.deltaTime;
                if (CountTime >= startTime)
                {
                    // Example with startTime 0, TimeChangeMode 3 and timeNghi 1: the first child
                    // shows at 0, is hidden from 3, the next shows at 4 and is hidden from 7, and
                    // so on.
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
                GunbosList[SelectionIn].SetActive(false);
            }


        }

        else
        {
            GunbosList[SelectionIn].SetActive(false);
        }
    }
    /// <summary>
    /// The first call shows index 0 without advancing; later calls hide the current entry and show
    /// the next, wrapping to 0 after index Count - 1 - LoaiTru, so with 4 entries and LoaiTru 1 the
    /// order is 0, 1, 2.
    /// </summary>
    public void FirstBegin()
    {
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
