/*
 * Spawns enemies at viTriDich on a timer and is reachable through the static InsbosAtta, which is
 * set in Awake. Each Update first syncs its pacing with cubeMove.InscubeMove. Once Time.time
 * passes nextEnemy, it schedules the next spawn and instantiates the prefab selected by maloai.
 */
using System.Collections.Generic;
using UnityEngine;


 public class BosAtta : MonoBehaviour {
   public static BosAtta InsbosAtta{get;set;}
     private void Awake () {
         InsbosAtta = this;
     }
     
    public GameObject eme_1;
    public GameObject eme_2;
    public GameObject eme_3;
    public GameObject eme_4;
    public GameObject eme_5;
    public int dem;
    public int maloai;
    public Transform viTriDich;

    public List<GameObject> listDich = new List<GameObject>(); // list dich
    float AutoRateEmy;
    bool luuYes;
    float LuuTru;
   
    float nextEnemy;
    public float enmyRate;
	void Start () {
		
	}
	
	void Update () {
        AutoLvSpeed();
        if(Time.time > nextEnemy){
              // The interval is enmyRate * 2 / LvUpSpeed: enmyRate 3 with LvUpSpeed 4 gives 1.5 s,
              // or 0.75 s while enmyRate is halved.
              float compenR = (2/AutoRateEmy);
                  nextEnemy = Time.time + enmyRate*compenR;
                  
            loopBememy(maloai);
            }
    }
    
    public void loopBememy(int soLoai){
         // Only values 0 to 4 map to eme_1 through eme_5; any other maloai spawns nothing.
         if(soLoai == 0){
            Instantiate(eme_1, viTriDich.position, viTriDich.rotation);
            
        }else{
              if(soLoai == 1){
            Instantiate(eme_2, viTriDich.position, viTriDich.rotation);
            
        }
          if(soLoai == 2){
            Instantiate(eme_3, viTriDich.position, viTriDich.rotation);
            
        }
          if(soLoai == 3){
            Instantiate(eme_4, viTriDich.position, viTriDich.rotation);
            
        }
          if(soLoai == 4){
            Instantiate(eme_5, viTriDich.position, viTriDich.rotation);
            
        }
        }
       
    }

    void AutoLvSpeed(){
        AutoRateEmy = cubeMove.InscubeMove.LvUpSpeed;
        if(cubeMove.InscubeMove.itemSpeed == 2){
            // luuYes makes the halving happen once per speed-up and keeps the original rate in
            // LuuTru so it can be restored.
            if(!luuYes){
            luuYes = true;
            LuuTru = enmyRate;
            enmyRate = enmyRate*0.5F;
        }
        }else{
          if(luuYes){
            enmyRate = LuuTru;
            luuYes = false;
        }  
        }
        
    }
}
