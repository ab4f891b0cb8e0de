/*
 * Fires a weapon on a timer. Each frame Update checks Time.time against nextFire. When a shot is
 * due, it spawns the bolt prefab pfBoltLaser and the effect BoltFire, optionally a second pair
 * offset along z, and plays AudioGun through AudioManager when one is set. With phase_use off,
 * every shot comes from BoltLaser; with it on, shots alternate between viTriPhalse2 and BoltLaser
 * and the gap grows to twice fireRate. RateRock2x lets other code force fireRate to 1.
 */
using UnityEngine;

public class WeaponGun : MonoBehaviour
{
    public GameObject pfBoltLaser;
    public GameObject BoltFire;
    public Transform BoltLaser;
    /// <summary>
    /// Extra delay added to fireRate. Phase mode sets it equal to fireRate, which doubles the gap
    /// between shots.
    /// </summary>
    private float rate_phase = 0;
    public float fireRate;
    private float nextFire = 0.0F;
    public bool Double_Wea;
    public bool phase_use;
    /// <summary>
    /// Selects the muzzle for the next phase shot: 0 means viTriPhalse2 and 1 means BoltLaser. Each
    /// phase shot flips it, so the first shot comes from viTriPhalse2.
    /// </summary>
    private int lechPhase = 0;

    public Transform viTriPhalse2;
    private int delayRight = 0;
    public AudioClip AudioGun;

    void Start()
    {
    }
    void Update()
    {
        if (Time.time > nextFire)
        {

            // nextFire is set before rate_phase changes below, so the first phase shot is followed
            // by a gap of fireRate alone. For example, fireRate 0.5 gives 0.5 s, then 1.0 s
            // between each later shot.
            nextFire = Time.time + fireRate + rate_phase;
            if (phase_use == false)
            {
                Instantiate(pfBoltLaser, BoltLaser.position, BoltLaser.rotation);
                Instantiate(BoltFire, BoltLaser.position, BoltLaser.rotation);
                if (AudioGun != null)
                {
                    AudioManager.InsTance.PlaySingle(AudioGun);
                }

                if (Double_Wea)
                {
                    // Here the twin shot sits 5 units along world z from the main muzzle; in phase
                    // mode the offset is 4 units.
                    Vector3 left = new Vector3(0, 0, 5);
                    Instantiate(pfBoltLaser, BoltLaser.position + left, BoltLaser.rotation);
                    Instantiate(BoltFire, BoltLaser.position + left, BoltLaser.rotation);
                }

            }
            else if (phase_use == true)
            {
                if (lechPhase == 1)
                {
                    rate_phase = fireRate;
                    Instantiate(pfBoltLaser, BoltLaser.position, BoltLaser.rotation);
                    Instantiate(BoltFire, BoltLaser.position, BoltLaser.rotation);


                    if (Double_Wea)
                    {
                        Vector3 left = new Vector3(0, 0, 4);
                        Instantiate(pfBoltLaser, BoltLaser.position + left, BoltLaser.rotation);
                        Instantiate(BoltFire, BoltLaser.position + left, BoltLaser.rotation);
                    }
                    lechPhase = 0;

                    if (AudioGun != null)
                    {
                        AudioManager.InsTance.PlaySingle(AudioGun);
                    }

                }
                else if (lechPhase == 0)
                {
                    rate_phase = fireRate;
                    Instantiate(pfBoltLaser, viTriPhalse2.position, viTriPhalse2.rotation);
                    Instantiate(BoltFire, viTriPhalse2.position, viTriPhalse2.rotation);

                    if (Double_Wea)
                    {
                        Vector3 left = new Vector3(0, 0, 4);
                        Instantiate(pfBoltLaser, viTriPhalse2.position + left, viTriPhalse2.rotation);
                        Instantiate(BoltFire, viTriPhalse2.position + left, viTriPhalse2.rotation);
                    }
                    lechPhase = 1;

                    if (AudioGun != null)
                    {
                        AudioManager.InsTance.PlaySingle(AudioGun);
                    }
                }
            }


        }
    }

    public void RateRock2x()
    {
        // Overrides the inspector value. In phase mode the gap becomes 2 s once a phase shot has
        // reassigned rate_phase.
        fireRate = 1;
    }
}
