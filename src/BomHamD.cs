/*
 * A falling hazard. Start finds PlayerWipe and its cubeMove, and Update turns on Rigidbody gravity
 * once this object is close enough ahead of the player on Z. A trigger with any listed tag spawns
 * precham here and destroys this object, while Boundary triggers are ignored.
 */
using UnityEngine;

public class BomHamD : MonoBehaviour {
    public GameObject precham;
    GameObject vitriplay;
    cubeMove csPlay;
    
    public float kc;
    int kcCong = 1;

	void Start () {
       vitriplay = GameObject.Find("PlayerWipe");
       if(vitriplay == null){
           Debug.Log("bom ham ko find dc play");
           return;
       }
       csPlay = vitriplay.GetComponent<cubeMove>();
    }
	void Update () {
		if(vitriplay!= null){
            if(csPlay.itemSpeed == 2){
                kcCong = 2;
            }else{
            kcCong = 1;
            }
           
       // With kc 10 and itemSpeed 2, gravity starts at a gap of 20; this script never turns it off
       // again.
       if(transform.position.z -  vitriplay.transform.position.z <= kc * kcCong ){
            GetComponent<Rigidbody>().useGravity = true;
        }
        }
	}
    private void OnTriggerEnter(Collider other) {
        if(other.tag == "Boundary"){
            return;
        }
       if(other.tag == "phico2ong3"|| other.tag == "LaserRedPlasma" || other.tag == "LineLaserRender"|| other.tag == "NenBG"
       || other.tag == "NenDat" || other.tag == "NenCat"){
        Instantiate(precham,transform.position,precham.transform.rotation);
          
         Destroy(gameObject);
      }
    }
}
