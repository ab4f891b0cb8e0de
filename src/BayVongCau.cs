/*
 * Flight logic for one object. Start, and every lost target, runs FindBoss, which refills enemies
 * and picks checkEnemy. Each Update copies DinhHuong's angles into RoteHuong, refreshes distance
 * and offset to the target, then moves forward. xoayChieuZ and lookAtEnemy are public steering
 * steps driven by CtrBay and CtrBayUpDown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flies forward along its own Z each frame and tracks one object tagged "BossDich", another once
/// that one is destroyed; it destroys itself when none exists.
/// </summary>
public class BayVongCau : MonoBehaviour
{
	public float CtrBay;
	public float CtrBayUpDown;
	
	public float SpeedQueoY=1;
	public float speedBaytoiZ;
	public Vector3 xoayZ;
	public float MaxGocQuay; 
	 public Quaternion rotaZ;
	
	public GameObject[]enemies;
	public Vector3 emyPossi;
	public float kc;
    int checkEnemy;
    public GameObject DinhHuong;
     public Vector3 RoteHuong;
   public float kc_truoc;
	void  Start ()
	{
         FindBoss();
	}
	void  Update (){
        RoteHuong =  DinhHuong.transform.eulerAngles;
      
        capnhatTaget();
       transform.Translate(0,0,speedBaytoiZ*Time.deltaTime );
	}
     public void capnhatTaget(){
        // A destroyed target sends it back to FindBoss for another.
        if(enemies.Length > 0 && enemies[checkEnemy] == null){
          FindBoss();
        }
        if(enemies.Length > 0){
          // Both values are only stored: kc is the straight-line distance, and emyPossi is the
          // vector from this object to the target.
          kc = Vector3.Distance(enemies[checkEnemy].transform.position, this.transform.position);
          emyPossi =  enemies[checkEnemy].transform.position- this.transform.position;
        }else{
        Debug.Log("chua co enemys List");
        }

     }
	public void  xoayChieuZ (){
	// Roll is set fresh from CtrBay on each call, while pitch adds up over calls. Both are
	// clamped, so CtrBay 20 with MaxGocQuay 30 gives a roll of -40, held at -30.
	xoayZ.z = -CtrBay*2;
	xoayZ.x+= -CtrBayUpDown*0.5f;
	
	if(xoayZ.z >= MaxGocQuay){
	xoayZ.z = MaxGocQuay;}
	if(xoayZ.z <= -MaxGocQuay){
	xoayZ.z = -MaxGocQuay;}
    //x
    if(xoayZ.x >= MaxGocQuay){
	xoayZ.x = MaxGocQuay;}
	if(xoayZ.x <= -MaxGocQuay){
	xoayZ.x = -MaxGocQuay;}
	
	if(CtrBay == 0){
	xoayZ.z -= xoayZ.z*Time.deltaTime*SpeedQueoY*1*0.1f;}
	
	if(CtrBayUpDown== 0){
	xoayZ.x -= xoayZ.x*Time.deltaTime*SpeedQueoY*1*0.1f;}
	

	// Roll feeds yaw: a roll of -20 over a 0.02 s frame adds 0.32 degrees of yaw.
	xoayZ.y+= -xoayZ.z*Time.deltaTime*1*0.8f;
	transform.eulerAngles =  xoayZ*1;
	}
    public void FindBoss(){
      enemies = GameObject.FindGameObjectsWithTag("BossDich");
        for(int i=0; i< enemies.Length;i++){
            // With one or two found, checkEnemy ends on the last index. With three or more, it
            // keeps its previous value.
            if(enemies.Length >= 1 &&  enemies.Length < 3  ){
                checkEnemy = i;
            }
        }
        
        if(enemies.Length == 0){
            Debug.Log("khong tim thay boss nang luong");//check de co tim thay ko
            Destroy(this.gameObject);
        }
     }
     public void lookAtEnemy(){
     Vector3 lookAt = enemies[checkEnemy].transform.position + new Vector3(0,0,0) - this.transform.position;//ddich
     Quaternion faceEnemy  = Quaternion.LookRotation(lookAt);// ddich toi vat the 
     Quaternion truotdan = transform.localRotation;
     // A Slerp by deltaTime turns a fraction of the remaining angle per call. The Translate after
     // it is not scaled by frame time.
     transform.localRotation = Quaternion.Slerp(truotdan,faceEnemy,Time.deltaTime);
       transform.Translate(CtrBay,CtrBayUpDown,0*Time.deltaTime );
     }

}
