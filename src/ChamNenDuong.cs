/*
 * Spawns a ground effect under whatever enters the trigger: BossDich gets eff_nenBoss when it is
 * assigned, Dich gets enffet_Nen, and Boundary is skipped.
 */
using UnityEngine;

public class ChamNenDuong : MonoBehaviour
{
    public GameObject eff_nenBoss;
    public GameObject enffet_Nen;
   private void OnTriggerEnter(Collider other) {
       if(other.tag == "Boundary"){
           return;
       }
        if(other.tag == "BossDich"){
           // The spawn point works out to the other object's X and Z at this object's Y, since the
           // self terms cancel.
           Vector3 dodai = other.transform.position - gameObject.transform.position ;
           Vector3 dusai = new Vector3(0, transform.position.y -other.transform.position.y ,0);
           if(eff_nenBoss != null){
        Instantiate(eff_nenBoss, transform.position + dodai +dusai, transform.rotation);
        }
        
        }

       
       if(other.tag == "Dich"){
        Vector3 dodai = other.transform.position - gameObject.transform.position ;
        Vector3 dusai = new Vector3(0, transform.position.y -other.transform.position.y ,0);
        Instantiate(enffet_Nen, transform.position + dodai +dusai, transform.rotation);
        }
    }
}
