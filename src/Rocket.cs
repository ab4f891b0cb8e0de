/*
 * Rocket drives a homing projectile that moves forward every frame, steers toward a chosen target
 * and explodes on contact. Awake schedules self-destruction after timeDead. Start spawns the
 * launch effect, fixes a speed multiplier from cubeMove and calls FindBoss. FindBoss picks a
 * "BossDich" object when one is in range, or falls back to FindEnemy2, which gathers nearby "Dich"
 * objects. Update reads the resulting mode to choose between lookAtEnemy and lookAtEnemy2, and
 * always calls chase. OnTriggerEnter applies MpRock damage through the hit object's ememy
 * component, spawns effects and destroys the rocket.
 */
using System.Collections.Generic;

using System.Collections;
using UnityEngine;


public class Rocket : MonoBehaviour
{

	public GameObject rockFire;
	public int MpRock = 1;
	public float Speed = 1;
	public float timeDead = 1;
	/// <summary>
	/// Scratch offset from the rocket to whichever boss or enemy was last examined; only its z
	/// component decides whether a target counts as ahead.
	/// </summary>
	public Vector3 emyPhiaTruoc;
	public float RateLook;
	/// <summary>
	/// Speed multiplier fixed once at Start and applied in chase on every frame.
	/// </summary>
	private float  upRokeSpeed;
	private float SpeelRocket;
	public float pos_RockEnemy ;
	public GameObject para_No;
	public GameObject TanNuoc;
	private GameObject Findich;
	private GameObject PlayerTaget;
    public static Rocket InsRock { get; set; }

    private GameObject TransDich;
	private CapsuleCollider myCollider;
	/// <summary>
	/// Index into enemiesBoss of the boss chosen by FindBoss, read by Update and lookAtEnemy.
	/// </summary>
	private int checkEnemy ;
	public float kc;
	public GameObject[] enemiesBoss;
	public Vector3 ememyPos;
	//tìm mục tiêu kết hợp
	public List<Transform> listEnemy;  //1. Create a list to store everything
	public Transform selectTagetE;  //2. This is going to be the one you will actually chase
	public float distance;

	/// <summary>
	/// Homing mode: 0 flies straight, 1 chases from listEnemy, 10 homes on the boss at checkEnemy.
	/// Only FindBoss and FindEnemy2 set it, and both run from Start.
	/// </summary>
	private int list_yes  = 0;

    private void Awake()
    {
        // Each new rocket overwrites this, so it refers to the most recently spawned one.
        InsRock = this;

		Destroy(this.gameObject, timeDead);
	}
	// Use this for initialization
	void Start () {

		Instantiate(rockFire,transform.position,transform.rotation);
		myCollider = GetComponent<CapsuleCollider>();
		selectTagetE = null;

		//tự động bắn vào boss
		upRokeSpeed = (cubeMove.InscubeMove.itemSpeed + 1)/2 ;
		FindBoss();
		PlayerTaget = GameObject.Find("PlayerWipe");
	}
		
	// Update is called once per frame
	void Update () {
		
		if(list_yes == 1)
		{
			if(listEnemy.Count >=1)
			{
				if(selectTagetE == null)  //Testing if there is already someone to chase
				{
					// A destroyed Unity object compares equal to null, so a dead first entry falls
					// back to the second; with both gone no target is picked and the rocket flies
					// straight.
					if(listEnemy[0] != null)
					{
						selectTagetE = listEnemy[0];  //If there is no one, choose the first one
					}
                    else if(listEnemy.Count >= 2 && listEnemy[1] != null){
                        selectTagetE = listEnemy[1];
                    }
                    else{

                    }

				}else
				{
					// Steers only while the target is still ahead in z; once the rocket passes it,
					// it keeps its current heading.
					if(transform.position.z < selectTagetE.transform.position.z)
					{
						lookAtEnemy2();
                    }
				}


			}else{
				Debug.Log("dich bien mat");
			}

		}
		if(list_yes == 10 && enemiesBoss.Length >= 1){
			if(enemiesBoss[checkEnemy] != null)
			{
				lookAtEnemy();
			}

		}
		// Movement runs in every mode, so steering only changes direction.
		chase();
	}


	public void FindBoss()
	{
		enemiesBoss = GameObject.FindGameObjectsWithTag("BossDich");

		for(int l = 0; l< enemiesBoss.Length;l++)
		{
			
			// With three or more bosses this branch never runs and the mode stays 0.
			if(enemiesBoss.Length>=1 && enemiesBoss.Length<3)
			{
				emyPhiaTruoc = enemiesBoss[l].transform.position - transform.position;
				// kc equals emyPhiaTruoc.z, so boss mode needs the boss 15 to 100 units ahead; a
				// boss 50 ahead is chased, one 120 ahead falls back to ordinary enemies. Later
				// iterations can overwrite checkEnemy and list_yes.
				kc = enemiesBoss[l].transform.position.z - transform.position.z;

				if(emyPhiaTruoc.z >= 15)
				{
					checkEnemy = l;
					if(kc <=100 && kc >10)
					{
						
						list_yes = 10;

					}else
					{
						//nếu boss xa hon 100
						 FindEnemy2();
					}

				}else
				{
					FindEnemy2();
				}
			}
				
		}
        //nếu boss chết
        if(enemiesBoss.Length == 0)
		{
			FindEnemy2();
		}
	}

	public void FindEnemy2()
	{
		listEnemy = new List<Transform>();
		// A list of its own, so the boss list that FindBoss is walking stays as it is.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Dich");
		foreach(GameObject eme in enemies)
		{
			// Count is checked before adding, so up to four enemies are kept, in the order
			// FindGameObjectsWithTag returns them rather than by distance.
			if(listEnemy.Count <=3)
			{
				emyPhiaTruoc = eme.transform.position - transform.position;
				// Only enemies 2 to 80 units ahead in z are kept.
				if(emyPhiaTruoc.z >= 2 && emyPhiaTruoc.z <= 80)
				{
					listEnemy.Add(eme.transform);

					if(listEnemy.Count >=1)
					{
						list_yes = 1;

					}else
					{
						list_yes =0;
					}

				}



			}
		
		} 

		


	}

	public void DistanceToTarget()
	{
		// Sorts nearest first by straight-line distance from the rocket, so listEnemy[0] becomes
		// the closest.
		listEnemy.Sort(delegate(Transform t1,Transform t2){return Vector3.Distance (t1.transform.position,transform.position).CompareTo(Vector3.Distance(t2.transform.position,transform.position));}); 
	}


	
	public void lookAtEnemy() { //quay lại hướng boss
	
	
		
		// Steering starts only once the rocket is at least 4 units ahead of PlayerWipe in z, so it
		// first leaves the launcher straight.
		if(transform.position.z - PlayerTaget.transform.position.z >= 4)
		{
		
			Vector3 enemPos = enemiesBoss[checkEnemy].transform.position - transform.position;
			Quaternion toRotation = Quaternion.LookRotation(enemPos); 
			// Slerp by deltaTime times RateLook turns a fraction of the remaining angle each
			// frame; with RateLook 5 at 60 fps that is about 8 percent.
			transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * RateLook);
		}

	}

	public void lookAtEnemy2() { //quay lại hướng mục tiêu
	
		
		if(transform.position.z - PlayerTaget.transform.position.z >= 4)
		{
			Vector3 enemPos = selectTagetE.transform.position - transform.position;
			Quaternion toRotation = Quaternion.LookRotation(enemPos); 
			transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * RateLook);
		}

	}

	public void chase()
	{
		// For example, PlayerSpeed 10, LvUpSpeed 1, Speed 1 and a multiplier of 2 give 20 units
		// per second along the local forward axis.
		SpeelRocket = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed * Speed;
		transform.Translate(Vector3.forward * SpeelRocket *upRokeSpeed * Time.deltaTime);
	}

    public void attackEnemy()
    {
        // Widens the capsule trigger to radius 35 so contacts register from much farther away.
        myCollider.radius = 35;
    }

    public void TakeDamage(float Damage)
    {
        // Any damage amount destroys the rocket.
        if (gameObject != null)
        {
            Destroy(gameObject);
        }

    }

    void OnTriggerEnter(Collider other)
	{
		

		// These hits pass through without exploding.
		if (other.tag == "Boundary" || other.tag =="Protection" || other.tag=="AudioLuocQua" || other.tag == "BienSea" || other.tag == "phico2ong3" || other.tag =="Item_Box") 
		{
			return;
		}

		
		if(other.tag == "Dich")
		{
			// MpRock goes to the hit object's ememy component; the effect is parented to the
			// target and moved to its centre so it follows it.
			other.gameObject.GetComponent<ememy>().xulycham  (MpRock);
			GameObject vaThuong = Instantiate (para_No,transform.position, para_No.transform.rotation);
			vaThuong.transform.SetParent(other.transform, false);
			vaThuong.transform.position = other.gameObject.transform.position;

		}

		if(other.tag == "BossDich")
		{
			other.gameObject.GetComponent<ememy>().xulychamB (MpRock);
			GameObject vaThuongB = Instantiate (para_No,transform.position, para_No.transform.rotation);
			vaThuongB.transform.SetParent(other.transform, false);
			vaThuongB.transform.position = other.gameObject.transform.position;
		}



		// A second effect always spawns at the rocket itself, the water one for "nuoc" and para_No
		// otherwise, so a hit enemy gets two explosions.
		if(other.tag =="nuoc")
		{
			Instantiate (TanNuoc, gameObject.transform.position ,TanNuoc.transform.rotation);
		}else
		{
			Instantiate (para_No,transform.position, para_No.transform.rotation);
		}




		Destroy(gameObject);




	}

	IEnumerator tenlua()
	{
		yield return new WaitForSeconds(3);

	}

 




}
