/*
 * Spawns one enemy every enmyRate seconds at enemyTranf plus a random offset. It chooses among
 * five prefabs by how many times the BgUp object's TileManager_tha.lapdiem has risen. lamdiem
 * remembers the last value seen, and lamdiem2 counts the rises, wrapping at 50.
 */
using UnityEngine;

public class InCityEmemy : MonoBehaviour
{
    public GameObject XuatEmemy;
    public GameObject XuatEmemy2;
    public GameObject XuatEmemy3; 
     public GameObject XuatEmemy4;
     public GameObject XuatEmemy5;
    public Transform enemyTranf;
    float nextEnemy;
    public float enmyRate;
    TileManager_tha layDiem;
    public int lamdiem;
    public int lamdiem2;
    Vector3 rangerXYZ;
    void Start()
    {
        layDiem = GameObject.Find("BgUp").GetComponent<TileManager_tha>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time > nextEnemy)
        {
            nextEnemy = Time.time + enmyRate;
           // The offset ranges are x from −8 to 8, y from −15 to 30 and z from 0 to 20.
           rangerXYZ = new Vector3(Random.Range(-8f,8f),Random.Range(-15f,30f),Random.Range(0f,20f));
            loopEnemy();
        }
    }
    void loopEnemy()
    {  

       // The check runs once per spawn, so a jump of several points between spawns adds only 1 to
       // lamdiem2. A drop just lowers lamdiem, so later rises count again.
       if(layDiem.lapdiem < 1)
       {
          lamdiem = 0;
       }
       if(layDiem.lapdiem > lamdiem)
       {
            lamdiem = layDiem.lapdiem;
            lamdiem2++;
       }
       if(layDiem.lapdiem < lamdiem)
       {
            lamdiem = layDiem.lapdiem;
       }

     // The tiers are ten wide, from 0–9 for prefab one up to 40–49 for prefab five. On reaching 50
     // the count resets in the same call, so that spawn is prefab one.
     if(lamdiem2 == 50)
     {
         lamdiem2= 0;
     }
     if(lamdiem2 <= 9)
      {
          InstanEnemy1();
      }else if(lamdiem2 >=10 && lamdiem2 <= 19)
      {
            InstanEnemy2();
      }else if( lamdiem2 <=29 && lamdiem2 >= 20)
      {
          InstanEnemy3();
      }else if (lamdiem2 >= 30 && lamdiem2 <= 39)
      {
          InstanEnemy4();
      }else if(lamdiem2 >=40)
      {
          InstanEnemy5();
      }
    }
    void InstanEnemy1()
    {
         Instantiate(XuatEmemy, enemyTranf.position + rangerXYZ, enemyTranf.rotation);
    }
     void InstanEnemy2()
    {
         Instantiate(XuatEmemy2, enemyTranf.position+ rangerXYZ, enemyTranf.rotation);
    }
     void InstanEnemy3()
    {
         Instantiate(XuatEmemy3, enemyTranf.position + rangerXYZ, enemyTranf.rotation);
    }
    void InstanEnemy4()
    {
          Instantiate(XuatEmemy4, enemyTranf.position + rangerXYZ, enemyTranf.rotation);
    }
    void InstanEnemy5()
    {
          Instantiate(XuatEmemy5, enemyTranf.position + rangerXYZ, enemyTranf.rotation);
    }
}
