using UnityEngine;
using System.Collections;

/// <summary>
/// Boss that closes in on or backs away from the player ship and retreats for good after its timers
/// or distance checks fire.
/// </summary>
public class AiBoss : MonoBehaviour
{
    public float bossAutoSpeed; // Tốc độ boss phoi hợp tỏc độ của player
    public static int BosLan3=0;
    GameObject PlayerYes; // CờRI player
    public float PosPlayer; //Phạm vi cachs player
    cubeMove tocDoPlay; //Lấy dữ liệu từ cóubeMove
    GameObject PlayConect; //Tim object player
    public float khoancachTienToi,KhoancachRutLui,speedTien,speedLui;
    private int BosRalan3;
    public float SpeedLuisau;
    #region import máu
    public static int HPDauTien;
    private float hpDau;
    ememy HPsau;
    public float hpPhantramSauw; //Phần trăm máu sau
    #endregion
    #region hien thị offset
    public Vector3 offset;
    #endregion
    #region on off vu khi
    public GameObject OffWeapoB; //  vũ khi boss chinh
    public GameObject ctrlWeapoCerter; //Code điều khiển vũ khi TỔ BASE CENTER CỦA BOSS
    public GameObject ctrlWeapoTop; //Code điều khiển vũ khi lên tren
    public GameObject ctrlWeapoRi; //Code điều khiển vũ khi bên phải
    public GameObject ctrlWeapoLe; //Code điều khiển vũ khi bên trái
    public GameObject ctrlWeapoBott; //Code điều khiển vũ khi bên duoi
    #endregion Các vũ khi
    CtrScore HpPlayConet;

    BosAtta rateEmem; //lẤY TỐC ĐỘ NÃ

    private void Start()
    {
        //Lấy máu của bản thân từ file ememy.cs
        HPsau = GetComponent<ememy>();
        // Starting HP snapshot; every later percentage is measured against this value.
        hpDau = HPsau.HpEmemy;
        BosLan3=0;
        //-------------------------------Lấy rate đạn
        rateEmem = ctrlWeapoCerter.GetComponent<BosAtta>();



        //--------------------------------
        HpPlayConet = GameObject.Find("ManagerCeter").GetComponent<CtrScore>();
        //Lấyy data của player
        PlayConect = GameObject.Find("PlayerWipe");
        if (PlayConect != null)
        {
            tocDoPlay = PlayConect.GetComponent<cubeMove>();
        }
        else
        {
            Debug.Log("Aiboss layTodo that bai ");
        }
        findPlayer();

    }
    public void findPlayer()
    {
        if (HpPlayConet.HpPlay > 0)
        {
            //find player
            PlayerYes = GameObject.Find("PlayerWipe"); //LẤy object Playẻipe   (Đối tượnng player)
            //CHECk NUL-----------------------------
            if (PlayerYes == null)
            {
                Debug.Log("Aiboss ko thay player");
            }
        }
    }

    void Update()
    {
        #region Lay toc DOCHAY
        // Waits for a "PlayerWipe" object that Start did not find.
        if (PlayConect == null)
        {
            PlayConect = GameObject.Find("PlayerWipe");
            if (PlayConect == null) { return; }
            tocDoPlay = PlayConect.GetComponent<cubeMove>();
        }
        offset = transform.position - PlayConect.transform.position;
        // Boss speed is tied to the player's current speed, e.g. PlayerSpeed 10 and LvUpSpeed 1.5
        // give 15.
        bossAutoSpeed = tocDoPlay.PlayerSpeed * tocDoPlay.LvUpSpeed;
        #endregion

        if (PlayerYes == null)
        {
            //if not find player will find again
            findPlayer();
        }

        if (PlayerYes != null)
        {
            PosPlayer = Vector3.Distance(PlayerYes.transform.position, transform.position);//Cách player một khoảng
        }
        //-----------------------
        //gọi hàm ai
        Ai_Pos();
        #region lấy máu phần trăm Sau

        if (hpDau > 0)
        {
            // Example: 450 HP left of 500 gives 90.
            hpPhantramSauw = (HPsau.HpEmemy * 100) / hpDau;
        }
        // From 10 percent down.
        if (hpPhantramSauw <= 10)
        {
            ThayBoss();
        }

        // Leaving the fight: the boss is more than 16 units behind the player on z, or 190 or more
        // away.
        if (offset.z <= -16 || PosPlayer >= 190)
        {
            ThayBoss();
            // ThayBoss must run before Destroy so its speed and distance changes and any bosBoCuot
            // flag happen first.
            deleteBos();
        }
        #endregion
    }

    #region Động cơ tự do
    /// <summary>
    /// Turns the main weapon off once the boss is within 2 units ahead on z or the player has no
    /// HP.
    /// </summary>
    public void disWepoB()
    {
        //tat vk boss
        if (offset.z <= 2 || HpPlayConet.HpPlay <= 0)
        {
            OffWeapoB.SetActive (false);
        }
        else
        {
            OffWeapoB.SetActive (true);
        }
    }

    /// <summary>
    /// Each weapon switches only on an exact percentage, and the side guns stay off while at or
    /// below y 5.
    /// </summary>
    public void ctrlWeapoBos ()
    {
        // Chương trình on vk VITRI TRUNG TAM
        if (hpPhantramSauw == 99)
        {
            ctrlWeapoCerter.SetActive (true);
        }
        // Chương trình on vk VITRI TRUNG TREN
        if (hpPhantramSauw == 80)
        {
            if (ctrlWeapoTop.transform.position.y <= 5)
            {
                ctrlWeapoTop.SetActive (false);
            }
            else
            {
                ctrlWeapoTop.SetActive (true);
            }

        }
        // Chương trình on vk VITRI TRUNG DUOI
        if (hpPhantramSauw == 60)
        {
            if (ctrlWeapoBott.transform.position.y <= 5)
            {
                ctrlWeapoBott.SetActive (false);
            }
            else
            {
                ctrlWeapoBott.SetActive (true);
            }
        }
        //Chương trình on vk VITRI TRUNG PHAI
        if (hpPhantramSauw == 40)
        {
            if (ctrlWeapoRi.transform.position.y <= 5)
            {
                ctrlWeapoRi.SetActive (false);
            }
            else
            {
                ctrlWeapoRi.SetActive (true);
            }
        }
        //Chương trình on vk VITRI TRUNG TÁI
        if (hpPhantramSauw == 25)
        {
            if (ctrlWeapoLe.transform.position.y <= 5)
            {
                ctrlWeapoLe.SetActive (false);
            }
            else
            {
                ctrlWeapoLe.SetActive (true);
            }
            // From 25% on, the centre weapon fires faster.
            rateEmem.enmyRate = 0.2f;
        }
    }
    #endregion

    #region cỏcAI RIENG PHAN
    #region şcuoi
    public void Ai_Cuoi()
    {
        if (hpPhantramSauw <= 75)
        {
        }
    }
    #endregion 

    #region properties
    /// <summary>
    /// Movement only applies within 100 units; beyond that the current velocity is left as it is.
    /// </summary>
    public void Ai_Pos()
    {
        if (PosPlayer <= 100)
        {

            if (PosPlayer > khoancachTienToi)
            {
                //Tạo lục đẩy velocity vs shuttle.transfom.forward * toc_do vẽ hướng mình đang hướng và speed của mình
                GetComponent<Rigidbody>().velocity = transform.forward * -bossAutoSpeed * -speedTien;

            }
            if (PosPlayer <= KhoancachRutLui)
            {
                speedLui = SpeedLuisau;
                GetComponent<Rigidbody>().velocity = transform.forward * -bossAutoSpeed * -speedLui;
                // only1 lets the 3-second retune in doi3giay start once per boss.
                if(only1==0)
                {
                    StartCoroutine(doi3giay());
                    only1=1;
                }
            }
            // A new 25-second timer starts every frame the player is in range, so ThayBoss keeps
            // firing once the first ones expire.
            StartCoroutine(AiBossDelay());
        }
    }
    int only1;
    int only2;
    /// <summary>
    /// Sets the distance limits to -1; without BosLan3 at 7 the boss moves forward at speed 1.8.
    /// </summary>
    private void ThayBoss()
    {
        if (BosLan3==7)
        {
            if(only2==0)
            {
                // only2 makes sure bosBoCuot is set a single time.
                TileManager_tha.bosBoCuot = 1;
                only2 = 1;
            }
            PhanKetBoss();
            
        }
        else
        {
            khoancachTienToi = -1;
            KhoancachRutLui = -1;
            speedTien = speedLui = 1.8f;
        }
    }
    /// <summary>
    /// The negative speed turns the velocity around, so the boss backs away.
    /// </summary>
    private void PhanKetBoss()
    {
        khoancachTienToi = -1;
        KhoancachRutLui =-1;
        speedTien = speedLui= -1.2f;
        
    }
    public void deleteBos()
    {
        Destroy (gameObject);
    }
    IEnumerator AiBossDelay()
    {
        yield return new WaitForSeconds(25);
        ThayBoss();
    }
    /// <summary>
    /// After 3 seconds, later retreats use 1.3 and the forward check restarts at 50 units.
    /// </summary>
    IEnumerator doi3giay()
    {
        yield return new WaitForSeconds(3);
        SpeedLuisau = 1.3f;
        speedTien = 0.6f;
        khoancachTienToi = 50;
    }
    #endregion 
    #endregion 
}
