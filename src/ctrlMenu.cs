/*
 * Drives the main menu UI: it switches between Menudong panels, builds shop, gold and
 * map-selection buttons from inspector lists, and pays out gold. Picking a map takes two calls.
 * The first call to Click_SelectMap opens the panel, building its buttons once through SelectMap.
 * A later call with a map number checks the boss win count held by CtrScore and then passes a tile
 * index to TileManager_tha. Opening the gold panel through BtnAddGold rebuilds its buttons with
 * PopolateList, and closing it destroys them; while a game is running the panel also pauses time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ctrlMenu : MonoBehaviour
{
    public Menudong currenMenu;
    public BtnAni iconBtn;
    /// <summary>
    /// 1 while the gold panel is open, otherwise 0; BtnAddGold flips it on each call.
    /// </summary>
    int onGold;
    public GameObject SwhichMenuItem;
    public GameObject SwhichMenuGold;

    //Item------------------
  
    public GameObject shopBtnConPref;
    public Transform ContentBtnItem;

    //Weapon------------
    public GameObject shopBtnWeapon;
    public Transform ContentWeapon;


    //Gold---------------
    public GameObject PrefabBtnGold;
    public Transform contentBtnGold;


    // gold Free-----
    public GameObject BtnGoldFree;
    public Transform ContentItemFree;


    public GameObject disReviewPlayer;
    private System.DateTime tomorrow;

    private System.DateTime currentDate;

    public int LastDay;

    public List<item> itemList;

    public List<item> item_Weapon;

    public List<gold> goldList;
    private bool isloadGold;

    public List<gold> List_free;
    public GameObject BtnSelectMap;
    public Transform contenListMap;
    public GameObject PanelMapSelect;

    /// <summary>
    /// True while the map panel is shown. It decides whether Click_SelectMap opens the panel or
    /// acts on a choice.
    /// </summary>
    private bool map;

    /// <summary>
    /// Set once the map buttons exist, so Click_SelectMap runs SelectMap at most once.
    /// </summary>
    private bool isloadMap;

    private MapSelect_btn btnCSMap;
    public Scrollbar thanhCuon;
    private float valueMap;
    /// <summary>
    /// Tile index passed to TileManager_tha; a button number outside 1 to 6 leaves the previous
    /// value in place.
    /// </summary>
    private int selectedTile;
    /// <summary>
    /// Number of the last map picked. Being static, it is shared by all instances, and it sets the
    /// scrollbar position when the panel opens.
    /// </summary>
    static private float SoLoMap;

    public List<Infor_Map> list_Map;

    /// <summary>
    /// Counts the map buttons built so far. SelectMap uses it as the 1-based position of the
    /// current button and never resets it.
    /// </summary>
    private int indexloadMap;
    /// <summary>
    /// Next price slot, 1 to 6, asked of Purchaser; it keeps cycling across gold panel openings.
    /// </summary>
    private int typePrice = 1;


    /// <summary>
    /// Waits for the web request to finish, then prints the response text.
    /// </summary>
    IEnumerator GetTime()
    {
        WWW www = new WWW("http://time.jsontest.com/");
        yield return www;
        print(www.text);
    }

    public void get_Day()
    {
    }

    // Start is called before the first frame update
    public void Start()
    {
        // The scrollbar starts at 0.2, but the first opening of the map panel replaces this with
        // SoLoMap / 6, which is 0 before any map is picked.
        thanhCuon.value = valueMap = 0.2f;
        IconPlay(false);

        LastDay = System.DateTime.Now.Day;
        tomorrow = System.DateTime.Now;
        // Passing the current menu marks it closed and then open again, so the menu set in the
        // inspector starts open.
        ShowMenu(currenMenu);
    }



    public void Click_SelectMap(int soMaBtn)
    {
        // Button number to starting tile: 1 gives 0, 2 gives 6, 3 gives 10, 4 gives 13, 5 gives
        // 18, 6 gives 21.
        if (soMaBtn == 1)
        {
            selectedTile = 0;
        } else if (soMaBtn == 2)
        {
            selectedTile = 6;
        }else if (soMaBtn == 3)
        {
            selectedTile = 10;
        }else if (soMaBtn == 4)
        {
            selectedTile = 13;
        }else if (soMaBtn == 5)
        {
            selectedTile = 18;
        }else if (soMaBtn == 6)
        {
            selectedTile = 21;
        }
        // While the panel is closed, any call only opens it, and the chosen map is not applied.
        // The scroll position is the last map number over 6; for example, map 3 gives 0.5.
        if (!map)
        {
            map = true;
            if (!isloadMap)
            {
                isloadMap = true;
                SelectMap();
            }
            PanelMapSelect.SetActive(true);
            valueMap = SoLoMap / 6;
            thanhCuon.value = valueMap;
        }
        else
        {
            if (soMaBtn == -1)
            {
                map = false;

                PanelMapSelect.SetActive(false);
            }
            else
            {
                // Maps 4, 5 and 6 need at least 4, 17 and 19 boss wins. When the map is still
                // locked, only a log line is written, and the panel stays open with map still
                // true.
                if (soMaBtn == 4)
                {
                    if(CtrScore.InsCtrScore.BosWin.indexWin >= 4)
                    {
                        map = false;
                        // Remembered so the scrollbar points at this map when the panel next
                        // opens.
                        SoLoMap = soMaBtn;


                        PanelMapSelect.SetActive(false);
                        TileManager_tha.InsTile_tha.Check_ClickMap(selectedTile);
                    }
                    else
                    {
                        Debug.Log("map this clock");
                    }
                }
                else if (soMaBtn == 5)
                {
                    if (CtrScore.InsCtrScore.BosWin.indexWin  >=17)
                    {
                        map = false;
                        SoLoMap = soMaBtn;


                        PanelMapSelect.SetActive(false);
                        TileManager_tha.InsTile_tha.Check_ClickMap(selectedTile);
                    }
                    else
                    {
                        Debug.Log("map this clock");
                    }
                }
                else if (soMaBtn == 6)
                {
                    if (CtrScore.InsCtrScore.BosWin.indexWin >= 19)
                    {
                        map = false;
                        SoLoMap = soMaBtn;


                        PanelMapSelect.SetActive(false);
                        TileManager_tha.InsTile_tha.Check_ClickMap(selectedTile);
                    }
                    else
                    {
                        Debug.Log("map this clock");
                    }
                }
                else
                {
                    map = false;
                    SoLoMap = soMaBtn;


                    PanelMapSelect.SetActive(false);
                    TileManager_tha.InsTile_tha.Check_ClickMap(selectedTile);
                }
            }
        }


    }


    private void SelectMap()
    {
        foreach(Infor_Map inf in list_Map)
        {
            GameObject Slselect_Map = Instantiate(BtnSelectMap);
            btnCSMap = Slselect_Map.GetComponent<MapSelect_btn>();
            btnCSMap.Imager_map.sprite = inf.ImageMap;
            btnCSMap.temSoMap.text = inf.nameSoMap;
            indexloadMap++;
            // The 4th, 5th and 6th buttons show their unlock text until the win count reaches 4,
            // 17 or 19. They then show Open, and show Done once the next threshold (17, 19 or 26)
            // is reached. Example with 17 wins: the 4th is Done, the 5th is Open and the 6th is
            // locked.
            if (indexloadMap == 4)
            {
                // Reads the win count from the CtrScore component on this same GameObject.
                if (this.GetComponent<CtrScore>().BosWin.indexWin >= 4)
                {
                    btnCSMap.info_Unclock.gameObject.SetActive(false);
                    if (this.GetComponent<CtrScore>().BosWin.indexWin >= 17)
                    {
                        btnCSMap.Done.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnCSMap.Open.gameObject.SetActive(true);
                    }
                }
                else
                {
                    btnCSMap.info_Unclock.text = inf.info_Un;
                }
            }else if (indexloadMap == 5)
            {
                if (this.GetComponent<CtrScore>().BosWin.indexWin >= 17)
                {
                    btnCSMap.info_Unclock.gameObject.SetActive(false);
                    if (this.GetComponent<CtrScore>().BosWin.indexWin >= 19)
                    {
                        btnCSMap.Done.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnCSMap.Open.gameObject.SetActive(true);
                    }
                }
                else
                {
                    btnCSMap.info_Unclock.text = inf.info_Un;
                }
            }
            else if (indexloadMap == 6)
            {
                if (this.GetComponent<CtrScore>().BosWin.indexWin >=19)
                {
                    btnCSMap.info_Unclock.gameObject.SetActive(false);
                    if (this.GetComponent<CtrScore>().BosWin.indexWin >=26 )
                    {
                        btnCSMap.Done.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnCSMap.Open.gameObject.SetActive(true);
                    }
                }
                else
                {
                    btnCSMap.info_Unclock.text = inf.info_Un;
                }
            }
            else
            {
                btnCSMap.info_Unclock.gameObject.SetActive(false);


                btnCSMap.Done.gameObject.SetActive(true);
            }
            btnCSMap.namSaoImg.sprite = inf.namSao;
            // The button takes the entry's Click_Map event as its click event.
            btnCSMap.Btn_MapSelect.onClick = inf.Click_Map;
            // Passing false keeps the prefab's local layout values instead of its world position.
            Slselect_Map.transform.SetParent(contenListMap, false);
        }
    }




    private void LoadItemBtn()
    {
        foreach (item a in itemList)
        {
            GameObject Slshop = Instantiate(shopBtnConPref);
            ForBtnCtrM btnCs = Slshop.GetComponent<ForBtnCtrM>();
            btnCs.Sl_Gold.text = a.price;
            btnCs.gold_Imager.sprite = a.ImagerIsbuy;
            // The lock image shows when the entry's isBuy flag is true.
            btnCs.Lock_Imager.SetActive(a.isBuy);
            btnCs.Btn_Prfab.onClick = a.thinToDo;


            Slshop.transform.SetParent(ContentBtnItem, false);
        }

        // Weapons use their own prefab, component type and container.
        foreach (item b in item_Weapon)
        {
            GameObject Slshopweapon = Instantiate(shopBtnWeapon);
            ForBtnCtrMenu btnCs = Slshopweapon.GetComponent<ForBtnCtrMenu>();
            btnCs.Sl_Gold.text = b.price;
            btnCs.gold_Imager.sprite = b.ImagerIsbuy;
            btnCs.Lock_Imager.SetActive(b.isBuy);
            btnCs.Btn_Prfab.onClick = b.thinToDo;


            Slshopweapon.transform.SetParent(ContentWeapon, false);
        }
    }


    public void PopolateList()
    {
        foreach (gold gld in goldList)
        {
            GameObject Slgold = Instantiate(PrefabBtnGold);
            ForBtnCtrMenu goldCs = Slgold.GetComponent<ForBtnCtrMenu>();
            goldCs.Loai_Gold.text = gld.LoaiGold;
            goldCs.Sl_Gold.text = gld.sl_Gold;
            // showPrice has to run before temp is read, because the label takes whatever price
            // text the call left there.
            Purchaser.Instance.showPrice(typePrice);
            goldCs.price_USD.text = Purchaser.Instance.temp;
            // Example: with four entries, the first opening uses slots 1 to 4, and the next
            // opening starts at 5, giving 5, 6, 1, 2.
            if(typePrice < 6)
            {
                typePrice++;
            }
            else
            {
                typePrice = 1;
            }
            goldCs.gold_Imager.sprite = gld.ImageGr;
            goldCs.Lock_Imager.SetActive(gld.isBuyG);
            goldCs.Btn_Prfab.onClick = gld.ClickGold;
            Slgold.transform.SetParent(contentBtnGold, false);
        }
    }

    //add gold --------------
    public void BuyItemGold(int price)
    {
        // Reloads the saved day from CtrScore, replacing the value set in Start.
        LastDay = CtrScore.InsCtrScore.LastTime;
        // 5000 is the daily free reward. It pays only when the saved day of month is yesterday's,
        // e.g. saved 14, today 15, or saved 31, today the 1st.
        if (price == 5000)
        {
            if (System.DateTime.Now.AddDays(-1).Day == LastDay)
            {
                CtrScore.InsCtrScore.AddGold_buy(price);
                CtrScore.InsCtrScore.LastTime = System.DateTime.Now.Day;
                SaveLoadManager.SavePlayer(CtrScore.InsCtrScore);
            }
            else
            {
                // A claim on any other day pays nothing but still records today. So a second claim
                // on the same day fails, and a claim on the next day pays. For example, with 13
                // saved and today the 15th, no gold is given, the saved day becomes 15, and a
                // claim on the 16th pays.
                CtrScore.InsCtrScore.LastTime = System.DateTime.Now.Day;
                SaveLoadManager.SavePlayer(CtrScore.InsCtrScore);
            }

        }
        else
        {
            // Any other amount is added at once; this method does not save it.
            CtrScore.InsCtrScore.AddGold_buy(price);
        }



    }


    //------------ menu -----
    public void ShowMenu(Menudong menu)
    {
        // Closes the previous menu first. When menu is already the current one, it ends up open.
        if (currenMenu != null)
        {
            currenMenu.isOpen = false;

        }
        currenMenu = menu;
        currenMenu.isOpen = true;
    }

    public void IconPlay(bool istrue)
    {
        if (istrue)
        {
            iconBtn.isOpen2 = true;
        }
        else
        {
            iconBtn.isOpen2 = false;
        }
    }

    public void BtnAddGold()
    {
        if (onGold != 1)
        {
            onGold = 1;
            // Time is paused or resumed only when CtrScore.startGame is 3.
            if(CtrScore.startGame == 3)
            {
                Time.timeScale = 0;
            }
            SwhichMenuGold.SetActive(true);
            SwhichMenuItem.SetActive(false);

            // Buttons are rebuilt on every opening and destroyed on closing, so they don't pile
            // up.
            PopolateList();
        }
        else
        {
             onGold = 0;
            if (CtrScore.startGame == 3)
            {
               Time.timeScale = 1;
            }
            SwhichMenuItem.SetActive(true);
            // Destroy takes effect at the end of the frame, so the loop still visits every child.
            foreach(Transform t in contentBtnGold)
            {
                Destroy(t.gameObject);
            }
            SwhichMenuGold.SetActive(false);
        }
    }
    //review
    public void disReviewSelect()
    {
        disReviewPlayer.SetActive(false);
    }
    //Exit--------------
    public void ExitGame()
    {
        Debug.Log("is exit");
        // Application.Quit is ignored in the editor, where the log line is the only visible
        // result.
        Application.Quit();
    }

}
