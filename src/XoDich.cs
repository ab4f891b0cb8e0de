/*
 * Spawns enemies at enemyTranf every enmyRate seconds and picks one of five prefabs from a count
 * of score rises read from TileManager_tha on "BgUp". Each frame RateUp first tunes enmyRate from
 * the level X_lv of the CtrScore on "ManagerCeter"; then the timer check may call loopEnemy. Start
 * must find both objects for the frame logic to work.
 */
using UnityEngine;

public class XoDich : MonoBehaviour
{
    public GameObject XuatEmemy;
    public GameObject XuatEmemy2;
    public GameObject XuatEmemy3;
    public GameObject XuatEmemy4;
    public GameObject XuatEmemy5;    

    public Transform enemyTranf;
    private float nextEnemy = 0.0F;
    public float enmyRate = 0;

    private TileManager_tha layDiem;
    private CtrScore laySpeed;
    public int lamdiem = 0;
    public int lamdiem2 = 0;
    public int ifRate = 0;
    /// <summary>
    /// Starting spawn interval, kept so donviRLBT can cap enmyRate at it.
    /// </summary>
    public float DonVi = 0;

    void Start() {
        DonVi = enmyRate;

        layDiem = GameObject.Find("BgUp").GetComponent<TileManager_tha>();

        laySpeed = GameObject.Find("ManagerCeter").GetComponent<CtrScore>();
    }
   
    void Update() {

        RateUp();
        if ( Time.time > nextEnemy)
        {
            nextEnemy = Time.time + enmyRate;
            loopEnemy();
        }
    }
   
    void RateUp() {
   
        // ifRate holds last frame's level, so each level change adjusts the rate only once. A rise
        // shortens the interval by 0.2 and a drop lengthens it by 0.6, and each applies only while
        // enmyRate is at least 1.
        if (laySpeed.X_lv > ifRate && enmyRate >= 1)
        {
            enmyRate -= 0.2F;
        } 
        if (laySpeed.X_lv < ifRate && enmyRate >= 1)
        {
            enmyRate += 0.6F;
        }
   
        if(enmyRate < 0.5F)
        {
            enmyRate = 0.4F;
        }

        ifRate = laySpeed.X_lv;
   
        donviRLBT();
    }
 
    void donviRLBT()
    {
        // Only starting intervals of exactly 3, 4, 5 or 6 are capped. For example, DonVi 3 with
        // enmyRate grown to 3.6 returns to 3.
        if (DonVi == 3 && enmyRate >= 3)
        {
            enmyRate = 3;
        }

        if (DonVi == 4 && enmyRate >= 4)
        {
            enmyRate = 4;
        }

        if (DonVi == 5 && enmyRate >= 5)
        {
            enmyRate = 5;
        }

        if (DonVi == 6 && enmyRate >= 6)
        {
            enmyRate = 6;
        }
    }
   
    void loopEnemy() {
        // lamdiem mirrors the last seen lapdiem, and lamdiem2 counts the spawn ticks that saw it
        // rise. Several rises between two ticks count once, and drops only lower lamdiem.
        if (layDiem.lapdiem < 1)
        {
            lamdiem = 0;
        }

        if (layDiem.lapdiem > lamdiem)
        {
            lamdiem = layDiem.lapdiem;
            lamdiem2++;
        }

        if (layDiem.lapdiem < lamdiem)
        {
            lamdiem = layDiem.lapdiem;
        }

        // lamdiem2 grows by at most one per tick, so from 0 it reaches exactly 50 and the cycle
        // restarts.
        if (lamdiem2 == 50)
        {
            lamdiem2 = 0;
        }

        // Bands of ten choose the prefab. For example, lamdiem2 23 spawns XuatEmemy3, and 40 to 49
        // spawn XuatEmemy5.
        if (lamdiem2 <= 9)
        {
            InstanEnemy1();
        }
        if (lamdiem2 >= 10 && lamdiem2 <= 19)
        {
            InstanEnemy2();
        }
        if (lamdiem2 <= 29 && lamdiem2 >= 20)
        {
            InstanEnemy3();
        }
        if (lamdiem2 >= 30 && lamdiem2 <= 39)
        {
            InstanEnemy4();
        }
        if (lamdiem2 >= 40)
        {
            InstanEnemy5();
        }
    }
 
    void InstanEnemy1()
    {
        Instantiate(XuatEmemy, enemyTranf.position, enemyTranf.rotation);
    }
    void InstanEnemy2()
    {
        Instantiate(XuatEmemy2, enemyTranf.position, enemyTranf.rotation);
    }

    void InstanEnemy3()
    {
        Instantiate(XuatEmemy3, enemyTranf.position, enemyTranf.rotation);
    }

    void InstanEnemy4()
    {
        Instantiate(XuatEmemy4, enemyTranf.position, enemyTranf.rotation);
    }
   
    void InstanEnemy5()
    {
        Instantiate(XuatEmemy5, enemyTranf.position, enemyTranf.rotation);
    }
}
