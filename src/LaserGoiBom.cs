/*
 * Moves a projectile forward along its local z for timeDead seconds and drops a copy of prefaBom
 * at each cuaHam trigger it passes.
 */
using UnityEngine;

public class LaserGoiBom : MonoBehaviour
{
    
   public GameObject prefaBom;
    public float speed;
    private float AutoUpDanSpeed;
    public float timeDead =1.0f;
   void Awake()
    {
        Destroy(gameObject, timeDead);
    }
   void Start()
    {
        // Scales speed with the player: PlayerSpeed 10 and LvUpSpeed 2 give 10 × 2 / 20 = 1, which
        // leaves speed unchanged.
        AutoUpDanSpeed = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed / 20;
    }
    void Update()
    {
        transform.Translate(0, 0, speed * AutoUpDanSpeed * Time.deltaTime);
    }
    void OnTriggerEnter(Collider coll)
    {
        if(coll.tag == "Boundary")
        {
         return;
        }
        // The projectile is not destroyed here, so it keeps moving after dropping a bomb.
        if(coll.tag == "cuaHam")
        {
            Instantiate(prefaBom, transform.position, prefaBom.transform.rotation);
        }
	}
}
