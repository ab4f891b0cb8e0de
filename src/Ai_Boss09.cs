/*
 * Switches a boss's weapon stages by the share of health lost, read from the ememy on the same
 * object. Start stores the starting HP; each unpaused frame capNhatHp turns current HP into a
 * percentage, advances a stage for every 20 points lost and passes the stage to Ctrl_Gate. Stage 0
 * cycles four gate children, stage 1 sets a rotation speed, and stages 2 to 4 swap to a second
 * weapon group whose first child is shown and hidden on a timer.
 */
using UnityEngine;

public class Ai_Boss09 : MonoBehaviour
{
    ememy layInfo; //LẤY thuoc tinh enemy
    GameObject child_Weapon;
    float tongHp; //LU TRỮ SỐ MÁU ban đầu
    int chage_; //chuyển đổi vũ khi
    float tongPhanTr; //Phần trăm 100
    public float pTrHpHientai; //Phần trăm hiện tại
    float timeEnd;
    int Gate_;
    bool khoa;
    bool xenkeIs;
    float nextDelay = 0;
    public float rate = 0.25f;
    float luuRateXoay;
    float coutTime;
    float nextCong1 = 0;
    public float rateC1 = 0.2f;
    #region coutMing bien
    float indexPTran = 20;
    #endregion
    // Use this for initialization
    void Start()
    {
        phantrHpDich();
    }
    void phantrHpDich()
    {
        //khoi tạo
        layInfo = GetComponent<ememy>();
        //Khởi tạo giá trị tong Hp= Hp
        tongHp = layInfo.HpEmemy;
        // Equals 100 for any nonzero starting HP; it is the reference capNhatHp subtracts the
        // current percentage from.
        tongPhanTr  = (layInfo.HpEmemy * 100) / tongHp;
    }

    void Update()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        capNhatHp();//Cập nhật phần trăm Hp hiện tại
    }
    
    
    void capNhatHp()
    {
        // Phần trăm hiện tại bằng (MÁU BAN ĐẩU * 100)/ Hp tống
        pTrHpHientai  = (layInfo.HpEmemy * 100) / tongHp;
        if(pTrHpHientai  <= 0) // khi hp < hoặc = 0 thì không chạy phía duwois
        {
            return;
        }

        //nếu số hp tổng trừ cho số hp hiện tại >= index thì đổi vũ khi
        if (tongPhanTr - pTrHpHientai >= indexPTran )
        {
            // Only one stage advances per frame: HP falling from 100 to 80 percent gives a gap of
            // 20, so indexPTran becomes 40 and chage_ 1; the next stage needs 60 percent or lower.
            indexPTran += 20; // CỘNG INDEX BỊ ẢNH HƯỞNG
            chage_ += 1;
        }
        // Nothing runs until the first hit takes the percentage below 100.
        if (pTrHpHientai >=0 && pTrHpHientai < 100)
        {
            Ctrl_Gate (chage_); // Đổi vũ khi theo máu hiện tại
        }
    }
   
        void Ctrl_Gate(int chage)
    {
        if(chage == 0)
        {
            DoiCong();
        }else if(chage == 1)
        {
            #region xoay
            phanXoay(1);
            #endregion
        }
        else if(chage == 2 || chage == 3 || chage == 4)
        {
            // Stages 2, 3 and 4 begin at 60, 40 and 20 percent; below 5 percent the weapon group
            // gives way to a wind-down.
            if (pTrHpHientai >= 5)
            {
                if (CtrScore.InsCtrScore.HpPlay > 0)
                {
                    transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    Gate_ngat();
                    if (xenkeIs)
                    {
                        transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
                    }
                }
                else
                {
                    transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                    

                }
            }
            else
            {
                
                if (xenkeIs)
                {
                    transform.GetChild(0).GetChild(1).GetChild(0).gameObject.SetActive(false);
                }
                // Once more than 5 seconds have built up below 5 percent, HpEmemyM is called on
                // every later frame.
                if(timeEnd > 5){
                    GetComponent<ememy>().HpEmemyM();
                }
                else
                {
                    timeEnd += Time.deltaTime;
                }
            }
        }
    }

    void Gate_ngat()
    {
        // One counter times both states and is reset on each flip: shown for 10 seconds, then
        // hidden for 2. xenkeIs may already be true from DoiCong when this stage starts.
        coutTime += Time.deltaTime;
        if(xenkeIs == true)
        {
            if (coutTime >= 10)
            {
                xenkeIs = false;
                coutTime = 0;
            }
        }
        else
        {
            if (coutTime >= 2)
            {
                xenkeIs = true;
                coutTime = 0;
            }
        }
    }
    void DoiCong()
    {
        // Every rate seconds one of gate children 0 to 3 changes: all are switched on in order,
        // then khoa flips and they are switched off in the same order, and so on.
        if(Time.time >= nextDelay)
        {
            nextDelay = Time.time + rate;
            if (khoa == false)
            {
                transform.GetChild(0).GetChild(0).GetChild(Gate_).gameObject.SetActive(true);
                Gate_ += 1;
                if (Gate_ > 3)
                {
                    khoa = true;
                    Gate_ = 0;
                }
            }
            else
            {
                transform.GetChild(0).GetChild(0).GetChild(Gate_).gameObject.SetActive(false);
                Gate_ += 1;
                xenkeIs = true;
                if (Gate_ > 3)
                {
                    khoa = false;
                    Gate_ = 0;
                }
            }
        }
    }
    /// <summary>
    /// Shows and hides the current gate child in the same call, at most once per rateC1 seconds.
    /// </summary>
    void cong1()
    {
        if (Time.time >= nextCong1)
        {
            nextCong1 = Time.time + rateC1;
            transform.GetChild(0).GetChild(0).GetChild(Gate_).gameObject.SetActive(true);
            transform.GetChild(0).GetChild(0).GetChild(Gate_).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gives the BosAtta on weapon child Madoi attack type Madoi and enmyRate 5.
    /// </summary>
    void DoiSup(int Madoi)
    {
        transform.GetChild(0).GetChild(Madoi).GetComponent<BosAtta>().maloai = Madoi;
        transform.GetChild(0).GetChild(Madoi).GetComponent<BosAtta>().enmyRate = 5;
        Debug.Log("madoi "+ Madoi);
    }
    void phanXoay(float rateXoayB)
    {
        // Skips the lookup when the speed is unchanged, so stage 1 writes angleSpeed once rather
        // than every frame.
        if(rateXoayB == luuRateXoay)
        {
            return;
        }
        luuRateXoay = rateXoayB;
        transform.GetChild(0).GetComponent<Ai_WeaponB>().angleSpeed = rateXoayB;
    }
}
