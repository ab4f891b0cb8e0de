/*
 * Rocket2 drives a projectile that homes on an object tagged "phico2ong3" by setting its Rigidbody
 * velocity along its facing each frame. Start runs FindBoss once, which picks a target and sets
 * homing mode 10, or mode 2 when none exists. Update turns toward the target through lookAtEnemy2
 * while the homing conditions hold, drops to mode 2 for good when they fail, and then calls chase.
 * Any trigger contact apart from a few tags spawns an effect and destroys the rocket, and Awake
 * schedules destruction after timeDead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rocket2 : MonoBehaviour
{
    public int MpRock = 1;
    public Vector3 emyPhiaTruoc;
    public float RateLook;
    public float SpeelRocket;
    public float pos_RockEnemy;
    public GameObject para_No;
    public float timeDead = 1;
    private GameObject Findich;
    private GameObject TransDich;
    private CapsuleCollider myCollider;
    /// <summary>
    /// Index of the chosen target in enemies; FindBoss leaves it at the last object found.
    /// </summary>
    private int checkEnemy;
    public GameObject[] enemies;

    //tìm mục tiêu kết hợp
    public List<Transform> listEnemy;  //1. Create a list to store everything
    public Transform selectTagetE;  //2. This is going to be the one you will actually chase
    public float distance;

    /// <summary>
    /// Mode: 10 homes on enemies[checkEnemy], 2 has stopped homing. Since FindBoss runs only from
    /// Start, mode 2 is final.
    /// </summary>
    private int list_yes = 0;
    

    private void Awake()
    {
        Destroy(this.gameObject, timeDead);
    }

    // Use this for initialization
    void Start () {
       
    
        myCollider = GetComponent<CapsuleCollider>();
            
        selectTagetE = null;

        FindBoss();
    }
		
	void Update () {

        if (list_yes == 10)
        {
            if (enemies[checkEnemy] != null)
            {
                // A target more than 200 units ahead is skipped this frame but the mode stays 10,
                // so homing resumes once it comes within range.
                if(enemies[checkEnemy].transform.position.z - transform.position.z <= 200)
                {
                    // Homing lasts only while the rocket is more than one unit beyond the target
                    // in z; reaching it or losing it switches to mode 2, and the rocket keeps its
                    // heading.
                    if (transform.position.z > enemies[checkEnemy].transform.position.z+1)
                    {
                        lookAtEnemy2();

                    }
                    else
                    {
                        list_yes = 2;
                    }
                }
            }else
            {
                list_yes = 2;
            }

        }

		chase();
	}

    public void FindBoss()
    {
        enemies = GameObject.FindGameObjectsWithTag("phico2ong3");
      
        for (int l = 0; l < enemies.Length; l++)
        {
            if (enemies.Length >= 1)
            {
                emyPhiaTruoc = enemies[l].transform.position - transform.position;
                // Every iteration overwrites checkEnemy, so with several matches the last one
                // returned is chased.
                checkEnemy = l;
                Debug.Log(" tim thay: player " + enemies.Length);

                list_yes = 10;
             
            }
        }

        if (enemies.Length == 0)
        {
            list_yes = 2;
            Debug.Log("khong vong for");

        }
    }

    public void DistanceToTarget()
    {
        listEnemy.Sort(delegate (Transform t1, Transform t2) { return Vector3.Distance(t1.transform.position, transform.position).CompareTo(Vector3.Distance(t2.transform.position, transform.position)); });
    }
    public void lookAtEnemy2()
    { //quay lại hướng người chơi


        Vector3 enemPos = enemies[checkEnemy].transform.position - transform.position;
        Quaternion toRotation = Quaternion.LookRotation(enemPos);
        transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * RateLook);

    }


    public void lookAtEnemy()
    { //quay lại hướng mục tiêu


        Vector3 enemPos = selectTagetE.transform.position - transform.position;
        Quaternion toRotation = Quaternion.LookRotation(enemPos);
        transform.rotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * RateLook);

    }
    public void chase()
	{

        // Velocity is replaced from the current facing every frame, so each turn from lookAtEnemy2
        // changes the flight path at once.
        transform.GetComponent<Rigidbody>().velocity = transform.forward * SpeelRocket;

    }
    public void attackEnemy()
    {
        myCollider.radius = 35;
    }

    public void TakeDamage(float Damage)
    {
        if (gameObject != null)
        {
            print("da co tac dung");
            Destroy(gameObject);
        }

    }

    void OnTriggerEnter(Collider other)
	{
		
       
		// Apart from these tags, any contact spawns para_No and destroys the rocket.
		if (other.tag == "Boundary" || other.tag =="ham" || other.tag== "Item_Box") 
		{
			return;
		}

		

		Instantiate (para_No,transform.position, transform.rotation);
		

		Debug.Log("da cham " + other.name);
		Destroy(gameObject);




	}

	IEnumerator tenlua()
	{
		yield return new WaitForSeconds(3);

	}
}
