/*
 * Cycles a set of child weapon objects on a timer while keeping the first two always on. Start
 * gathers up to LayChild children, hides them and shows indices 0 and 1. Update then shows one
 * more child at a time from index LoaiTruLay upward, moving to the next every timeChangeWeapon
 * seconds and wrapping back to LoaiTruLay after the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class CtrlWeapon_06 : MonoBehaviour
{
    bool firstStart;
    public float startTime;//thoi gian start 
    float CountTime;//thoi gian dang chay time  
    public float timeChangeWeapon;
    public int LayChild;
    public List<GameObject> GunbosList;
    public int LoaiTruLay = 2;
    int SelectionIn;
    // Start is called before the first frame update
    void Start()
    {
        GunbosList = new List<GameObject>();

        foreach (Transform item in transform)
        {
            if(GunbosList.Count == LayChild)
            {
                break;
            }
           GunbosList.Add(item.gameObject);
           item.gameObject.SetActive(false);
        }
        // Needs at least two gathered children; the list stops growing once it holds LayChild
        // items.
        GunbosList[0].SetActive(true);
        
        GunbosList[1].SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {  CountTime += Time.deltaTime;
        if(CountTime >= startTime)
         {
             // startTime doubles as the next switch time: with startTime 3 and timeChangeWeapon 5,
             // switches happen at 3, 8 and 13 seconds.
             startTime += timeChangeWeapon;
             // The first tick only turns on index LoaiTruLay; nothing is turned off yet.
             if(!firstStart)
             {
                 GunbosList[SelectionIn + LoaiTruLay].SetActive(true);
                 firstStart =true;
             }
             else if(SelectionIn+ LoaiTruLay == GunbosList.Count-1)
             {
                   GunbosList[SelectionIn+ LoaiTruLay].SetActive(false);
                   SelectionIn =0;
                  GunbosList[SelectionIn+ LoaiTruLay].SetActive(true);
                  
             }else{
                    // NotWait runs as index 2 is being turned off, before moving on. With LayChild
                    // 5 and LoaiTruLay 2, the order is 2, 3, 4, 2 and so on.
                    if(SelectionIn+ LoaiTruLay == 2)
                   {
                     if(gameObject.GetComponent<LineDinhVi>() !=null)
                     {
                      // +2 vi 0 , 1 la vu khi lazer mac dinh
                      gameObject.GetComponent<LineDinhVi>().NotWait();
                     }
                     // dinh vi line 
                   }
                   GunbosList[SelectionIn+LoaiTruLay].SetActive(false);
                  SelectionIn ++;
                 GunbosList[SelectionIn+LoaiTruLay].SetActive(true);
                
             }
         }
        
        
    }
    void doiWeapon()
    {
         
    }
}
