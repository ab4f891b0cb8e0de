/*
 * Enemy rocket that homes on the object named PlayerWipe and moves along its own backward axis.
 * list_yes acts as a state: 10 means a target was found and steering is active, and 20 means
 * destroy on the next unpaused Update. Running out of timeDead, passing the player, TakeDamage and
 * any trigger contact other than Item_Box all set it to 20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rocketSamacEme : MonoBehaviour
{
    public int MpRock = 1;
    private float upRokeSpeed;
    private float SpeelRocket;
    public float Speed = 1;
    public GameObject para_No, TanNuoc;
    public float timeDead = 1;
    private CapsuleCollider myCollider;
    private float timew;
    private GameObject TagetPlayer;
    public float RateLook, distance;
    public Vector3 vitriLech = new Vector3(0, 0, -5);
    private int list_yes;
    private void Start()
    {
        myCollider = transform.GetComponent<CapsuleCollider>();
        // An itemSpeed of 1 gives a factor of 1, and an itemSpeed of 3 gives 2.
        upRokeSpeed = (cubeMove.InscubeMove.itemSpeed + 1) / 2;
        FindPlay();
    }
    void Update()
    {
        // While the game is paused nothing advances, so a rocket marked 20 is not removed until
        // time resumes.
        if (Time.timeScale == 0)
        {
            return;
        }
        if (timew < timeDead)
        {
            timew += Time.deltaTime;
            // A disabled collider is switched on after one fifth of the lifetime: a timeDead of 1
            // arms it at 0.2 seconds.
            if (transform.GetComponent<CapsuleCollider>().enabled == false && timew >= (timeDead / 5))
            {
                transform.GetComponent<CapsuleCollider>().enabled = true;
            }
        }
        else
            list_yes = 20;
        if (list_yes == 10 && TagetPlayer != null)
        {
            lookAtEnemy();
        }
        if (list_yes == 20)
        {
            Destroy(gameObject);
        }
        chase();

    }
    public void FindPlay()
    {
        TagetPlayer = GameObject.Find("PlayerWipe");
        if (TagetPlayer != null)
        {
            list_yes = 10;
        }
        else
        {
            Debug.Log("ko tim thay phico2ong");
        }
    }
    public void lookAtEnemy()
    {
        // With vitriLech.z at -5, the rocket turns only while it is at least 5 units ahead of the
        // player in z; between 5 and -3 it keeps its heading.
        if (transform.position.z - TagetPlayer.transform.position.z >= -vitriLech.z)
        {
            // Forward points from the player-plus-5-z aim point toward the rocket, so the backward
            // motion in chase heads the rocket to that point.
            Quaternion targetRotation = Quaternion.LookRotation(transform.position - TagetPlayer.transform.position + vitriLech);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * RateLook);
        }
        else if (transform.position.z - TagetPlayer.transform.position.z <= -3)
        {
            Instantiate(para_No, transform.position, transform.rotation);
            list_yes = 20;
        }
    }
    public void chase()
    {
        SpeelRocket = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed * Speed;
        // Speed is PlayerSpeed × LvUpSpeed × Speed × upRokeSpeed, and the negated forward vector
        // makes the rocket travel backward.
        transform.Translate(Vector3.forward * -SpeelRocket * upRokeSpeed * Time.deltaTime);
    }

    public void attackEnemy()
    {
        myCollider.radius = 3f;
    }

    public void TakeDamage(float Damage)
    {
        if (gameObject != null)
        {
            list_yes = 20;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Item_Box")
        {
            return;
        }
        GameObject explosion = Instantiate(para_No, transform.position, para_No.transform.rotation);
        // The explosion is spawned at the rocket and then moved onto the object it hit.
        explosion.transform.position = other.gameObject.transform.position;
        if (other.tag == "phico2ong3")
        {
            CtrScore.InsCtrScore.AddChamPlayer(-1);
        }
        if (other.tag == "nuoc")
        {
            Instantiate(TanNuoc, gameObject.transform.position, TanNuoc.transform.rotation);
        }
        if (other.tag == "CayCau")
        {
            Instantiate(para_No, other.transform.position, para_No.transform.rotation);
        }
        list_yes = 20;
    }
    IEnumerator tenlua()
    {
        yield return new WaitForSeconds(3);
    }

}
