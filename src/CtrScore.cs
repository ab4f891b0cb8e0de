/*
 * Runs one play session as a state machine keyed on the static startGame, which Update polls each
 * frame. State 0 shows the pre-play menu and unlock buttons. State 2 does one-time setup and drops
 * to 1. State 1 runs energy-limited firing, enemy levelling from banked gold and a round clock. A
 * game over sets 3. Round totals in score and gold move into the banked scoreIn and goldIn through
 * BtnSave, which SaveLoadManager writes out; LoadPlaying reads them back from Start. Shop buttons
 * spend banked gold, and a game over opens a countdown coroutine that BtnContinue or the timeout
 * must end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CtrScore : MonoBehaviour
{
    public BossIsWim BosWin;

    public Phico DataPhico;
    public AudioDataSave audioLuu;

    public rice_BtnItem rice;

    /// <summary>
    /// Seconds played in the current round; it only grows while startGame is 1 and feeds the time
    /// bonus in AddPoints.
    /// </summary>
    private float timeDeta;
    /// <summary>
    /// Selects which Phico flag unlock_Phico and XatNhanBuy look at; only 0 to 7 match a branch,
    /// and any other value changes nothing.
    /// </summary>
    public static int receiveIndex;
    /// <summary>
    /// Static so it outlives a scene reload: saveX_lv(1) stores the level here and Start's
    /// saveX_lv(0) restores it, then clears it.
    /// </summary>
    public static int luuX_lv;

    /// <summary>
    /// Weapon index kept across a reload by save_weapo; 0 counts as nothing stored, so weapon 0 is
    /// never restored from here.
    /// </summary>
    public static int luuWeapon;

    /// <summary>
    /// Player lives; at exactly 1 the add-HP item is shown and Btn_AddHp works, and at 0 or below
    /// the round ends.
    /// </summary>
    public int HpPlay;
    /// <summary>
    /// Points for the current round only; scoreIn is the banked total that gets saved.
    /// </summary>
    public int score;
    public int scoreIn;

    public int gold;
    public int goldIn;

    /// <summary>
    /// Progress toward the next X_lv, kept between 1 and 99 by AddPoints.
    /// </summary>
    public int capDoX;
    /// <summary>
    /// Level 1 to 18 that TangCap maps to a movement speed; it must not be 0 when AddPoints runs,
    /// because AddPoints divides by it.
    /// </summary>
    public int X_lv;

    public int EnemyDie2;

    public GameObject HideMainMenu;
    public GameObject HideStoreMen;

    public Button btnAddGold;
    public GameObject chopImgGold;

    GameObject PlayIdex;
    public GameObject onOffDich;

    public GameObject offOnOptions;
    private bool onOption;
    public GameObject onOffImagOver;

    public GameObject tblAttack;
    public GameObject tblDef;

    public GameObject WinMapHere;
    public GameObject fireWorks;

    public GameObject onOffReview;
    public GameObject en_AddHpItem;

    /// <summary>
    /// 0 while the main menu is showing and 1 while the store is open, switched by ForBtnStore and
    /// ForBtnBack.
    /// </summary>
    int trH;

    public Text saveScoreTxt;

    PChamDich Dis_PlayIdex;
    cubeMove optionPlay;
    ParticleSceen actiParti;

    /// <summary>
    /// Set when a win arrives after the round has already ended, so that ContinueOpen can replay
    /// that win after a paid continue.
    /// </summary>
    bool SaveNghitay;
    /// <summary>
    /// The four ad counters are static so they keep counting across scene reloads; limit_Ads is the
    /// only code here that reads or changes them.
    /// </summary>
    public static int cout_over;
    public static int cout_win;
    public static int slanOver;
    public static int slanWin;
    /// <summary>
    /// Purchase counts for the current scene, used to raise the matching price after each buy.
    /// </summary>
    int LanHs;
    int LanBaove, LanSpeed2x, LanHp;

    /// <summary>
    /// Current gold prices; each one grows with its purchase count, so the next buy costs more.
    /// </summary>
    public int GolHoiSinh;
    public int GolBaoVe;
    public int GolSpeed2x;
    public int GoldHp;
    public int LastTime;

    public GameObject ShareFb, info_Player, Unlock_1, Un_BtnPlay;

    public GameObject EnDisBtnPause;
    GameObject[] laser_w;
    GameObject laser_g;
    GameObject dis_laser;

    public int SwichWepon;
    public int indexSup_Swich;

    /// <summary>
    /// Guards the one-time play UI setup in Update; nothing here resets it to 0.
    /// </summary>
    int ngat;
    public int loaiboss;

    /// <summary>
    /// Session state: 0 menu, 2 start requested, 1 playing, 3 game over.
    /// </summary>
    public static int startGame = 0;
    /// <summary>
    /// Firing energy, in roughly 0 to 300: weapon() drains it by 100 per second while firing and
    /// refills it by 200 per second while idle.
    /// </summary>
    public float energy;

    public Slider GraphiEnergy;

    public AudioClip endEnergyWhite;
    public AudioClip endEnergyGreen;
    public AudioClip endEnergyRed;
    public AudioClip endEnergyLaser;
    public AudioClip endEnergyRocket;

    public AudioClip fullEnergyClip;
    public AudioClip clip2X_on;
    public AudioClip clip2X_off;

    /// <summary>
    /// Child index of the weapon object currently shown on the selected character; weapon() hides
    /// this child before switching.
    /// </summary>
    int luuGunFirst;
    /// <summary>
    /// True while the fire button is held and the weapon child is shown.
    /// </summary>
    bool HoldMouse;
    /// <summary>
    /// Keeps the full-energy sound from repeating; it is cleared once firing brings energy down to
    /// 200 or less.
    /// </summary>
    bool isAudi;

    public Slider GaphiHpEmemy;
    /// <summary>
    /// Ad spacing limits used by limit_Ads.
    /// </summary>
    int GioihanAdsWin = 2;
    int GioihanAdsOver = 3;

    /// <summary>
    /// True until the round's first result; the first "Over" or "Win" sets it false so that later
    /// results are only recorded, not acted on.
    /// </summary>
    bool Over_Win = true;
    int countValue;
    public Text oveCoutime;
    /// <summary>
    /// Countdown started by continusCount(1); BtnContinue and continusCount(2) stop it, so it must
    /// have been set before either one runs.
    /// </summary>
    public IEnumerator coroutine;
    public GameObject onoffConti;

    /// <summary>
    /// Set in Awake so other scripts can reach the live instance.
    /// </summary>
    public static CtrScore InsCtrScore
    {
        get;
        set;
    }

    /// <summary>
    /// Looks scene objects up by name. If "ParInfoGold" is missing, Find gives null and GetComponent
    /// throws.
    /// </summary>
    void Start()
    {
        // Starts the slider at the energy value set on the component.
        GraphiEnergy.value = energy;
        info_Player.SetActive(false);

        actiParti = GameObject.Find("ParInfoGold").GetComponent<ParticleSceen>();

        PlayIdex = GameObject.Find("PlayerWipe");

        if (PlayIdex != null)
        {
            Dis_PlayIdex = PlayIdex.GetComponent<PChamDich>();
            optionPlay = PlayIdex.GetComponent<cubeMove>();
        }
        else
        {
            Debug.Log("PlayIndex chua co doi = null");
        }

        // Restores a level stored before a reload; this must come before LoadPlaying, which loads
        // the saved data.
        saveX_lv(0);
        LoadPlaying();
    }

    void Awake()
    {
        InsCtrScore = this;
        // A map loaded after a game over opens in the menu, as a fresh launch does.
        if (startGame == 3)
        {
            startGame = 0;
        }
    }

    /// <summary>
    /// Stores the boss type; any nonzero value makes offAddChamdich talk to endBoss when lives
    /// change.
    /// </summary>
    public void MaTenboss(int maboss)
    {
        loaiboss = maboss;
    }


   /// <summary>
   /// Does nothing if the save file is missing. Otherwise it reads the saved array and uses entries
   /// 0, 1, 7, 8 and 11 to 18, so the array must have at least 19 entries. Phico_1 is not loaded
   /// here.
   /// </summary>
   public void  LoadPlaying()
    {
        if (System.IO.File.Exists(Application.persistentDataPath +"/"+ "saveInfo.txt"))
        {
            int[] Dulieu = SaveLoadManager.LoadPlayer();
            goldIn = Dulieu[0];
            scoreIn = Dulieu[1];

            BosWin.indexWin = Dulieu[7];
            LastTime = Dulieu[8];

            GetComponent<ScoreDisplay>().UpdateDisplayIn();

            DataPhico.Phico_2 = Dulieu[11];
            DataPhico.Phico_3 = Dulieu[12];
            DataPhico.Phico_4 = Dulieu[13];
            DataPhico.Phico_5 = Dulieu[14];
            DataPhico.Phico_6 = Dulieu[15];

            DataPhico.Phico_7 = Dulieu[16];
            DataPhico.Phico_8 = Dulieu[17];

            DataPhico.noAds = Dulieu[18];

        }
        else
        {
            Debug.Log("chua co file save");
        }
    }


    void Update()
    {
        // Mirrors the selected weapon every frame for other scripts that read indexSup_Swich.
        indexSup_Swich = SwichWepon;

        if (HpPlay == 1)
        {
            en_AddHpItem.SetActive(true);
        }
        else
        {
            en_AddHpItem.SetActive(false);
        }

        if (startGame == 0)
        {
            EnDisBtnPause.SetActive(false);

            // These calls repeat every frame while the menu is up, so the unlock and play buttons
            // follow receiveIndex as soon as it changes.
            if (trH == 0)
            {
                WaitStart();
                unlock_Phico();
            }
            if (trH == 1)
            {
                onOffReview.SetActive(false);
            }
        }

        // After GameStaring, state 2 becomes 1 in the same frame, so the play block below also
        // runs on this frame.
        if (startGame == 2)
        {
            GameStaring();

            startGame = 1;
        }

        if (startGame == 1)
        {
            weapon();
           
            // The play UI is switched on only the first time state 1 is seen; later frames skip
            // this block.
            if (ngat == 0)
            {
                ngat = 1;
                EnDisBtnPause.SetActive(true);
                HideMainMenu.SetActive(false);
                HideStoreMen.SetActive(false);
                onOffReview.SetActive(false);

                GetComponent<ctrlMenu>().IconPlay(true);

                btnAddGold.interactable = true;
               
                GraphiEnergy.gameObject.SetActive(true);
            }

            upDich();
            timeDeta += Time.deltaTime;
            

        }
    }

    public void GameStaring()
    {
        onOffReview.SetActive(false);
        Dis_PlayIdex.en_Player();
        onOffDich.SetActive(true);
        HideMainMenu.SetActive(false);
        HideStoreMen.SetActive(false);
    }

    public void WaitStart()
    {
        onOffDich.SetActive(false);
        onOffReview.SetActive(true);
        Dis_PlayIdex.dis_Player();
    }

    /// <summary>
    /// Maps receiveIndex 0 to 7 onto Phico_1 to Phico_8. A flag of 1 means owned and shows the play
    /// button; anything else shows the unlock panel. For example, receiveIndex 3 checks Phico_4.
    /// </summary>
    public void unlock_Phico()
    {
        if (receiveIndex == 0)
        {
            if (DataPhico.Phico_1 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 1)
        {
            if (DataPhico.Phico_2 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 2)
        {
            if (DataPhico.Phico_3 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 3)
        {
            if (DataPhico.Phico_4 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 4)
        {
            if (DataPhico.Phico_5 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 5)
        {
            if (DataPhico.Phico_6 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 6)
        {
            if (DataPhico.Phico_7 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }

        if (receiveIndex == 7)
        {
            if (DataPhico.Phico_8 == 1)
            {
                Unlock_1.SetActive(false);
                Un_BtnPlay.SetActive(true);
            }
            else
            {
                Un_BtnPlay.SetActive(false);
                Unlock_1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Opens or closes the info panel. The price display gets receiveIndex + 1, so index 0 shows
    /// item 1. The share button appears only for index 1, the item that buyPhico2Fb grants for
    /// free.
    /// </summary>
    public void Click_Unlock(bool openClock)
    {
        if (openClock)
        {
            info_Player.SetActive(true);
            GetComponent<ScoreDisplay>().UpdateRice_phico(receiveIndex + 1);

            if (receiveIndex == 1)
            {
                ShareFb.SetActive(true);
            }
            else
            {
                ShareFb.SetActive(false);
            }
        }

        else
        {
            info_Player.SetActive(false);
        }
    }

    /// <summary>
    /// Sends the buy button to the purchase for the selected item; index 0 has no purchase branch,
    /// so nothing happens for it.
    /// </summary>
    public void XatNhanBuy()
    {
        if (receiveIndex == 1)
        {
            BuyPhiCo_2();
        }

        if (receiveIndex == 2)
        {
            BuyPhiCo_3();
        }

        if (receiveIndex == 3)
        {
            BuyPhiCo_4();
        }

        if (receiveIndex == 4)
        {
            BuyPhiCo_5();
        }

        if (receiveIndex == 5)
        {
            BuyPhiCo_6();
        }

        if (receiveIndex == 6)
        {
            BuyPhiCo_7();
        }

        if (receiveIndex == 7)
        {
            BuyPhiCo_8();
        }
    }

    /// <summary>
    /// Controls firing from mouse button 0 and the energy bar. Nothing happens while the game is
    /// paused. A press that lands on a selected UI element is ignored. Firing starts only if energy
    /// is at least 2 plus the weapon index, and stops with an empty-energy sound once energy falls
    /// below that. For example, weapon 3 needs energy 5: held from 300, it runs for about 2.95
    /// seconds.
    /// </summary>
    public void weapon()
    {
        if (Time.timeScale == 0f)
            return;

        // The old weapon child is hidden before the new index is adopted; without this, two
        // weapons could stay visible.
        if (SwichWepon != luuGunFirst)
        {
            Dis_PlayIdex.checkCharacter[Dis_PlayIdex.indexSelect].transform.GetChild(luuGunFirst).gameObject.SetActive(false);

            luuGunFirst = SwichWepon;
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject)
            {
                return;
            }
            if (energy >= 2 + luuGunFirst )
            {
                Dis_PlayIdex.checkCharacter[Dis_PlayIdex.indexSelect].transform.GetChild(SwichWepon).gameObject.SetActive(true);
                HoldMouse = true;
            }
         }   
        if (Input.GetMouseButtonUp(0))
        {
            if (EventSystem.current.currentSelectedGameObject)
            {
                return;
            }
            HoldMouse = false;
            Dis_PlayIdex.checkCharacter[Dis_PlayIdex.indexSelect].transform.GetChild(luuGunFirst).gameObject.SetActive(false);
        }
       

        if (HoldMouse)
        {
           
            // The check runs before the subtraction, so the last frame can take energy slightly
            // below 0.
            if (energy >= 0)
            {
                energy -= 100 * Time.deltaTime;
                GraphiEnergy.value = energy;
                if (energy <= 200)
                {
                    isAudi = false;
                }
            }
            if (energy < 2 + SwichWepon)
            {
                Dis_PlayIdex.checkCharacter[Dis_PlayIdex.indexSelect].transform.GetChild(luuGunFirst).gameObject.SetActive(false);
                HoldMouse = false;
                
                if (SwichWepon == 0)
                    AudioManager.InsTance.EnegryAudio(endEnergyWhite);

                else if (SwichWepon == 1)
                    AudioManager.InsTance.EnegryAudio(endEnergyGreen);

                else if (SwichWepon == 2)
                    AudioManager.InsTance.EnegryAudio(endEnergyRed);

                else if (SwichWepon == 3)
                    AudioManager.InsTance.EnegryAudio(endEnergyLaser);

                else
                    AudioManager.InsTance.EnegryAudio(endEnergyRocket);
            }

        }
        else
        {
         
            // Refilling only while energy is at or below 300 lets the last frame overshoot a
            // little. For example, 299 plus 200 × 0.016 gives 302.2.
            if (energy <= 300)
            {
                energy += 200 * Time.deltaTime;               
                GraphiEnergy.value = energy;
            }
            if(energy >= 300)
            {
                // With full energy, keeping the button held restarts firing without a new press.
                if (Input.GetMouseButton(0))
                {
                    if (EventSystem.current.currentSelectedGameObject)
                    {
                        return;
                    }
                    Dis_PlayIdex.checkCharacter[Dis_PlayIdex.indexSelect].transform.GetChild(SwichWepon).gameObject.SetActive(true);
                    HoldMouse = true;
                }
                     
                if (!isAudi)
                {
                    AudioManager.InsTance.EnegryAudio(fullEnergyClip);
                    isAudi = true;
                }   
            }
        }
    }

    /// <summary>
    /// true stores the current weapon in the static luuWeapon. false restores a stored nonzero
    /// weapon, tells CtrWepon about it, and then clears the store.
    /// </summary>
    public void save_weapo(bool saveWeapon)
    {
        if (saveWeapon)
        {
            luuWeapon = SwichWepon;
            Debug.Log("dã save thanh cong: "+ luuWeapon);
        }
        else
        {
            if (luuWeapon > 0)
            {
                SwichWepon = luuWeapon;
                CtrWepon.InsCtrWeapon.LayLuuBtn(SwichWepon);
                luuWeapon = 0;
            }
        }
    }

    public void ForBtnBack()
    {
        if (trH == 1)
        {
            trH = 0;
        }
    }

    public void ForBtnStore()
    {
        if (trH == 0)
        {
            trH = 1;
        }
    }

    /// <summary>
    /// Each call switches the options panel, and the player data is saved only when the panel
    /// closes.
    /// </summary>
    public void Options()
    {
        AudioManager.InsTance.BtnAudiClick(GetComponent<ManagerOption>().startClip);

        if (onOption == false)
        {
            offOnOptions.SetActive(true);
            onOption = true;
        }
        else
        {
            offOnOptions.SetActive(false);
            onOption = false;
            SaveLoadManager.SavePlayer(this);
        }
    }

    /// <summary>
    /// Adds points and advances the level bar. The time bonus casts timeDeta to int first and then
    /// divides as integers. For example, diemEmemy 5, timeDeta 30.7 and X_lv 3 give 30 / 3 × 2 =
    /// 20, so capDoX rises by 5 + 2 + 20 = 27. A negative score is raised to 1.
    /// </summary>
    public void AddPoints(int diemEmemy)
    {
        score += diemEmemy;

        if (score < 0)
        {
            score = 1;
        }

        capDoX += diemEmemy + 2 + (int)timeDeta / X_lv * 2;

        // Above 99, the bar resets to 1 and the level goes up, and any overflow is dropped. When
        // the level reaches 18, including on that same call, the bar is pinned at 99.
        if (capDoX > 99)
        {
            if (X_lv < 18)
            {
                capDoX = 1;
                X_lv++;
            }

            if (X_lv == 18)
            {
                capDoX = 99;
            }
        }

        GetComponent<ScoreDisplay>().UpdateDisplay();
        TangCap();
    }

    /// <summary>
    /// Each gold coin also adds 2 points to the round score.
    /// </summary>
    public void AddGold(int GoldEmemy, int enemyDie)
    {
        EnemyDie2 += enemyDie;
        gold += GoldEmemy;

        score += GoldEmemy * 2;

        GetComponent<ScoreDisplay>().UpdateDisplay();
    }

    /// <summary>
    /// Takes the player out of play, moves them to the centre, and Battu puts them back after 0.6
    /// seconds.
    /// </summary>
    public void AddBatTu()
    {
        Dis_PlayIdex.dis_Player();
        optionPlay.playToCeter();
        StartCoroutine(Battu(0.6f));
    }

    /// <summary>
    /// A negative chamHp is damage. Zero is the revive signal that NextWin sends after setting
    /// HpPlay to 3, and it turns enemies and the attack and defence panels back on. Reaching 0
    /// lives ends the round with "Over".
    /// </summary>
    public void AddChamPlayer(int chamHp)
    {
        HpPlay += chamHp;

        if (HpPlay <= 0)
        {
            HpPlay = 0;
            Dis_PlayIdex.dis_Player();
            offAddChamdich();
            xulyWinLose("Over");
            optionPlay.playToCeter();
        }

        else if (chamHp == 0)
        {
            Dis_PlayIdex.en_Player();
            onOffDich.SetActive(true);
            onOffImagOver.SetActive(false);
            tblAttack.SetActive(true);
            tblDef.SetActive(true);
            offAddChamdich();
            optionPlay.rePlayToCeter();
        }

        // On every call, including revives, a level of 14 or more drops by 2. For example, 15
        // becomes 13, and TangCap then sets speed 3.2.
        if (X_lv >= 14)
        {
            X_lv -= 2;
        }

        TangCap();

        GetComponent<ScoreDisplay>().UpdateDisplay();
        GetComponent<ScoreDisplay>().UpdateDisplayIn();
    }

    /// <summary>
    /// Only used in boss fights: at 0 lives it calls endBoss's offdich_, and otherwise it calls
    /// ondich_.
    /// </summary>
    void offAddChamdich()
    {
        if (loaiboss != 0)
        {
            if(HpPlay == 0)
            {
                endBoss.instance.offdich_();
            }
            else
            {
                endBoss.instance.ondich_();
            }
        }
    }

    /// <summary>
    /// Speed goes up by 0.2 per level from 1.0 at level 1 to 3.0 at level 11, then by 0.1 per level
    /// up to 3.6 at level 17, and is 4.0 at level 18. Any other level leaves the speed unchanged.
    /// </summary>
    public void TangCap()
    {
        if (X_lv == 1)
        {
            optionPlay.LvUpSpeed = 1f;
        }

        if (X_lv == 2)
        {
            optionPlay.LvUpSpeed = 1.2f;
        }

        if (X_lv == 3)
        {
            optionPlay.LvUpSpeed = 1.4f;
        }

        if (X_lv == 4)
        {
            optionPlay.LvUpSpeed = 1.6f;
        }

        if (X_lv == 5)
        {
            optionPlay.LvUpSpeed = 1.8f;
        }

        if (X_lv == 6)
        {
            optionPlay.LvUpSpeed = 2f;
        }

        if (X_lv == 7)
        {
            optionPlay.LvUpSpeed = 2.2f;
        }


        if (X_lv == 8)
        {
            optionPlay.LvUpSpeed = 2.4f;
        }

        if (X_lv == 9)
        {
            optionPlay.LvUpSpeed = 2.6f;
        }
        if (X_lv == 10)
        {
            optionPlay.LvUpSpeed = 2.8f;
        }
        if (X_lv == 11)
        {
            optionPlay.LvUpSpeed = 3.0f;
        }

        if (X_lv == 12)
        {
            optionPlay.LvUpSpeed = 3.1f;
        }

        if (X_lv == 13)
        {
            optionPlay.LvUpSpeed = 3.2f;
        }

        if (X_lv == 14)
        {
            optionPlay.LvUpSpeed = 3.3f;
        }

        if (X_lv == 15)
        {
            optionPlay.LvUpSpeed = 3.4f;
        }

        if (X_lv == 16)
        {
            optionPlay.LvUpSpeed = 3.5f;
        }
        if (X_lv == 17)
        {
            optionPlay.LvUpSpeed = 3.6f;
        }
        if (X_lv == 18)
        {
            optionPlay.LvUpSpeed = 4f;
        }
    }

    /// <summary>
    /// Case 1 stores the level. Case 0 restores a stored nonzero level, clears the store, and
    /// reapplies the speed.
    /// </summary>
    public void saveX_lv(int caseSave)
    {
        if(caseSave == 1)
        {
            luuX_lv = X_lv;
        }

        if (caseSave== 0 && luuX_lv >0)
        {
            X_lv = luuX_lv;
            luuX_lv = 0;
            TangCap();
        }
    }

    /// <summary>
    /// Runs every frame during play and sets the enemy level from banked gold: 1000, 2000, 3000 and
    /// 6000 map to levels 2, 3, 4 and 5. Below 1000 it makes no call.
    /// </summary>
    public void upDich()
    {
        if (goldIn >= 6000)
        {
            Lv_DichCtrl.Updich.LvDich(5);
        }

        else if (goldIn >= 3000)
        {
            Lv_DichCtrl.Updich.LvDich(4);
        }

        else if (goldIn >= 2000)
        {
            Lv_DichCtrl.Updich.LvDich(3);
        }
        else if (goldIn >= 1000)
        {
            Lv_DichCtrl.Updich.LvDich(2);
        }
    }

    /// <summary>
    /// "WinSauOver" reopens the round and then carries on as a "Win". Only the first "Over" or
    /// "Win" while Over_Win is true takes effect. A later "Win" only sets SaveNghitay.
    /// </summary>
    public void xulyWinLose(string caseNghi)
    {
        if(caseNghi == "WinSauOver")
        {
            SaveNghitay = false;

            Over_Win = true;
            onOffImagOver.SetActive(false);
            tblAttack.SetActive(true);
            tblDef.SetActive(true);

            caseNghi = "Win";
        }

        if (Over_Win)
        {
            if (caseNghi == "Over")
            {
                Over_Win = false;
                onOffDich.SetActive(false);
                onOffImagOver.SetActive(true);
                tblAttack.SetActive(false);
                tblDef.SetActive(false);

                // The revive price rises at game over by rice.tieptuc times the revives bought,
                // for the first 9 revives. For example, with tieptuc 50 and 2 revives, the price
                // goes up by 100.
                if (LanHs >= 1 && LanHs <= 9)
                {
                    GolHoiSinh += rice.tieptuc * LanHs;
                }
                GetComponent<ScoreDisplay>().updateRiceItem();
                continusCount(1);
                
                // Stops the play block in Update; Awake turns 3 back into 0 on the next scene
                // load.
                startGame = 3;
            }
            else if (caseNghi == "Win")
            {
                Over_Win = false;
                StartCoroutine(tableWin(4));
            }

        }
        else
        {
            if (caseNghi == "Win")
            {
                SaveNghitay = true;
            }
        }
    }

    /// <summary>
    /// Pays for a revive out of banked gold and saves. The countdown is stopped before
    /// ContinueOpen, so the timeout cannot bank the round and show an ad afterwards.
    /// </summary>
    public void BtnContinue()
    {
        if(goldIn >= GolHoiSinh)
        {
            LanHs++;

            goldIn = goldIn - GolHoiSinh;

            SaveLoadManager.SavePlayer(this);

            GetComponent<ScoreDisplay>().UpdateRuongGold();

            StopCoroutine(coroutine);
            ContinueOpen();
        }
        else
        {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(true);
        }
    }

    /// <summary>
    /// Without a pending win, it revives with short invulnerability. With a pending win, it replays
    /// the win through "WinSauOver".
    /// </summary>
    public void ContinueOpen()
    {
        if (!SaveNghitay)
        {
            NextWin();
            startGame = 1;
            PChamDich.InsPChamDich.BatTu_3s();
        }
        else
        {
            startGame = 1;
            xulyWinLose("WinSauOver");
        }
    }

    /// <summary>
    /// Over_Win is reset before AddChamPlayer(0), so that call takes the revive branch with 3
    /// lives.
    /// </summary>
    public void NextWin()
    {
        HpPlay = 3;
        Over_Win = true;
        AddChamPlayer(0);

        fireWorks.SetActive(false);
        tblAttack.SetActive(true);
        tblDef.SetActive(true);
        EnDisBtnPause.SetActive(true);
    }

    /// <summary>
    /// "on" charges GolSpeed2x, turns the boost on, saves, and raises the next price for the first
    /// 24 buys. For example, speed2x 10 on the third buy adds 30. "off" calls the same En_Speed2x
    /// with no charge.
    /// </summary>
    public void BuySpeed2x(string onOff)
    {
        if (onOff == "on")
        {
            if (goldIn >= GolSpeed2x)
            {
                LanSpeed2x++;
                goldIn = goldIn - GolSpeed2x;
                SaveLoadManager.SavePlayer(this);

                PlayIdex.GetComponent<PChamDich>().En_Speed2x();

                GetComponent<ScoreDisplay>().UpdateRuongGold();

                if (LanSpeed2x >= 1 && LanSpeed2x <= 24)
                {
                    GolSpeed2x += rice.speed2x * LanSpeed2x;
                }
                GetComponent<ScoreDisplay>().updateRiceItem();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else if (onOff == "off")
        {
            PlayIdex.GetComponent<PChamDich>().En_Speed2x();
        }


    }

    /// <summary>
    /// Charges GolBaoVe, turns protection on and saves. The price grows by rice.protect times the
    /// buy count for the first 12 buys.
    /// </summary>
    public void BuyProtect()
    {
        if (goldIn >= GolBaoVe)
        {
            LanBaove++;
            goldIn = goldIn - GolBaoVe;
            SaveLoadManager.SavePlayer(this);

            PlayIdex.GetComponent<PChamDich>().En_Protect();
            AudioManager.InsTance.BtnAudiClick(GetComponent<ManagerOption>().clipSys2);

            GetComponent<ScoreDisplay>().UpdateRuongGold();

            if (LanBaove >= 1 && LanBaove <= 12)
            {
                GolBaoVe += rice.protect * LanBaove;
            }
            GetComponent<ScoreDisplay>().updateRiceItem();
        }
        else
        {
            actiParti.ActiveNotGold();
            chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                true);
        }
    }

    /// <summary>
    /// Only works at 1 life. The price grows by rice.addHp times the buy count for the first 15
    /// buys.
    /// </summary>
    public void Btn_AddHp()
    {
        if (HpPlay == 1)
        {
            if (goldIn >= GoldHp)
            {
                LanHp++;
                goldIn = goldIn - GoldHp;
                SaveLoadManager.SavePlayer(this);

                Dis_PlayIdex.Add_Hp();
                GetComponent<ScoreDisplay>().UpdateRuongGold();

                AudioManager.InsTance.BtnAudiClick(GetComponent<ManagerOption>().clipSys2);

                if (LanHp >= 1 && LanHp <= 15)
                {
                    GoldHp += rice.addHp * LanHp;
                }
                GetComponent<ScoreDisplay>().updateRiceItem();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
    }

    public void SaveGoldBuy()
    {
        SaveLoadManager.SavePlayer(this);
        GetComponent<ScoreDisplay>().UpdateDisplayIn();
    }

    /// <summary>
    /// Moves the round's score and gold into the banked totals and zeroes them. It only saves when
    /// at least one of them is positive.
    /// </summary>
    public void BtnSave()
    {
        if(score >0 || gold > 0)
        {
            goldIn = goldIn + gold;
            scoreIn = scoreIn + score;

            gold = 0;
            score = 0;

            SaveLoadManager.SavePlayer(this);
            GetComponent<ScoreDisplay>().UpdateDisplay();
            GetComponent<ScoreDisplay>().UpdateDisplayIn();
        }
        else
        {
            Debug.Log(" you score phai lon hon 0");
        }

    }

    /// <summary>
    /// Sets and saves the noAds flag only if it is still 0.
    /// </summary>
    public void buyNoAds()
    {
        if (DataPhico.noAds ==0)
        {
            DataPhico.noAds = 1;
            SaveLoadManager.SavePlayer(this);
        }
    }

    /// <summary>
    /// Grants Phico_2 with no gold cost, linked to the share button shown in Click_Unlock.
    /// </summary>
    public void buyPhico2Fb()
    {
        if(DataPhico.Phico_2 != 1)
        {
            DataPhico.Phico_2 = 1;
            SaveLoadManager.SavePlayer(this);
            Debug.Log("buy thanh cong");
            GetComponent<ScoreDisplay>().UpdateDisplayIn();
        }
    }

    /// <summary>
    /// BuyPhiCo_2 to BuyPhiCo_8 share one pattern: skip if already owned, otherwise charge the
    /// matching price from DataPhico, set the flag, save and refresh. Without enough gold they show
    /// the not-enough-gold effects.
    /// </summary>
    public void BuyPhiCo_2()
    {
        if (DataPhico.Phico_2 != 1)
        {
            if (goldIn >= DataPhico.pricePhico2)
            {
                goldIn -= DataPhico.pricePhico2;
                DataPhico.Phico_2 = 1;
                   SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else
        {
            Debug.Log("is buy");
        }
    }

    public void BuyPhiCo_3()
    {
        if (DataPhico.Phico_3 != 1)
        {
            if (goldIn >= DataPhico.pricePhico3)
            {
                goldIn -= DataPhico.pricePhico3;
                DataPhico.Phico_3 = 1;
                SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);

                Debug.Log("Gold khong du");
            }
        }
        else
        {
            Debug.Log("is buy");
        }
    }

    public void BuyPhiCo_4()
    {
        if (DataPhico.Phico_4 != 1)
        {
            if (goldIn >= DataPhico.pricePhico4)
            {
                goldIn -= DataPhico.pricePhico4;
                DataPhico.Phico_4 = 1;
                SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else
        {
            Debug.Log("is buy");
        }
    }

    public void BuyPhiCo_5()
    {
        if (DataPhico.Phico_5 != 1)
        {
            if (goldIn >= DataPhico.pricePhico5)
            {
                goldIn -= DataPhico.pricePhico5;
                DataPhico.Phico_5 = 1;
                SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else
        {
            Debug.Log("is buy");
        }
    }

    public void BuyPhiCo_6()
    {
        if (DataPhico.Phico_6 != 1)
        {
            if (goldIn >= DataPhico.pricePhico6)
            {
                goldIn -= DataPhico.pricePhico6;
                DataPhico.Phico_6 = 1;
                SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else
        {
            Debug.Log("is buy");
        }
    }

    public void BuyPhiCo_7()
    {
        if (DataPhico.Phico_7 != 1)
        {
            if (goldIn >= DataPhico.pricePhico7)
            {
                goldIn -= DataPhico.pricePhico7;
                DataPhico.Phico_7 = 1;
                SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else
        {
            Debug.Log("is buy");
        }
    }

    public void BuyPhiCo_8()
    {
        if (DataPhico.Phico_8 != 1)
        {
            if (goldIn >= DataPhico.pricePhico8)
            {
                goldIn -= DataPhico.pricePhico8;
                DataPhico.Phico_8 = 1;
                SaveLoadManager.SavePlayer(this);
                Debug.Log("buy thanh cong");
                GetComponent<ScoreDisplay>().UpdateDisplayIn();
            }
            else
            {
                actiParti.ActiveNotGold();
                chopImgGold.GetComponent<Tutorial_Btn>().chopTat_img(
                    true);
            }
        }
        else
        {
            Debug.Log("is buy phico 8");
        }
    }

    public void saveBuyPco()
    {
        SaveLoadManager.SavePlayer(this);
        Debug.Log("is save");
    }

    /// <summary>
    /// Clears banked totals, map progress, purchase flags and volumes, then saves. Phico_1 and
    /// LastTime are left unchanged.
    /// </summary>
    public void reset_Phico_Buy()
    {
        BosWin.indexWin =0;
        DataPhico.noAds = 0;

        DataPhico.Phico_2 = 0;
        DataPhico.Phico_3 = 0;
        DataPhico.Phico_4 = 0;
        DataPhico.Phico_5 = DataPhico.Phico_6 = DataPhico.Phico_7 = DataPhico.Phico_8 = 0;

        scoreIn = 0;
        goldIn = 0;
        audioLuu.volEfx = 1;
        audioLuu.volMusic = 1;
        SaveLoadManager.SavePlayer(this);
        GetComponent<ScoreDisplay>().UpdateDisplayIn();
    }

    /// <summary>
    /// Adds a fixed 20000 to banked gold and saves.
    /// </summary>
    public void AddGoldPlus()
    {
        goldIn += 20000;
        SaveLoadManager.SavePlayer(this);
        GetComponent<ScoreDisplay>().UpdateDisplayIn();
    }

    public void AddGold_buy(int soLGold)
    {        
        goldIn += soLGold;
        SaveLoadManager.SavePlayer(this);
        GetComponent<ScoreDisplay>().UpdateDisplayIn();
    }

    /// <summary>
    /// 1 counts game overs and 2 counts wins. With the limits 3 and 2, a full-screen ad shows on
    /// game overs 1, 4, 7 and so on, and on wins 1, 3, 5 and so on. The counter wraps to 0 when it
    /// reaches its limit.
    /// </summary>
    public void limit_Ads(int ads)
    {
        if (ads == 1)
        {
            cout_over++;
            if (cout_over == GioihanAdsOver -2)
            {
                slanOver = cout_over;
                GoogleAds.insgoogleAds.BtnAds_full("ShowFull");
            }
            else if (cout_over >= GioihanAdsOver)
            {
                cout_over = 0;
            }
        }

        if (ads == 2)
        {
            cout_win++;
            if (cout_win == GioihanAdsWin -1)
            {
                slanWin += cout_win;
                GoogleAds.insgoogleAds.BtnAds_full("ShowFull");
            }
            else if (cout_win >= GioihanAdsWin)
            {
                cout_win = 0;
            }
        }
    }

    /// <summary>
    /// 1 shows the continue panel and starts a 5-second countdown. 2 closes it, banks the round,
    /// stops the countdown and counts a game-over ad. Other values do nothing.
    /// </summary>
    public void continusCount(int conti)
    {
        if(conti == 1)
        {
            onoffConti.SetActive(true);
            coroutine = waitContinus(5);
            StartCoroutine(coroutine);
        }
        else if(conti == 2)
        {
            onoffConti.SetActive(false);
            GetComponent<ScoreDisplay>().NapGoldOver();
            BtnSave();
            StopCoroutine(coroutine);

            limit_Ads(1);
        }
    }

    /// <summary>
    /// Map progress only moves forward; a lower or equal index is ignored.
    /// </summary>
    public void Unlock_Map(int winMabos)
    {
        if (winMabos > BosWin.indexWin)
        {
            
            BosWin.indexWin = winMabos;
        }
    }

    /// <summary>
    /// Shows "5s", then 4, 3, 2, 1 and 0 at one-second steps, and then runs the timeout path.
    /// WaitForSeconds uses scaled time, so a timeScale of 0 stalls the countdown.
    /// </summary>
    public IEnumerator waitContinus(int timCho)
    {
        countValue = timCho;
        oveCoutime.text = timCho+"s";
        while (countValue > 0)
        {
            yield return new WaitForSeconds(1f);

            countValue--;
            oveCoutime.text = countValue + string.Empty;
        }

        continusCount(2);
    }

    /// <summary>
    /// Puts the player back and recentres them after the delay that AddBatTu set.
    /// </summary>
    IEnumerator Battu(float time_Wait)
    {
        yield return new WaitForSeconds(time_Wait);
        Dis_PlayIdex.en_Player();
        optionPlay.rePlayToCeter();
    }

    /// <summary>
    /// Turns off an active speed boost at once. After the wait, it shows the win screen, banks the
    /// round through BtnSave and counts a win ad.
    /// </summary>
    IEnumerator tableWin(int time_Wait)
    {
        if(PlayIdex.GetComponent<cubeMove>().itemSpeed == 2)
        {
            PlayIdex.GetComponent<PChamDich>().En_Speed2xOff();
        }
        yield return new WaitForSeconds(time_Wait);
        WinMapHere.SetActive(true);
        fireWorks.SetActive(true);
        tblAttack.SetActive(false);
        EnDisBtnPause.SetActive(false);
        tblDef.SetActive(false);
        GetComponent<ScoreDisplay>().NapGoldRe();
        BtnSave();

        limit_Ads(2);
    }

}
