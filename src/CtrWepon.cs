/*
 * Sells weapon switches and rocket upgrades for gold and keeps the weapon button panel in step
 * with the choice. Each paid method checks CtrScore.goldIn against its price and subtracts the
 * price. It then saves the player through SaveLoadManager, writes the new weapon code to
 * SwichWepon or the rocket variant to supRoket_, marks the choice on ListBtnCtrl and refreshes the
 * gold display. When gold is short it plays the not-enough-gold effect and shows the gold image
 * instead. Start must find the ManagerCeter and ParInfoGold objects before any purchase, and
 * Gun_Rocket reads supRoket_ on every shot.
 */
using UnityEngine;
using UnityEngine.UI;
public class CtrWepon : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that other components can reach this instance from their own Start.
    /// </summary>
    public static CtrWepon InsCtrWeapon { get; set; }
    public GameObject WeapoBoit;
    public GameObject GreenGun;
    /// <summary>
    /// Weapon codes written to CtrScore.SwichWepon; laserWhite is never assigned, so it holds 0.
    /// </summary>
    int laserRed = 2;
    int laserLineG = 3;
    int Rock = 4;
    int laserGreen = 1;
    int laserWhite;

    int supWepon;
    /// <summary>
    /// Rocket variant 0 to 2 set by the sup_Rock methods and reset to 0 when the rocket weapon is
    /// bought; Gun_Rocket reads it for each shot.
    /// </summary>
    public int supRoket_; 
    CtrScore layGold;
    ScoreDisplay updateDisplay;
    int LaygoldIn;
    ParticleSceen actiParti;
    public GameObject DisSupRateRock;
    public ListBtnCtrl layBtb;
    void Awake()
    {
        InsCtrWeapon = this;
    }
    void Start()
    {
        GameObject Ceterlay = GameObject.Find("ManagerCeter");
        // If ManagerCeter is missing, layGold and updateDisplay stay null and only the log line
        // runs.
        if(Ceterlay != null)
        {
           layGold= Ceterlay.GetComponent<CtrScore>();
           updateDisplay = Ceterlay.GetComponent<ScoreDisplay>();

        }else{
            Debug.Log("ko thay managerCeter");
        }
        actiParti = GameObject.Find("ParInfoGold").GetComponent<ParticleSceen>();
    }
   public void connecSupRocket()
    {
        GameObject Roket = GameObject.FindGameObjectWithTag("Rocket");
    }
    void Update()
    {
        
    }
    /// <summary>
    /// Maps a stored weapon code to a button group and sub-option on the shared ListBtnCtrl. Codes
    /// 1 and 2 pick group 0 with that child, 3 picks group 2 child 0, and 4 to 6 pick group 4 with
    /// the code minus 4, so 5 becomes selectBtn(4, 1). Any other code changes nothing.
    /// </summary>
    public void LayLuuBtn(int soTypeWea)
    {
        if(soTypeWea >0&&soTypeWea <= 2)
        {
            ListBtnCtrl.InsListCtrl.selectBtn(0,soTypeWea);
        }
        if(soTypeWea == 3)
        {
         ListBtnCtrl.InsListCtrl.selectBtn(2,0);  
        }
        if(soTypeWea >= 4 && soTypeWea <= 6)
        {
           ListBtnCtrl.InsListCtrl.selectBtn(4,soTypeWea-4);
           Debug.Log("soTypeWea chua -4  " + soTypeWea);
        }
    }
    /// <summary>
    /// Switches back to weapon code 0 with no gold check or charge, then selects group 0, child 0.
    /// </summary>
    public void click_LaserRGW()
    {
        layGold.SwichWepon = laserWhite;
        layBtb.selectBtn(0,0);
    }
    //laser do
    public void sup_LaserRed()
    {
        if(layGold.goldIn >=60)
        {
        actiParti.ActiveParticle();
        // The price is taken before SavePlayer, so the saved gold already excludes it; every paid
        // method below keeps the same order.
        layGold.goldIn -= 60;
        SaveLoadManager.SavePlayer(layGold);
        layGold.SwichWepon = laserRed;
        layBtb.select_supChil(2);
        updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }
    //laser white
    public void sup_LaserWhite()
    {
        // Free switch that marks sub-option 0 in the current group without changing the group.
        layGold.SwichWepon = laserWhite;
        layBtb.select_supChil(0); // phan chi goc CanvasBtnLeft
    }
    public void sup_LaserGreen()
    {
        if(layGold.goldIn >=40)
        {
            actiParti.ActiveParticle();
            layGold.goldIn -= 40;
             SaveLoadManager.SavePlayer(layGold);
            layGold.SwichWepon = laserGreen;
            layBtb.select_supChil(1);
            updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }
    public void click_LaserLineGreen()
    {
        if(layGold.goldIn >=80)
        {
            actiParti.ActiveParticle();
            layGold.goldIn -= 80;
             SaveLoadManager.SavePlayer(layGold);
             layGold.SwichWepon = laserLineG;
            layBtb.selectBtn(2,0);  
            updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
       
    }
    /// <summary>
    /// Costs 100 gold and resets the rocket variant to 0. After selecting group 4 it hides rocket
    /// sub-options according to PChamDich.indexSelect (see ListBtnCtrl.LimitWeapon).
    /// </summary>
    public void click_Rock()
    {
        if(layGold.goldIn >= 100)
        {
            actiParti.ActiveParticle();
            layGold.goldIn -=100;
            SaveLoadManager.SavePlayer(layGold);
            supRoket_ = 0;
            layGold.SwichWepon = Rock;
             layBtb.selectBtn(4,0);
             layBtb.LimitWeapon(PChamDich.InsPChamDich.indexSelect);
             updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }
    /// <summary>
    /// The three rocket upgrades cost 80, 100 and 300 gold. They set supRoket_ to 0, 1 or 2 and
    /// select the matching child, leaving SwichWepon unchanged.
    /// </summary>
    public void sup_Rock0()
    {
        if(layGold.goldIn >= 80)
        {
            actiParti.ActiveParticle();
            layGold.goldIn -= 80;
            SaveLoadManager.SavePlayer(layGold);
            supRoket_ = 0;
            layBtb.select_supChil(supRoket_);
            updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }
    public void sup_Rock1()
    {
        if(layGold.goldIn >= 100)
        {
            actiParti.ActiveParticle();
            layGold.goldIn -= 100;
             SaveLoadManager.SavePlayer(layGold);
            supRoket_ = 1;
            layBtb.select_supChil(supRoket_);
            updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }
    public void sup_Rock2()
    {
        if(layGold.goldIn >= 300)
        {
            actiParti.ActiveParticle();
            layGold.goldIn -= 300;
             SaveLoadManager.SavePlayer(layGold);
            supRoket_ = 2;
            layBtb.select_supChil(supRoket_);
            updateDisplay.UpdateRuongGold();
        }else{
            actiParti.ActiveNotGold();
            layGold.chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }
    
}
