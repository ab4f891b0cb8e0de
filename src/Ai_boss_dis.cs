/*
 * The boss takes its target from its ememy component's PlayerTaget, and a cubeMove from that
 * target. While HP is above 0, it eases toward target + ememyPos. It holds a y offset 2 to 3 units
 * above or below the target, and an x offset 4 to 4.25 units left or right, with the sides picked
 * from its own position. hoiHpEme moves the z offset and restores HP depending on Pos_play and
 * Phantram_Hp. Once dead, it drifts and spins.
 */
using UnityEngine;

public class Ai_boss_dis : MonoBehaviour
{
    public static Ai_boss_dis InsAiBosdis { get; set; }
    GameObject target;
    ememy lay_target;
    Vector3 tagerPos;
    public Vector3 ememyPos;
    public Vector3 Angles;
    public float tocDoFollowZ;
    float KCTamPlayY;
    float KCTamPlayX;
    float KCTamPlayXTru;
    bool Swich_Xai;
    public bool Swich_Yai;
    int radomX;
    int radomY;
    int radomZ;
    cubeMove  item2xPlay;
    public int lanTroLai;
    public bool dem;
    public float cachDat = 5.5f;
    int pTram = 90;
    void Start()
    {
        lay_target = GetComponent<ememy>();
        radomX = Random.Range(-8, 8);
        radomY = Random.Range(-8, 8);
        radomZ = Random.Range(-8, 8);
    }
    void Awake()
    {
        InsAiBosdis = this;
      
    }
    void Update()
    {
        if (Time.timeScale == 0) return;
        if (target == null)
        {
            // Retried every frame while target is null. TinhPTran runs on each attempt.
            target = lay_target.PlayerTaget;
            lay_target.TinhPTran();
        }
        if (item2xPlay == null)
        {
            item2xPlay = lay_target.PlayerTaget.GetComponent<cubeMove>();
        }
        if (GetComponent<ememy>().HpEmemy > 0)
        {
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, tocDoFollowZ * Time.deltaTime);
            transform.position = tagerPos;

            // With Swich_Yai true, the object stays 2 to 3 units below the target: a gap of -2 or
            // more lowers the offset by 0.2, and a gap of -3 or less raises it by 0.1. When false,
            // it mirrors this above the target.
            KCTamPlayY = transform.position.y - target.transform.position.y;
            if (Swich_Yai)
            {
                if (KCTamPlayY >= -2f)
                {
                    ememyPos.y -= .2f;
                }
                else if (KCTamPlayY <= -3f)
                {
                    ememyPos.y += .1f;
                }
            }
            else
            {
                if (KCTamPlayY <= 2f)
                {
                    ememyPos.y += .2f;
                }
                else if (KCTamPlayY >= 3f)
                {
                    ememyPos.y -= .1f;
                }
            }


            KCTamPlayX = transform.position.x - target.transform.position.x;
            // The reversed gap makes the else branch hold the object 4 to 4.25 units to the right.
            // The true branch holds it on the left.
            KCTamPlayXTru = target.transform.position.x - transform.position.x;

            if (Swich_Xai)
            {
                if (KCTamPlayX >= -4f)
                {
                    ememyPos.x -= .2f;
                }
                else if (KCTamPlayX <= -4.25f)
                {
                    ememyPos.x += .1f;
                }
            }
            else
            {
                if (KCTamPlayXTru >= -4f)
                {
                    ememyPos.x += .2f;
                }
                else if (KCTamPlayXTru <= -4.25f)
                {
                    ememyPos.x -= .1f;
                }
            }

            // The y side flips at 14 and 10, so between the two the previous side is kept. At or
            // below cachDat, the offset rises by 1 per frame.
            if (transform.position.y > 14f)
            {
                Swich_Yai = true;
            }
            else
            {
                if (transform.position.y < 10)
                {
                    Swich_Yai = false;
                }
                if (transform.position.y <= cachDat)
                {
                    ememyPos.y += 1f;
                }
            }

            if (transform.position.x > 4f)
            {
                Swich_Xai = true;
            }
            else if (transform.position.x < -4)
            {
                Swich_Xai = false;
            }

            hoiHpEme();

        }
        else
        {
            // The x offset is fixed to radomX, and y is left as it is.
            ememyPos.x = radomX;
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
            transform.Rotate(radomX, radomY, radomZ);
        }

    }

    /// <summary>
    /// Below Pos_play 200, if HP is at most 25% it sets dem and moves the z offset by itemSpeed: 1
    /// advances by +1 or +0.2, 2 retreats by -0.2 or -0.05. Above 25%, the offset snaps to 100. At
    /// 200 or more, HP rises by 1 per frame until it passes pTram, then z snaps to 100.
    /// </summary>
    void hoiHpEme()
    {
        if (lay_target.Pos_play < 200f)
        {
            if (lay_target.Phantram_Hp <= 25)
            {
                dem = true;
                // If itemSpeed is neither 1 nor 2, the z offset is left unchanged.
                if (lay_target.PlayerTaget != null && lay_target.PlayerTaget.name != "CenterO")
                {
                    if (item2xPlay.itemSpeed == 1)
                    {
                        if (lay_target.Pos_play < 160f)
                        {
                            ememyPos.z += 1f;
                        }
                        else
                        {
                            ememyPos.z += .2f;
                        }
                    }
                    else if (item2xPlay.itemSpeed == 2)
                    {
                        if (lay_target.Pos_play > 40f)
                        {
                            ememyPos.z -= .2f;
                        }
                        else
                        {
                            ememyPos.z -= .05f;
                        }
                    }
                }
                else
                {
                    ememyPos.z += .3f;
                }

            }
            else
            {
                ememyPos.z = 100f;
            }
        }
        if (lay_target.Pos_play >= 200f)
        {

            if (lay_target.Phantram_Hp <= pTram)
            {
                lay_target.HpEmemy += 1;
                // The display update runs after each restored point.
                lay_target.PTramHp_show();
            }

            if (lay_target.Phantram_Hp > pTram)
            {
                ememyPos.z = 100f;
                // dem makes each low-HP episode count once. The first completed return sets pTram
                // to 50, so later recoveries stop above 50% instead of 90%.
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
    }
}
