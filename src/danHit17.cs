/*
 * Homing projectile that flies along its local negative forward axis at the player speed times
 * LvUpSpeed times Speed. list_yes is a state code: 10 while steering toward PlayerWipe, 20 to
 * destroy quietly, and 25 to award gold through CtrScore and destroy. OnTriggerEnter and
 * lookAtEnemy set it, and Update acts on it.
 */
using UnityEngine;

public class danHit17 : MonoBehaviour
{
    private float SpeelRocket;

    public float Speed = 1f;
    public GameObject para_No;
    public GameObject TanNuoc;
    public float RateLook;
    public Vector3 vitriLech = new Vector3(0f, 0f, -5f);

    private float timew;
    private GameObject TagetPlayer;
    private int list_yes;

    void Start()
    {
        FindPlay();
    }

    public void FindPlay()
    {
        TagetPlayer = GameObject.Find("PlayerWipe");
        if (TagetPlayer != null)
        {
            // If PlayerWipe is missing, list_yes stays 0, so the rocket never steers or
            // self-destructs and only flies straight.
            list_yes = 10;
        }
        else
        {
            Debug.Log("ko tim thay phico2ong");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (list_yes == 10 & TagetPlayer != null)
        {
            lookAtEnemy();
        }
        if (list_yes == 20)
        {
            Destroy(gameObject);
        }
        //our goal is being done
        if (list_yes == 25)
        {
            CtrScore.InsCtrScore.AddGold(2, 0);
            Destroy(gameObject);

        }
        chase();
    }

    public void chase()
    {
        SpeelRocket = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed * Speed;

        transform.Translate(Vector3.forward * -SpeelRocket * Time.deltaTime);

    }

    public void lookAtEnemy()
    {
        // Turns only while the rocket is at least -vitriLech.z (5 by default) ahead of the player
        // in z.
        if (transform.position.z - TagetPlayer.transform.position.z >= -vitriLech.z)
        {
            //// rotate towards the target
            Quaternion wantedRotation = Quaternion.LookRotation((transform.position
       - TagetPlayer.transform.position + vitriLech));
            // Facing along self minus player plus vitriLech while moving backward heads for the
            // player's position minus vitriLech, which is 5 units ahead in z by default.
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * RateLook);
        }
        else if (transform.position.z - TagetPlayer.transform.position.z <= -15)
        {
            list_yes = 20;
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        // Objects with these tags are passed through with no effect.
        if (other.tag == "VatCang" || other.tag == "DanDich" || other.tag == "BossDich" || other.tag == "BosCon" ||
            other.tag == "Dich" || other.tag == "ProtectBoss" || other.tag == "Item_Box")
        {
            return;
        }

        if (para_No != null)
        {
            GameObject do_No = Instantiate(para_No, transform.position, para_No.transform.rotation);
            do_No.transform.position = other.gameObject.transform.position;
        }

        if(other.tag == "nuoc" & TanNuoc != null)
        {
            Instantiate(TanNuoc, gameObject.transform.position, TanNuoc.transform.rotation);
        }

        if(other.tag == "CayCau" & para_No != null)
        {
            Instantiate(para_No, other.transform.position, para_No.transform.rotation);
        }

        // Hitting phico2ong3 ends without gold; any other accepted hit gives the gold reward.
        if (other.tag == "phico2ong3")
        {
            list_yes = 20;
        }
        else
        {
            list_yes = 25;
        }
    }
}
