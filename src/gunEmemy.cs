/*
 * Fires an enemy gun on a timer while the player has HP and the game is not paused. Each shot
 * spawns a bolt and a muzzle effect, either always at BoltLaser or alternating between BoltLaser
 * and viTriPhalse2 when phase_use is set.
 */
using UnityEngine;

public class gunEmemy : MonoBehaviour
{
    public GameObject pfBoltLaser;
    public GameObject BoltFire;
    public Transform BoltLaser;

    //Tan rate! dung giam rate cho cac lase boss
    float rate_phase;
    public float fireRate; //Tan so dan
    //Neu 1 hang ngang 3 vien thi vung lach viTriPhalse2 de 1 phat la tao 1 hang 3 vien
    public bool Double_Wea;
    float nextFire;

    //Tan rate! dung giam rate
    int lechPhase;
    public bool phase_use;
    public Transform viTriPhalse2;
    //phia duoi

    int delayRight;
    float speed2x;
    bool luuYes;
    public float LuuTru;
    float timwait;
  


    void Start()
    {
        
    }

    void Update()
    {
        if (Time.timeScale == 0) { return; }
       
        if (CtrScore.InsCtrScore.HpPlay > 0)
        {
            // Runs before the interval below uses speed2x, so its initial 0 is never divided by.
            autoRate();
            if (Time.time > nextFire)
            {
                // E.g. fireRate 1 with the speed item active (speed2x 1.4) gives a 0.71 s gap.
                // rate_phase stays 0 until the first alternating shot sets it to fireRate; after
                // that the gap is 1.71 s.
                nextFire = Time.time + fireRate / speed2x + rate_phase;

                if (!phase_use)
                {
                    Instantiate(pfBoltLaser, BoltLaser.position, BoltLaser.rotation);
                    Instantiate(BoltFire, BoltLaser.position, transform.rotation);
                    if (Double_Wea)
                    {
                        // In normal mode the second bolt is offset 5 units along world z; in
                        // alternating mode the offset is 4.
                        Vector3 vitrip2 = new Vector3(0f, 0f, 5f);
                        Instantiate(pfBoltLaser, BoltLaser.position + vitrip2, BoltLaser.rotation);
                    }
                }
                else if (phase_use) //bắn hàng so le
                {
                    // lechPhase starts at 0, so alternating mode fires from viTriPhalse2 first.
                    if (lechPhase == 1)
                    {
                        rate_phase = fireRate;
                        Instantiate(pfBoltLaser, BoltLaser.position, BoltLaser.rotation);
                        Instantiate(BoltFire, BoltLaser.position, transform.rotation);
                        if (Double_Wea)
                        {
                            Vector3 vitrip1 = new Vector3(0f, 0f, 4f);
                            Instantiate(pfBoltLaser, BoltLaser.position + vitrip1, BoltLaser.rotation);
                        }
                        lechPhase = 0;

                    }
                    else if (lechPhase == 0)
                    {
                        rate_phase = fireRate;
                        Instantiate(pfBoltLaser, viTriPhalse2.position, viTriPhalse2.rotation);
                        Instantiate(BoltFire, viTriPhalse2.position, transform.rotation);
                        if (Double_Wea)
                        {
                            Vector3 vitrip2 = new Vector3(0f, 0f, 4f);
                            Instantiate(pfBoltLaser, viTriPhalse2.position + vitrip2, viTriPhalse2.rotation);
                            Instantiate(BoltFire, viTriPhalse2.position + vitrip2, transform.rotation);
                        }
                        lechPhase = 1;

                    }
                }  
            }
        }       

       
    }
    void autoRate()
    {
        if (cubeMove.InscubeMove.itemSpeed == 2)
        {
            speed2x = 1.4f;
        }
        else { speed2x = 1.0f; }          
    }
}
