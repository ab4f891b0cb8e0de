/*
 * Spawns enemy waves from enemygun_f on a schedule keyed to seconds since this component began
 * updating. Once timer passes delayStart, a spawn tick comes every rateEmemy seconds, and the
 * timer window decides the wave. The waves are one F_Dich24a from 2 to 8 s, two from 10 to 18 s,
 * five from 20 to 30 s, and one uF_ememy24b per tick from 35 to 80 s, alternating sides. Ticks
 * that fall in the gaps or after 80 s spawn nothing.
 */
using UnityEngine;

public class DichAttack : MonoBehaviour
{
   public GameObject F_Dich24a;
    public GameObject uF_ememy24b;
    bool RightLeft;
    
    public Vector3 posFDich = new Vector3(0f, 0f, 0f);
   public Vector3 posFDich2 = new Vector3(0, 0, 0);

   public Vector3 posFDich3 = new Vector3(0, 0, 0);
   public Vector3 posFDich4 = new Vector3(0, 0, 0);
   public Vector3 posFDich5 = new Vector3(0, 0, 0);
   public float delayStart;
    public float rateEmemy;
    float nextdelay;
   float timer = 0.0f;
    public Transform enemygun_f;
   void Update()
    {
        timer += Time.deltaTime;
        
         // timer counts this component's own elapsed time, while nextdelay is measured on the
         // global Time.time clock.
         if(timer > delayStart && Time.time > nextdelay)
        {
            nextdelay = Time.time + rateEmemy;
            if(timer >= 2 && timer <= 8)
            {
                InstantiateEmemy(1);
            }
            if(timer > 10 && timer <= 18)
            {
                InstantiateEmemy(2);
            }
            if(timer > 20 && timer <= 30)
            {
                 InstantiateEmemy(3);
            }
            // The new rate is set after nextdelay was scheduled, so it takes effect from the
            // following tick; once the window ends it stays at 0.4 s.
            if(timer > 35 && timer < 80)
            {
                 if(timer < 75)
                {
                    rateEmemy = 1f;
                }else{
                    rateEmemy = .4f;
                }
                 // Flags are set on the referenced object before Instantiate copies them into the
                 // clone. RightLeft starts false, so the first spawn goes left and the next goes
                 // right.
                 uF_ememy24b.GetComponent<ai_ufi24b>().Uf24_right =false;
                 uF_ememy24b.GetComponent<ai_ufi24b>().Uf24_left =false;
                if(RightLeft)
                {
                    uF_ememy24b.GetComponent<ai_ufi24b>().Uf24_right =true;
                    RightLeft = false;
                }else{
                      uF_ememy24b.GetComponent<ai_ufi24b>().Uf24_left =true;
                    RightLeft = true;
                }
                InstantiateEmemy(4);
            }

            
        }
    }   
     /// <summary>
     /// Codes 1, 2 and 3 spawn F_Dich24a at one, two and five offsets (posFDich to posFDich5). Code
     /// 4 spawns uF_ememy24b with no offset, and any other code spawns nothing.
     /// </summary>
     public void InstantiateEmemy(int maBos)
    {
        if(maBos == 1)
        {
              Instantiate(F_Dich24a, enemygun_f.position + posFDich, enemygun_f.rotation);
        }
        if(maBos == 2)
        {
               Instantiate(F_Dich24a, enemygun_f.position + posFDich, enemygun_f.rotation);
               Instantiate(F_Dich24a, enemygun_f.position + posFDich2, enemygun_f.rotation);

        }
        if(maBos == 3)
        {
                Instantiate(F_Dich24a, enemygun_f.position + posFDich, enemygun_f.rotation);
                Instantiate(F_Dich24a, enemygun_f.position + posFDich2, enemygun_f.rotation);
               Instantiate(F_Dich24a, enemygun_f.position + posFDich3, enemygun_f.rotation);
               Instantiate(F_Dich24a, enemygun_f.position + posFDich4, enemygun_f.rotation);
               Instantiate(F_Dich24a, enemygun_f.position + posFDich5, enemygun_f.rotation);
        }
        if(maBos == 4)
        {
              Instantiate(uF_ememy24b, enemygun_f.position, enemygun_f.rotation);
        }
        
    }
}
