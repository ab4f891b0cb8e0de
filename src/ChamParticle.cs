/*
 * On its first particle collision only, spawns enffet_nuoc as a child at the hit object's X, this
 * object's Y, and the hit object's Z plus 20.
 */
using UnityEngine;

public class ChamParticle : MonoBehaviour {
    public GameObject enffet_nuoc;
    bool ischay;
     void OnParticleCollision(GameObject other)
    {
        if(ischay==false){
        ischay = true;
        
        Vector3 dodai = other.transform.position - gameObject.transform.position ;
        Vector3 dusai = new Vector3(0, other.transform.position.y  - transform.position.y ,-20);
        GameObject nuoc =  Instantiate(enffet_nuoc, dodai + transform.position - dusai, transform.rotation);
        nuoc.transform.parent = this.transform;
        }
    }
}
