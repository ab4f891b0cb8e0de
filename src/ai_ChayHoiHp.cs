/*
 * Drives a low-HP retreat-and-recover cycle for the ememy on the same object by writing the z
 * value of Ai_followZ.ememyPos each frame. While Pos_play is below 200, it holds z at 110 until
 * the HP percent is 25 or less. From that point it shifts z a little each frame, with the step
 * size chosen by the player's cubeMove.itemSpeed. At Pos_play 200 or more it adds 1 HP per frame
 * until the percent passes pTram, then sets z to 100. The dem flag links the two phases so that
 * each completed recovery is counted once in lanTroLai.
 */
using UnityEngine;

public class ai_ChayHoiHp : MonoBehaviour
{
    private ememy ememy_;
    private cubeMove item2xPlay;
    private Ai_followZ AiZ_;
    public int lanTroLai = 0;
    public bool dem;
    /// <summary>
    /// HP percent ceiling for regeneration. It starts at 90 and drops to 50 once lanTroLai reaches
    /// 1, so the first recovery refills to just above 90% and later ones only to just above 50%.
    /// </summary>
    int pTram = 90;
    private GameObject btn2xTut;
    private GameObject Speed2XTuto;
    void Start()
    {
        ememy_ = GetComponent<ememy>();
        // Reads ememy_.PlayerTaget here, so ememy must already have its target assigned when this
        // Start runs.
        item2xPlay = ememy_.PlayerTaget.GetComponent<cubeMove>();
        AiZ_ = GetComponent<Ai_followZ>();

        ememy_.TinhPTran();
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale == 0)
        {
            return;
        }
        if (GetComponent<ememy>().HpEmemy > 0)
        {
            //=========keo ve cho hoi hp ==========
            if(ememy_.Pos_play < 200f)
            {
                if(ememy_.Phantram_Hp <= 25)
                {
                    if(GetComponent<ememy>().MaBoss == 1 || GetComponent<ememy>().MaBoss == 10)
                    {
                        tutorial_2x();
                    }
                    dem = true;
                    // A missing target, or one named CenterO, falls back to a fixed 0.3 step per
                    // frame regardless of itemSpeed.
                    if (ememy_.PlayerTaget != null && ememy_.PlayerTaget.name != "CenterO")
                    {
                        if (item2xPlay.itemSpeed == 1)
                        {
                            if (ememy_.Pos_play < 160f)
                            {
                                AiZ_.ememyPos.z += 1f;
                            }
                            else
                            {
                                AiZ_.ememyPos.z += 0.2f;
                            }
                        }
                        else if (item2xPlay.itemSpeed == 2)
                        {
                            if(ememy_.Pos_play > 40f)
                            {
                                AiZ_.ememyPos.z -= 0.2f;
                            }
                            else
                            {
                                AiZ_.ememyPos.z -= 0.05f;
                                
                            }
                        }
                    }
                    else
                    {
                        AiZ_.ememyPos.z += 0.3f;
                    }
                    
                }
                else
                {
                    AiZ_.ememyPos.z = 110f;
                }
                
            }
            //========end keo ve cho hoi hp ========
            //=============================== dang cho hoi hp & huy sup bossthangbang
            if (ememy_.Pos_play >= 200)
            {
                //hoi hp tai khi dang cho
                if (ememy_.Phantram_Hp <= pTram)
                {
                    ememy_.HpEmemy += 1;
                    ememy_.PTramHp_show();

                    
                    
                }

                // khi den dich roi cho hoi huy sup
                if (ememy_.Phantram_Hp > pTram)
                {
                    AiZ_.ememyPos.z = 100f;
                    
                    //cho phep tro lai tai
                    if (dem)
                    {
                        dem = false;
                        lanTroLai += 1;
                        if (lanTroLai >= 1)
                        {
                            pTram = 50;
                        }
                    }
                    
                }
            }
            //========end dang cho hoi hp==========
        }
        else //khi chet
        {
            AiZ_.ememyPos.z = 90f; 
        }
       
        
    }
    /// <summary>
    /// hien thi tutorial btn 2x
    /// </summary>
    public void tutorial_2x()
    {
        // Called every frame while HP is low; the info panel is only switched on while it is
        // inactive and the player's itemSpeed is 1.
        if (GetComponent<ememy>().MaBoss == 1 || GetComponent<ememy>().MaBoss == 10)
        {
            btn2xTut = GameObject.Find("Canvas/Btn_def/BtnSpeed2X");
            if (btn2xTut != null)
            {
                btn2xTut.GetComponent<Tutorial_Btn>().chopTat_img(true);
            }
            Speed2XTuto = GameObject.Find("Canvas/hienThiThongTin/BtnSpeed2XInfo");
            if (Speed2XTuto != null && Speed2XTuto.activeInHierarchy == false)
            {
                if(ememy_.PlayerTaget != null && ememy_.PlayerTaget.name != "CenterO")
                {
                    if(item2xPlay.itemSpeed == 1)
                    {
                        Speed2XTuto.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
