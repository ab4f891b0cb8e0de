using UnityEngine;

public class BosWeaponCtrl : MonoBehaviour
{
    public GameObject ObjOpen;
    public float timeDead = 1;
    public float timeOpen = 1;

    
    private void Awake() {
        Destroy(gameObject,timeDead);
    }
   private void Start() {
        ObjOpen.SetActive(false);
    }

    void Update()
    {
       // Time.time counts from game start, not from spawn, so ObjOpen appears at once if the game
       // has run longer than timeOpen.
       if(Time.time >= timeOpen){
       ObjOpen.SetActive(true);
       }
    }

       
    
}
