/*
 * A timed piece: the object destroys itself timeDead seconds after Awake. ObjOpen, hidden in
 * Start, only appears if timeOpen is reached before that.
 */
using UnityEngine;

public class BosWeaponCtrl : MonoBehaviour
{
    public GameObject ObjOpen;
    public float timeDead = 1;
    public float timeOpen = 1;
    float timeSpawn;

    
    private void Awake() {
        Destroy(gameObject,timeDead);
    }
   private void Start() {
        ObjOpen.SetActive(false);
        timeSpawn = Time.time;
    }

    void Update()
    {
       // ObjOpen appears timeOpen seconds after the spawn.
       if(Time.time - timeSpawn >= timeOpen){
       ObjOpen.SetActive(true);
       }
    }

       
    
}
