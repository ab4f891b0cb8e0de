/*
 * Shows values read from a sibling CtrScore component in UI Text fields, and plays a count-up
 * animation on two result panels. Awake caches the CtrScore and publishes the instance through a
 * static property, so other code can call the Update* methods whenever values change. NapGoldRe or
 * NapGoldOver copies the current score and gold as targets and raises a flag. Update then calls
 * ProseCong once per frame, which moves a shared 0–100 counter and writes the scaled values into
 * one panel until the targets are reached. Both panels share the counter, the sound pacing and the
 * shown values.
 */
using UnityEngine;
using UnityEngine.UI;

// KHONG SUA FILE NAY
public class ScoreDisplay : MonoBehaviour
{

    private static UnityEngine.Purchasing.IStoreController m_StoreCtrller = null;

    public static ScoreDisplay InsDisplay { set; get; }
    public Text score;
    public Text Azl;
    public Text H_S;
    public Text level;
    public Text scoreIn;
    public Text AzlIn;
    public Text scoreOver;
    public Text AzlOver;
    public Text AzlInOver;
    public Text OverEmyDir;
    public Text scorePause;
    public Text AzlPause;
    public Text AzlInStore;
    public Text ruongGold;
    public Text price_phico;
    public Text price_cash;
    public Text Gold_up;
    public Text Score_up;
    public Text BatTu_s;
    public Text riceCntinue;
    public Text riceProtect;
    public Text riceSpeed2x;
    public Text riceAdd1Hp;
    public GameObject tableBatTu;

    bool Update_Review = false;
    bool congGoldRe = false;

    public AudioClip clipUpScore;
    private int vangRe;
    private int scoreReTepm;
    private int scoreRe;
    private int vangReTepm;

    public CtrScore managerCerter;

    void Awake()
    {
        // Fetched in Awake so it is set before Start calls UpdateDisplay; if several instances
        // exist, InsDisplay holds whichever ran Awake last.
        managerCerter = GetComponent<CtrScore>();

        InsDisplay = this;
    }

    // Use this for initialization
    void Start()
    {
        UpdateDisplay();
    }

    int CongGold = 0;
    int audioCong = 0;
    // Update is called once per frame
    void Update()
    {
        if (Update_Review)
        {
            ProseCong();

            display_Re();

            // The counter reaches 100 on the 101st frame, which makes vangRe and scoreRe equal
            // their targets. Resetting both counters lets the next animation start again from
            // zero.
            if (vangRe >= vangReTepm && scoreReTepm <= scoreRe)
            {
                Update_Review = false;
                CongGold = 0;
                audioCong = 0;
            }
        }

        if (congGoldRe)
        {
            ProseCong();

            display_ReO();

            // Same stop rule as the other panel; because ProseCong is shared, setting both flags
            // advances the counter twice per frame.
            if (vangRe >= vangReTepm && scoreReTepm <= scoreRe)
            {
                congGoldRe = false;
                CongGold = 0;
                audioCong = 0;
            }
        }

    }

    private void ProseCong()
    {
        if (CongGold <= 100)
        {
            // Multiplying before dividing keeps integer precision, e.g. target 250 at step 40
            // gives 40*250/100 = 100, whereas 40/100 first would give 0.
            vangRe = CongGold * vangReTepm / 100;
            scoreRe = CongGold * scoreReTepm / 100;
            CongGold++;
            // Plays the tick every fifth step (5, 10, 15…), so about twenty clicks over a full
            // run; targets below 10 animate silently.
            if (vangReTepm >= 10 && CongGold == audioCong + 5)
            {
                audioCong = CongGold;
                AudioManager.InsTance.BtnAudiClick(clipUpScore);
            }
        }
    }

    //update score,Gold,Hp,etc have change at game play
    public void UpdateDisplay()
    {
        score.text = "Score " + managerCerter.score.ToString();
        Azl.text = "" + managerCerter.gold.ToString();
        H_S.text = managerCerter.HpPlay.ToString();
        // The level is shown as "capDoX x X_lv", e.g. 3 and 2 give "3 x 2".
        level.text = managerCerter.capDoX.ToString() + " x " + managerCerter.X_lv.ToString();
    }

    //cap nhat diem,vang,vang tich luy trong man choi
    public void UpdateDisplayIn()
    {
        scoreIn.text = "Score " + managerCerter.scoreIn.ToString();
        AzlIn.text = " " + managerCerter.goldIn.ToString();
        AzlInStore.text = "GOLD: " + managerCerter.goldIn.ToString();
        OverEmyDir.text = "Enemy died: " + managerCerter.EnemyDie2.ToString();
        AzlInOver.text = "GOLD: " + managerCerter.goldIn.ToString();
        ruongGold.text = managerCerter.goldIn.ToString();
    }

    public void updateRiceItem()
    {
        riceCntinue.text = managerCerter.GolHoiSinh.ToString() + " Gold";
        riceProtect.text = managerCerter.GolBaoVe.ToString() + " G";
        riceSpeed2x.text = managerCerter.GolSpeed2x.ToString() + " G";
        riceAdd1Hp.text = managerCerter.GoldHp.ToString() + " G";
    }

    public void UpdateRice_phico(int indexPhico)
    {
        // Indexes 2 to 8 each pick one price field; any other index leaves price_phico unchanged
        // from its last value.
        if (indexPhico == 2)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico2.ToString() + "Gold";
            if (m_StoreCtrller != null)
            {
                // Only index 2 also shows a real-money price, the store's localized price for
                // product "gold_2400", and only when a store controller is set.
                price_cash.text = m_StoreCtrller.products.WithID("gold_2400").metadata.localizedPrice.ToString();
            }
        }
        if (indexPhico == 3)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico3.ToString() + "Gold";
        }
        if (indexPhico == 4)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico4.ToString() + "Gold";
        }
        if (indexPhico == 5)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico5.ToString() + "Gold";
        }
        if (indexPhico == 6)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico6.ToString() + "Gold";
        }
        if (indexPhico == 7)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico7.ToString() + "Gold";
        }
        if (indexPhico == 8)
        {
            price_phico.text = managerCerter.DataPhico.pricePhico8.ToString() + "Gold";
        }
    }

    //cap nhat diem,vang tich luy,tang cap
    public void Update_Up()
    {
        Gold_up.text = "Gold Up: " + managerCerter.goldIn.ToString();
        Score_up.text = "Score Up: " + managerCerter.scoreIn.ToString();
    }

    public void display_Re()
    {
        Gold_up.text = "Gold Up: " + vangRe;
        Score_up.text = "Score Up: " + scoreRe;
    }

    public void display_ReO()
    {
        AzlOver.text = "Gold Up: " + vangRe;
        scoreOver.text = "Score Up: " + scoreRe;
    }

    public void NapGoldRe()
    {
        // The snapshot taken here is the target that ProseCong scales toward; later changes to
        // score or gold do not affect an animation already running.
        scoreReTepm = managerCerter.score;
        vangReTepm = managerCerter.gold;
        Update_Review = true;
    }

    public void NapGoldOver()
    {
        scoreReTepm = managerCerter.score;
        vangReTepm = managerCerter.gold;
        congGoldRe = true;
    }

    public void UpdateRuongGold()
    {
        ruongGold.text = managerCerter.goldIn.ToString();
    }

    // cap nhat diem,vang luc pause game
    public void UpdateDisplayPause()
    {
        scorePause.text = "Score " + managerCerter.score.ToString();
        AzlPause.text = "Gold: " + managerCerter.gold.ToString();
    }

    // cap nhat vat pham xuat hien lam thoi gian tang thinh khong
    public void Up_DisplayBatTu(int timeLui)
    {
        if (timeLui > 0)
        {
            // A positive remaining time shows the panel with the number; zero or less hides it, so
            // the caller can clear it by passing 0.
            tableBatTu.SetActive(true);
            BatTu_s.text = timeLui.ToString() + "";
        }
        else
        {
            tableBatTu.SetActive(false);
        }
    }
}
