/*
 * Fires a rocket every RatePhase seconds, choosing among five prefabs by the variant
 * CtrWepon.supRoket_ holds at that moment. When phase2_use is on, the interval is halved and shots
 * alternate between PosRocketGun and posPhase2; when it goes off, the interval is doubled back.
 * Start must find the CtrlManager object and its CtrWepon, because Update reads it on every shot.
 */
using UnityEngine;

public class Gun_Rocket : MonoBehaviour
{
    public GameObject danRocket0;
   public GameObject danRocket1;
     public GameObject danRocket2;
    public GameObject danRocket3;
    public GameObject danRocket4;

    int  indexRock;
    int kiemIndexRock;
    public float RatePhase =1;
    float nextFire;
    CtrWepon Lay_supWeapo;
    public Transform PosRocketGun;
    /// <summary>
    /// Holds 0 or 1 and starts at 0, so the first phase-two shot leaves from posPhase2 and the next
    /// from PosRocketGun. It is shared by all variants, so changing variant continues the
    /// alternation.
    /// </summary>
    int lechPhase;// de bat bac lech gia 
    public bool phase2_use;// sau khi nhan tu ruong. xay ra
    public Transform posPhase2;
    public AudioClip AudioRock;

    bool rateHalved;
    void Start()
    {
        GameObject CtrWeapoRon = GameObject.Find("CtrlManager");
    if (CtrWeapoRon == null)
        {
            Debug.Log("lay index ctrWeaponRock that bai");
        }
    else
        {
            Lay_supWeapo = CtrWeapoRon.GetComponent<CtrWepon>();
        }

       
    }
    void Update()
    {
        // The interval is adjusted before nextFire is set, so the change applies to this
        // scheduling: with RatePhase 1 and phase two just switched on, the next shot comes 0.5 s
        // later.
        if(Time.time > nextFire)
        {
            // rateHalved records whether halving is applied, so toggling phase2_use goes 1 → 0.5 → 1 s.
            if(rateHalved == false){
                if(phase2_use == true){
                RatePhase = RatePhase / 2;
                rateHalved = true;
                }
            }
            else if(phase2_use == false)
            {
                 RatePhase = RatePhase * 2;
                 rateHalved = false;
            }
            nextFire = Time.time + RatePhase;
            indexRock = Lay_supWeapo.supRoket_;
            instanRock();
        }
    }

    public void instanRock()
    {
         // The sound plays on every call; an indexRock outside 0 to 4 plays it but spawns nothing.
         if(AudioRock != null)
            AudioManager.InsTance.PlaySingle(AudioRock);
        
        // Variants 0, 1 and 3 use this object's rotation. Variants 2 and 4 use
        // PosRocketGun.rotation, except variant 4's posPhase2 shot, which takes
        // posPhase2.rotation.
        if(indexRock == 0)
        {
            if(phase2_use == false)
            {
                 Instantiate(danRocket0, PosRocketGun.position, transform.rotation);
            }
            else if(lechPhase == 1)
            {
                 Instantiate(danRocket0, PosRocketGun.position, transform.rotation);
                 lechPhase = 0;
            }else{
                Instantiate(danRocket0, posPhase2.position, transform.rotation);
                lechPhase =1;
            }
           
        }
        if(indexRock == 1)
        {
            if(phase2_use == false)
            {
                 Instantiate(danRocket1, PosRocketGun.position, transform.rotation);
            }
            else if(lechPhase == 1)
            {
                 Instantiate(danRocket1, PosRocketGun.position, transform.rotation);
                  lechPhase = 0;
            }else{
                 Instantiate(danRocket1, posPhase2.position, transform.rotation);
                 lechPhase =1;
            }
           
        }
        if(indexRock == 2)
        {
            if(phase2_use == false)
            {
               Instantiate(danRocket2, PosRocketGun.position, PosRocketGun.rotation);
            }
            else if(phase2_use == true)
            {
                if(lechPhase == 1)
                {
                    Instantiate(danRocket2, PosRocketGun.position, PosRocketGun.rotation);
                    lechPhase = 0;
                }else{
                    Instantiate(danRocket2,posPhase2.position, PosRocketGun.rotation);
                    lechPhase =1;
                }
               
            }
        }
        if(indexRock == 3)
        {
            if(phase2_use == false)
            {
                 Instantiate(danRocket3, PosRocketGun.position, transform.rotation);
            }
            else if(phase2_use == true)
            {
                if(lechPhase  == 1)
                {
                    Instantiate(danRocket3, PosRocketGun.position,transform.rotation);
                    lechPhase = 0;
                }else{
                    Instantiate(danRocket3,posPhase2.position, transform.rotation);
                    lechPhase = 1;
                }
                
            }
        }
        if(indexRock == 4)
        {
            if(phase2_use == false)
            {
                 Instantiate(danRocket4, PosRocketGun.position, PosRocketGun.rotation);
            }
            else if(phase2_use == true)
            {
                if(lechPhase == 1)
                {
                    Instantiate(danRocket4, PosRocketGun.position, PosRocketGun.rotation);
                    lechPhase =0;
                }else{
                    Instantiate(danRocket4,posPhase2.position, posPhase2.rotation);
                    lechPhase = 1;
                }
               
            }
        }
    }

    /// <summary>
    /// Sets the interval straight to 1 s; the halving and doubling in Update work from whatever
    /// value is stored here.
    /// </summary>
    public void RateRock2x()
    {
        RatePhase = 1f;
    }
}
