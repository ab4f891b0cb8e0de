/*
 * Runs one enemy or boss: it steers toward the player, takes damage from several hit paths, and
 * dies in two stages. Start records the starting HP; for a boss it also marks a boss fight on
 * TileManager_tha and sets defend to 2. ConnectComponent then finds the player, the score manager
 * and CenterO. Each Update retargets to CenterO while the player's HP is zero or below, turns
 * toward the target and moves forward while within 50 units. The hit methods lower HpEmemy and, at
 * zero or below, award gold and call HpEmemyM, which either starts a falling phase with a delayed
 * final destroy or destroys at once through PhaHuy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ememy : MonoBehaviour
{
    public GameObject PlayerTaget;
    GameObject luuObj;
    bool luuYes;
    GameObject tagetTamO;
    CtrScore scoreManaG;
    GameObject scoreManager;
    int trungDich = 1;
    public float SpeelEmemy;                    //TOC do tien dich
    public float sleepLook;                     //Ngu~ngoai nhin player
    public float Pos_play;                      //vi tri nguoi choi
    public static float LaserWhite;             //TruMain nut S
    public GameObject prefabNo;
    public GameObject prefabNoTemp;
    public GameObject prefabChamNuoc;
    public GameObject prefabChamDat;

    public float HpEmemy;                       //Máu của địch hihi
    public float Phantram_Hp;                   //Phần trăm HP
    public bool protectEmemy;
    /// <summary>
    /// Set in Awake, so when several enemies exist it refers to whichever one awoke last.
    /// </summary>
    public static ememy InsEmemy { get; set; }
    public int pointEmemyTru; //Trừ điểm địch khi chạm vào
    public int Tru1Hp = -1;
    public int vangEmy = 1;
    public int EnemyDied = 1;
    public int defend = 1;
    bool oneAdd;
    //Boss
    public bool IsBoss;
    public int supIs;                           //chi dao sup 15 va 17 phan biet
    public GameObject CauDonDich;
    GameObject viTriDondich;
    public bool supIsBoss;
    public int MaBoss;
    /// <summary>
    /// Set by the first HpEmemyM call that starts the falling phase, so later calls do not start it
    /// again.
    /// </summary>
    bool onlyOne;
    /// <summary>
    /// Set once PhaHuy runs, so the final explosion and Destroy happen only once.
    /// </summary>
    bool ischua;
    /// <summary>
    /// Set when a boss enters its falling phase; it turns off protection and boss 26 contact
    /// handling in OnTriggerEnter and keeps PhaHuy from unlocking the map a second time.
    /// </summary>
    bool KhoaCham;
    bool HpOnlyOne;
    /// <summary>
    /// Counter for hits taken while protectEmemy is on; see LineLaseAtt.
    /// </summary>
    int Guard = 2;
    /// <summary>
    /// Starting HP, used as the 100% reference for the boss health bar.
    /// </summary>
    float HpLucDau;
    void Start()
    {
      

        HpLucDau = HpEmemy;
        if(IsBoss)
        {
            TileManager_tha.bossdir = 1;
            defend = 2;
            viTriDondich = GameObject.Find("CenterO");
            if (viTriDondich == null) { Debug.Log("Loi ko tim thay pos CenterO tha cau don dich"); }
        }
        ConnectComponent();
    }
    void Awake()
    {
        InsEmemy = this;
    }

    public void ConnectComponent()
    {
        PlayerTaget = GameObject.Find("PlayerWipe");
        if (PlayerTaget == null) { Debug.Log("Canot Find Player phi co "); }

        scoreManager = GameObject.Find("ManagerCeter");
        if (scoreManager != null) { scoreManaG = scoreManager.GetComponent<CtrScore>(); }
        if (scoreManager == null) { Debug.Log("Canot Find ScoreManager.cs va obj this"); }

        tagetTamO = GameObject.Find("CenterO");

        // Kept so chuyenObj can restore the player as the target after the player's HP goes back
        // above zero.
        luuObj = PlayerTaget;
    }

    /// <summary>
    /// While the player's HP is zero or below, the enemy aims at CenterO instead; luuYes makes each
    /// swap happen once per drop and recovery.
    /// </summary>
    void chuyenObj()
    {
        if (CtrScore.InsCtrScore.HpPlay <= 0)
        {
            if (!luuYes)
            {
                luuYes = true;
                PlayerTaget = tagetTamO;
            }
        }
        else if (CtrScore.InsCtrScore.HpPlay > 0 && luuYes)
        {
            PlayerTaget = luuObj;
            luuYes = false;
        }
    }
    void Update()
    {
        chuyenObj();
        if (PlayerTaget != null)
        {
            // Pos_play keeps its last value when there is no target; it starts at 0, which falls
            // in the chase band below.
            Pos_play = Vector3.Distance(PlayerTaget.transform.position, transform.position);
            // Turns only while the enemy is at least 4 units further along z than the target and
            // the player is alive.
            if ((transform.position.z - PlayerTaget.transform.position.z >= 4f) && scoreManaG.HpPlay > 0)
            {
                lookAtPlay();
            }
        }

        // Within 50 units the enemy keeps moving forward along its own facing.
        if (Pos_play < 50f)
        {
            if (Pos_play > -4f)
            {
                chase();
            }
            else if (Pos_play < -10f)
            {
                attackPlay();
            }
        }
    
    }
    void lookAtPlay()
    {
        Quaternion rotation = Quaternion.LookRotation(PlayerTaget.transform.position - transform.position);
        // The turn eases by deltaTime * sleepLook; gravity sets sleepLook to 0, so a falling wreck
        // stops turning.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * sleepLook);
    }
    void chase() //Xay ra khi Distance
    {
        transform.Translate(Vector3.forward * SpeelEmemy * Time.deltaTime);
    }
    void attackPlay()
    {
       
    }
    /// <summary>
    /// Applies full damage with no protection or player-alive check; each hit adds trungDich
    /// points.
    /// </summary>
    public void xulycham(float dmg)
    {
        HpEmemy += -dmg;
        if (scoreManaG != null) { scoreManaG.AddPoints(trungDich); }
        if (HpEmemy <= 0f)
        {
            GoldEmemy();
            HpEmemyM();
        }
    }

    /// <summary>
    /// Ignored while protectEmemy is set. Damage is divided by defend, which is 1 for normal
    /// enemies and 2 for bosses after Start, so a 10-damage hit takes 5 HP from a boss.
    /// </summary>
    public void xulychamB(float dmg)
    {
        if(protectEmemy) { return; }
        if (CtrScore.InsCtrScore.HpPlay > 0)
        {
            HpEmemy += -(dmg / defend);
            if (scoreManaG != null) { scoreManaG.AddPoints(trungDich); }
            if (HpEmemy <= 0f)
            {
                GoldEmemy();
                HpEmemyM();
            }
        }
        else
        {
            // While the player is dead, damage lands only above 20 HP and no death check runs, so
            // the enemy cannot die here; e.g. 25 HP hit for 10 leaves 15, and further hits do
            // nothing.
            if (HpEmemy > 20f)
            {
                HpEmemy += -(dmg / defend);
            }
            if (scoreManaG != null) { scoreManaG.AddPoints(trungDich); }
        }

    }
    /// <summary>
    /// Acts only while HP is above zero.
    /// </summary>
    public void LineLaseAtt(int DmgLine)
    {
        if (HpEmemy > 0f)
        {
            if (!protectEmemy)
            {
                HpEmemy += -DmgLine;
                if (IsBoss)
                {
                    PTramHp_show();
                }
                if (scoreManaG != null) { scoreManaG.AddPoints(trungDich); }
            }
            else
            {
                // Protected targets bank hits in Guard. It starts at 2, and each time it reaches
                // zero it resets to defend + 2 and costs 1 HP. A boss (defend 2) hit for 1 each
                // time loses its first HP after 2 hits, then one HP per 4 hits.
                Guard += -DmgLine;
                if (Guard <= 0)
                {
                    Guard = defend + 2;
                    HpEmemy += -1f;
                    if (IsBoss)
                    {
                        PTramHp_show();
                    }
                    if (scoreManaG != null) { scoreManaG.AddPoints(trungDich); }
                }


            }

        }


        if (HpEmemy <= 0f)
        {
            GoldEmemy();
            HpEmemyM();
        }

           
         
    }

    void GoldEmemy()
    {
        // Limits the gold reward to once per enemy, even when several hit paths report its death.
        if (!oneAdd)
        {
            oneAdd = true;
            if (scoreManaG != null) { scoreManaG.AddGold(vangEmy, EnemyDied); }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            // Bosses survive touching the boundary.
            if (IsBoss) { return; }
            HpEmemy = 0f;
        }
        if(other.tag== "cuaHam")
        {
            HpEmemy = 0f;
        }

        if (other.tag == "nuoc")
        {
            // Moves the splash from the enemy's height to 0.2 above the water object's position.
            Vector3 posLech = new Vector3(0,-transform.position.y+other.transform.position.y+0.2f,0);
            if (prefabChamNuoc != null) { Instantiate(prefabChamNuoc, transform.position+posLech, prefabChamNuoc.transform.rotation); }
            // -10 is not above -10, so HpEmemyM skips the falling phase and destroys at once
            // through PhaHuy.
            HpEmemy = -10;
            HpEmemyM();
        }

        if (other.tag == "NenBG" || other.tag == "NenDat" || other.tag == "NenCat")
        {
            if (prefabChamDat != null) { Instantiate(prefabChamDat, transform.position, prefabChamDat.transform.rotation); }
            // Uses the same immediate-destroy value as water.
            HpEmemy = -10;
            HpEmemyM();
        }

        if(!KhoaCham)
        {
            if (other.tag == "Protection") { chamProtestM(); }
            // For boss 26 while its second child is active, contacts other than TruDen and CayCau
            // only call phantich and end the handler, so no HP bar update or death check follows.
            if (IsBoss && MaBoss == 26 && transform.GetChild(1).gameObject.activeInHierarchy)
            {
                if (other.tag == "TruDen" || other.tag == "CayCau") { return; }
                phantich();
                return;
            }
        }

        if (IsBoss)
        {
            // Only boss 17 reacts in HieuUnggandir.
            if(HpEmemy <= 50){ HieuUnggandir(MaBoss); }
            if (HpEmemy > 0f) { PTramHp_show(); }
        }
        if (HpEmemy <= 0f)
        {
            HpEmemyM();
        }
    }

    /// <summary>
    /// Collision damage is 10 above 20 HP and 5 at or below; e.g. 22 HP goes to 12, then 7.
    /// </summary>
    public void chamPhicoM()
    {
        if (HpEmemy <= 20f) { HpEmemy += -5; }
        else if (HpEmemy > 20f) { HpEmemy += -10; }
        if (HpEmemy <= 0f) { HpEmemyM(); }
    }

    public void chamProtestM()
    {
        // Only hurts enemies at 20 HP or less, which this always drops to zero or below; the death
        // check is left to the caller.
        if (HpEmemy <= 20f) { HpEmemy += -20; }
    }

    /// <summary>
    /// Death state machine. HP above -10 means an ordinary kill: the first call starts the falling
    /// phase and DelayNo, which later sets HP to -12 and calls again so the else branch destroys.
    /// HP of -10 or less destroys at once; e.g. an enemy at 2 HP hit for 15 drops to -13 and skips
    /// the fall.
    /// </summary>
    public void HpEmemyM()
    {
        // Set on every call for a boss, in both stages.
        if (IsBoss) { PChamDich.InsPChamDich.winBoss = true; }

        if (HpEmemy > -10f)
        {
            if (!onlyOne)
            {
                onlyOne = true;
                if (IsBoss)
                {
                    KhoaCham = true;
                    TileManager_tha.bossdir = 2;
                    CtrScore.InsCtrScore.Unlock_Map(MaBoss);
                    // These boss codes skip the falling phase and the CauDonDich spawn and are
                    // removed right after the explosion.
                    if (MaBoss == 28 || MaBoss == 7 || MaBoss == 9)
                    {
                        Instantiate(prefabNoTemp, transform.position, prefabNo.transform.rotation);
                        Destroy(gameObject);
                        return;
                    }
                    if (viTriDondich != null)
                    {
                        // Parented to CenterO so it follows that object.
                        GameObject dondich = Instantiate(CauDonDich, viTriDondich.transform.position, viTriDondich.transform.rotation);
                        dondich.transform.parent = viTriDondich.transform;
                    }
                    else
                    {
                        Debug.Log("Cầu dọn đich temp lỗi");
                    }
                }
                Instantiate(prefabNoTemp, transform.position, prefabNoTemp.transform.rotation);
                gravity();
                StartCoroutine(DelayNo());             
            }
            else if (!IsBoss)
            {
                HpEmemy = -10;
                PhaHuy();
            }
        }
        else
        {
            PhaHuy();
        }

    }

    void PhaHuy()
    {
        if (!ischua)
        {
            ischua = true;
            if (prefabNo != null) { Instantiate(prefabNo, transform.position, prefabNo.transform.rotation); }
            //Nếu là boss
            if (IsBoss)
            {
                // A boss destroyed without a falling phase still spawns CauDonDich here, so it
                // appears on either path; the map unlock below likewise runs only if the falling
                // phase did not already do it.
                if (!onlyOne)
                {
                    if (viTriDondich != null)
                    {
                        GameObject dondich = Instantiate(CauDonDich, viTriDondich.transform.position, viTriDondich.transform.rotation);
                        dondich.transform.parent = viTriDondich.transform;
                    }
                    else
                    {
                        Debug.Log("Cầu dọn đich end lỗi");
                    }
                }
                if (!KhoaCham) { TileManager_tha.bossdir = 2; CtrScore.InsCtrScore.Unlock_Map(MaBoss); }
            }
            //Nếu là sup bos 15 hoac 17
            else if (supIsBoss)
            {
                // Sub-bosses clear a flag on the component two levels up, chosen by supIs 15 or
                // 17.
                if (supIs == 15) { transform.parent.parent.GetComponent<Xo_SupfBos15>().isSup15 = false; }
                if (supIs == 17) { transform.parent.parent.GetComponent<cumXoSupBos17>().isSup17 = false; }
            }
            Destroy(gameObject);
        }
    }
    void gravity()
    {
        gameObject.tag = "Untagged";
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().useGravity = true;
            // Integer Random.Range gives -5 to 4, and chase in Update keeps using this speed, so
            // the wreck drifts forward or backward.
            SpeelEmemy = Random.Range(-5, 5);
            sleepLook = 0;
            if (!IsBoss)
            {

                if (supIsBoss) { GetComponent<Ai_followZ>().ememyAlow = true; SupConFire(); }
                else
                {
                    // With movithang's moviTransZ at 0, this sets a velocity of 2 units backward
                    // with a random spin.
                    GetComponent<movithang>().moviGlobal(-2, 1);
                    SupConFire();
                }
      
                
            }
            else if (IsBoss)
            {
                // Only these boss codes get Ai_followZ released, and boss 18 also gets boss fire.
                if (MaBoss == 1 || MaBoss == 4 || MaBoss == 6 || MaBoss == 10 || MaBoss == 17 || MaBoss == 18  || MaBoss == 21)
                {
                    GetComponent<Ai_followZ>().ememyAlow = true;
                    if (MaBoss == 18) { AddBossFire(18); }
                }
            }
        }
        else
        {
            Debug.Log("Đối tượng ko co Rigidbody ten: " + gameObject.name);
        }
    }
    void phantich()
    {
        // Uses the same second child that OnTriggerEnter checks for boss 26.
        transform.GetChild(1).GetComponent<Color_MateriChager>().colorChanMateri();
    }

    public void PTramHp_show()
    {
        // Shows the shared health bar the first time only.
        if (!HpOnlyOne)
        {
           
            CtrScore.InsCtrScore.GaphiHpEmemy.gameObject.SetActive(true);
            HpOnlyOne = true;
        }
        TinhPTran();
        CtrScore.InsCtrScore.GaphiHpEmemy.value = Phantram_Hp;
    }
    public void TinhPTran()
    {
        // E.g. 30 HP out of a starting 120 gives 25.
        Phantram_Hp = HpEmemy * 100f / HpLucDau;
    }
    //Cơ chế hiệu ứng ganh máu.
    void HieuUnggandir(int soMaBos)
    {
        // Boss 17 only: the bands at most 10 HP, 10 to 25, and above 25 each pick an effect.
        // OnTriggerEnter calls this only at 50 HP or below, so the last band is 25 to 50.
        if (soMaBos == 17)
        {
            if (HpEmemy <= 10f) { GetComponent<bosCtrSup>().CtrlSupClas2(4, 1); }
            else if (HpEmemy <= 25f) { GetComponent<bosCtrSup>().CtrlSupClas2(4, 0); }
            else { GetComponent<bosCtrSup>().CtrlSupClas1(4); }
        }
    }
    void SupConFire() { GetComponent<bosCtrSup>().CtrlSupCon(); }
    void AddBossFire(int typeBoss)
    {
        GetComponent<bosCtrSup>().AddBosFire(typeBoss);
    }
    IEnumerator DelayNo()
    {
        // Length of the falling phase before the final destroy.
        yield return new WaitForSeconds(2.5f);
        // -12 is below -10, so HpEmemyM now goes to PhaHuy.
        HpEmemy = -12;
        HpEmemyM();
    }
}
