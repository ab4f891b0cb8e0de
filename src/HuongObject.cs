/*
 * Turns this object gradually toward an object tagged BossDich. FindBoss collects the tagged
 * objects and picks a target index. lookAtEnemy runs every frame and either slerps toward that
 * target or searches again when there is none.
 */
using UnityEngine;

public class HuongObject : MonoBehaviour
{
   public Vector3 emyPhiaTruoc;
   public float RateLook;

    float upRokeSpeed;
    float SpeelRocket;
    public float pos_RockEnemy;
    public GameObject para_No;

    GameObject Findich;
    GameObject TransDich;

    CapsuleCollider myCollider;
    public GameObject[] enemies;
    public Vector3 Rote;
    public int MpRock =1;
    public float Speed =1f;
    public Vector3 ememyPos;
    int checkEnemy;
    void Start()
    {
      FindBoss();
    }

    
    void Update()
    {
        lookAtEnemy();
        Rote = transform.localEulerAngles;
    }
    public void FindBoss()
    {
        enemies = GameObject.FindGameObjectsWithTag("BossDich");
        
         for (int i = 0; i < enemies.Length; i ++)
         {
             // A target is picked only when one or two bosses exist, and the loop ends on the last
             // one, so with two bosses the second is chosen. With three or more, checkEnemy keeps
             // its earlier value, which is 0 at first.
             if(enemies.Length >= 1 && enemies.Length < 3)
             {
                emyPhiaTruoc = enemies[i].transform.position -transform.position;
                checkEnemy = i;
             }
         }
         if(enemies.Length == 0)
         {
             Debug.Log("khong object huong den muc tieu. dang tim lai");
         }
    }
    public void lookAtEnemy()
    {
        // Searches again every frame until a boss exists, and again once the target is destroyed.
        if(enemies == null || enemies.Length == 0 || enemies[checkEnemy] == null)
        {
            FindBoss();
            return;
        }
        var lookAt = Quaternion.LookRotation(enemies[checkEnemy].transform.position - transform.position);
         // Turns a fraction Time.deltaTime × RateLook of the remaining angle per frame, for
         // example 0.016 × 5 = 0.08 at 60 fps.
         transform.rotation = Quaternion.Slerp(transform.rotation, lookAt, Time.deltaTime * RateLook);
    }
}
