/*
 * Runs a boss that changes attack pattern as its health falls, using bullets, rockets, two laser
 * lines and a small gun group held as its children. Start loads one bullet into each of mounts 1
 * and 2 and one rocket into mounts 3 and 4; firing detaches the loaded projectile and a coroutine
 * refills that mount later. Each frame capNhatHp turns HP into a percentage and advances
 * chageWeapon, and Ctrl_Weapon runs the pattern for that stage. The timer s, the side toggle
 * isPhase and the laser timer congTime are shared by all stages.
 */
using UnityEngine;
using System.Collections;

public class Ai_BossSamacIII : MonoBehaviour
{

    public GameObject danDichSamac3,GunHUng,rocketSamac3;
    public float speedDan,timeDan,timeRock;
    public bool banDan,banRoc,chieuLaser,isPhase,DanAndRock;//bắn đạn_ bắn rocket_Bắn đạn và rocket OR onOff
    Animator aniRocke;
    bool napDanLeft, napDanRight, napRocketR, napRocketL;
    ememy layInfo; //LẤY thuoc tinh enemy
    GameObject child_Weapon;
    float tongHp; //LU TRỮ SỐ MÁU ban đầu
    int chageWeapon; //chuyển đổi vũ khi
    float tongPhanTr; //Phần trăm 100
    public float pTrHpHientai; //Phần trăm hiện tại
    float congTime, s;
    float KCtime = 2;
    #region coutMing bien
    float indexPTran = 10;
    float TimeCho = 2;
    #endregion

    // Use this for initialization
    void Start()
    {
        phantrHpDich();
        //khởi tạodamj và rocket
        GameObject danchil = Instantiate(danDichSamac3, transform.GetChild(1).transform.position, transform.GetChild(1).transform.rotation);
        danchil.transform.SetParent(transform.GetChild(1));
        napDanLeft = true;
        GameObject danchilR = Instantiate(danDichSamac3, transform.GetChild(2).transform.position, transform.GetChild(2).transform.rotation);
        danchilR.transform.SetParent(transform.GetChild(2));
        napDanRight = true;
        GameObject rocketchilR = Instantiate(rocketSamac3, transform.GetChild(3).transform.position, transform.GetChild(3).transform.rotation);
        rocketchilR.transform.SetParent(transform.GetChild(3));
        napRocketR = true;
        GameObject rocketchilL = Instantiate(rocketSamac3, transform.GetChild(4).transform.position, transform.GetChild(4).transform.rotation);
        rocketchilL.transform.SetParent(transform.GetChild(4));
        napRocketL = true;
    }
    void phantrHpDich()
    {
        //khoi tạo
        layInfo = GetComponent<ememy>();
        //Khởi tạo giá trị tong Hp= Hp
        tongHp = layInfo.HpEmemy;
        // Equals 100 for any nonzero starting HP and is the reference the current percentage is
        // compared with.
        tongPhanTr = (layInfo.HpEmemy * 100) / tongHp;
    }

    void Update()
    {
        capNhatHp();//Cập nhật phần trăm Hp hiện tại
    }

    void capNhatHp()
    {
        // Phần trăm hiện tại bằng (MÁU BAN ĐẩU * 100)/ Hp tống
        pTrHpHientai = (layInfo.HpEmemy * 100) / tongHp;
        if (pTrHpHientai <= 0) // khi hp < hoặc = 0 thì không chạy phía duwois
        {
            return;
        }

        //nếu số hp tổng trừ cho số hp hiện tại >= index thì đổi vũ khi
        if (tongPhanTr - pTrHpHientai >= indexPTran)
        {
            // The first step needs 10 points lost and each later one 20 more, so stages 1 to 5
            // begin at 90, 70, 50, 30 and 10 percent, with at most one stage per frame.
            indexPTran += 20; // CỘNG INDEX BỊ ẢNH HƯỞNG
            chageWeapon += 1;
        }
        // At 100 percent no stage runs; stage 0 waits for the first hit.
        if (pTrHpHientai >= 0 && pTrHpHientai < 100)
        {
            Ctrl_Weapon(chageWeapon);// Đổi vũ khi theo máu hiện tại
        }
    }

    void Ctrl_Weapon(int MaWeapon)
    {
        //điều khiển đạn
        if (MaWeapon == 0)
        {
            
            // Stage 0 fires one bullet per second, alternating sides: s counts to 1, a left shot
            // sets isPhase, and the next shot is from the right.
            DanNho(false);
            if (banDan)
            {
                
                if (isPhase == false)
                {
                    if (napDanLeft == true)
                    {
                        BanDan(1);
                        banDan = false;
                        isPhase = true;
                    }
                }
                else
                {
                    // A left shot waits for its mount to reload, but the right turn is used up and
                    // isPhase reset even when the right mount is empty.
                    if (napDanRight == true)
                    {
                        BanDan(2);
                    }
                    banDan = false;
                    isPhase = false;
                }
            }
            else
            {
                s += Time.deltaTime;
                if (s >= 1)
                {
                    banDan = true;
                    s = 0;
                }
            }
        }
        else if (MaWeapon == 1) // điều khiển 2 rocket
        {
            // Stage 1 fires a rocket every 3 seconds, right mount 3 then left mount 4; each side
            // keeps its turn until its rocket is respawned. s and isPhase carry over from stage 0.
            if (banRoc)
            {
                if (isPhase == false)
                {
                    if (napRocketR == true)
                    {
                        BanRocket(3);
                        banRoc = false;
                        isPhase = true;
                    }
                }
                else
                {
                    if (napRocketL == true)
                    {
                        BanRocket(4);
                        banRoc = false;
                        isPhase = false;
                    }
                }
            }
            else
            {
                s += Time.deltaTime;
                if (s >= 3)
                {
                    banRoc = true;
                    s = 0;
                }
            }
        }
        else if (MaWeapon == 2)
        {
            // Stage 2 only switches the small gun group on.
            DanNho(true);
        }
        else if (MaWeapon == 3)
        {
            //ChieuLaser
            DanNho(false);
            if (chieuLaser == false)
            {
                // Laser cycle: congTime rises for TimeCho seconds (2) while the lines extend, then
                // falls below 0 while they retract, and the cycle repeats.
                if (congTime <= TimeCho)
                {
                    congTime += Time.deltaTime;
                    LineLaser(true);
                }
                else
                {
                    chieuLaser = true;
                }
            }
            else
            {
                if (congTime >= 0)
                {
                    congTime -= Time.deltaTime;
                    LineLaser(false);
                }
                else
                {
                    chieuLaser = false;
                }

            }
        }
        else if (MaWeapon == 4)
        {
            //tat laser
            LineLaser(false);
            DanNho(true);
            // Stage 4 fires a bullet and a rocket together from one side, then from the other side
            // next volley, waiting until both projectiles on that side are loaded.
            if (DanAndRock)
            {
                if (isPhase == false)
                {

                    if (napDanLeft == true && napRocketR == true)
                    {
                        BanDan(1);
                        BanRocket(3);
                        DanAndRock = false;
                        isPhase = true;
                    }
                }
                else
                {
                    if (napDanRight == true && napRocketL == true)
                    {
                        BanDan(2);
                        BanRocket(4);
                        DanAndRock = false;
                        isPhase = false;
                    }
                }
            }
            else
            {
                // A new one-second Delaychung starts on every frame the flag is false; the first
                // to finish sets DanAndRock again.
                StartCoroutine(Delaychung(1));
            }
        }else if(MaWeapon == 5)
        {
            if (chieuLaser == false)
            {
                if (congTime <= TimeCho)
                {
                    congTime += Time.deltaTime;
                    LineLaser(true);
                }
                else
                {
                    chieuLaser = true;
                }
            }
            else
            {
                if (congTime >= 0)
                {
                    congTime -= Time.deltaTime;
                    LineLaser(false);
                }
                else
                {
                    chieuLaser = false;
                }

            }
            // Above 5 percent, stage 5 also keeps the small guns on, extends the lines every frame
            // and fires alternating bullets as in stage 0.
            if (pTrHpHientai >= 5)
            {
                DanNho(true);
                LineLaser(true);
                if (banDan)
                {

                    if (isPhase == false)
                    {
                        if (napDanLeft == true)
                        {
                            BanDan(1);
                            banDan = false;
                            isPhase = true;
                        }
                    }
                    else
                    {
                        if (napDanRight == true)
                        {
                            BanDan(2);
                        }
                        banDan = false;
                        isPhase = false;
                    }
                }
                else
                {
                    s += Time.deltaTime;
                    if (s >= 1)
                    {
                        banDan = true;
                        s = 0;
                    }
                }
            }
            else
            {
                // Below 5 percent a three-second Delaychung(0) is started on each frame.
                StartCoroutine(Delaychung(0));

            }
        }
    }
    void LineLaser(bool openLaser)
    {
        if (openLaser ==  true)
        {
            // Grows by 40 while at most 120, so it tops out at 122 (2→42→82→122).
            if (KCtime <= 120) { KCtime += 40; }
            
            // Both lines, children 0 and 1 of child 0, get the same length. LineLaser runs once
            // per frame, so extending from 2 to 122 takes three frames.
            transform.GetChild(0).transform.GetChild(0).GetComponent<LineGunEnemy>().khoangCach = KCtime;
            transform.GetChild(0).transform.GetChild(1).GetComponent<LineGunEnemy>().khoangCach = KCtime;
        }
        else
        {
            // Shrinks by 40 while above 2, so it bottoms out at 2 (122→82→42→2).
            if (KCtime > 2) { KCtime -= 40; }
            transform.GetChild(0).transform.GetChild(0).GetComponent<LineGunEnemy>().khoangCach = KCtime;
            transform.GetChild(0).transform.GetChild(1).GetComponent<LineGunEnemy>().khoangCach = KCtime;
        }
    }
    public void DanNho(bool onoff)
    {
        if (onoff == true)
        {
            // Child 2 of child 0 is the small gun group switched by DanNho.
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);
        }else
        transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
    }
    public void BanDan(int LeftOrRight)
    {
        //bắn đạn
        if (LeftOrRight == 1)
        {
            // GunHUng spawns at the mount's first child with the boss's rotation; the loaded
            // bullet is taken from index 1 because the refill appends it after that child.
            Instantiate(GunHUng, transform.GetChild(1).transform.GetChild(0).transform.position, transform.rotation);
            transform.GetChild(1).transform.GetChild(1).GetComponent<moviDanSamacIII>().enabled = true;
            transform.GetChild(1).transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).transform.GetChild(1).GetComponent<moviDanSamacIII>().speedBay = speedDan;
            transform.GetChild(1).transform.GetChild(1).GetComponent<moviDanSamacIII>().timeLife = timeDan;
            // Detaching lets the bullet move on its own; the mount stays empty until DelayNapL
            // spawns a new one.
            transform.GetChild(1).transform.GetChild(1).SetParent(null);
            napDanLeft = false;
            StartCoroutine(DelayNapL());
        }
        if (LeftOrRight == 2)
        {
            Instantiate(GunHUng, transform.GetChild(2).transform.GetChild(0).transform.position, transform.rotation);
            transform.GetChild(2).transform.GetChild(1).GetComponent<moviDanSamacIII>().enabled = true;
            transform.GetChild(2).transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(2).transform.GetChild(1).GetComponent<moviDanSamacIII>().speedBay = speedDan;
            transform.GetChild(2).transform.GetChild(1).GetComponent<moviDanSamacIII>().timeLife = timeDan;
            // Only the right bullet gets xoayNguoc set, to -1.
            transform.GetChild(2).transform.GetChild(1).GetComponent<moviDanSamacIII>().xoayNguoc = -1;
            transform.GetChild(2).transform.GetChild(1).SetParent(null);
            napDanRight = false;
            StartCoroutine(DelayNapR());
        }
    }
    public void BanRocket(int LorR)
    {
        if(LorR == 3)
        {
            transform.GetChild(3).transform.GetChild(0).GetComponent<rocketSamacEme>().enabled = true;
            transform.GetChild(3).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            // Rocket speed is a twentieth of bullet speed: speedDan 40 gives 2.
            transform.GetChild(3).transform.GetChild(0).GetComponent<rocketSamacEme>().Speed = speedDan * 0.05f;
            transform.GetChild(3).transform.GetChild(0).GetComponent<rocketSamacEme>().timeDead = timeRock;
            transform.GetChild(3).transform.GetChild(0).GetComponent<Animator>().SetTrigger("TLuaBay");
            // The rocket is the mount's child at index 0, so the next one spawned by NapRockR
            // takes its place after this one detaches.
            transform.GetChild(3).transform.GetChild(0).SetParent(null);
            napRocketR = false;
            StartCoroutine(NapRockR());
        }
        if (LorR == 4)
        {
            transform.GetChild(4).transform.GetChild(0).GetComponent<rocketSamacEme>().enabled = true;
            transform.GetChild(4).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(4).transform.GetChild(0).GetComponent<rocketSamacEme>().Speed = speedDan * 0.05f;
            transform.GetChild(4).transform.GetChild(0).GetComponent<rocketSamacEme>().timeDead = timeRock;
            transform.GetChild(4).transform.GetChild(0).GetComponent<Animator>().SetTrigger("TLuaBay");
            transform.GetChild(4).transform.GetChild(0).SetParent(null);
            napRocketL = false;
            StartCoroutine(NapRockL());
        }
    }
    /// <summary>
    /// Sets up the rocket in mount RandL as BanRocket does, but without showing its first child,
    /// firing the animation trigger or detaching it.
    /// </summary>
    void kichRock(int RandL)
    {
        transform.GetChild(RandL).transform.GetChild(0).GetComponent<rocketSamacEme>().enabled = true;
        transform.GetChild(RandL).transform.GetChild(0).GetComponent<rocketSamacEme>().Speed = speedDan * 0.05f;
        transform.GetChild(RandL).transform.GetChild(0).GetComponent<rocketSamacEme>().timeDead = timeRock;
    }
    
    
    #region coroutine
    IEnumerator Delaychung(int MaDelay)
    {
        // MaDelay 0 waits 3 seconds and lowers the stored percentage by one; any other value waits
        // that many seconds and sets DanAndRock.
        if (MaDelay == 0)
        {
            yield return new WaitForSeconds(3);
            pTrHpHientai -= 1;
        }
        else
        {
            yield return new WaitForSeconds(MaDelay);

            DanAndRock = true;
        }
    }

    IEnumerator NapRockR()
    {
        // Each refill waits the fired projectile's lifetime plus 0.2 seconds, then spawns a new
        // one into the same mount and sets its loaded flag.
        yield return new WaitForSeconds(timeRock + 0.2f);
        GameObject rocketchilR = Instantiate(rocketSamac3, transform.GetChild(3).transform.position, transform.GetChild(3).transform.rotation);
        rocketchilR.transform.SetParent(transform.GetChild(3));
        napRocketR = true;
    }
    IEnumerator NapRockL()
    {
        yield return new WaitForSeconds(timeRock + 0.2f);

        GameObject rocketchilL = Instantiate(rocketSamac3, transform.GetChild(4).transform.position, transform.GetChild(4).transform.rotation);
        rocketchilL.transform.SetParent(transform.GetChild(4));
        napRocketL = true;
    }
    
    IEnumerator DelayNapL()
    {
        yield return new WaitForSeconds(timeDan+0.2f);

        GameObject danchil = Instantiate(danDichSamac3, transform.GetChild(1).transform.position, transform.GetChild(1).transform.rotation);
        danchil.transform.SetParent(transform.GetChild(1));
        napDanLeft = true;
    }
    IEnumerator DelayNapR()
    {
        yield return new WaitForSeconds(timeDan + 0.2f);

        GameObject danchilR = Instantiate(danDichSamac3, transform.GetChild(2).transform.position, transform.GetChild(2).transform.rotation);
        danchilR.transform.SetParent(transform.GetChild(2));
        napDanRight = true;
    }
    #endregion
}
