/*
 * On touching NenDat or nuoc, spawns paraChamBg straight above or below itself, at the other
 * object's height.
 */
using UnityEngine;

public class CamTru_Paracl : MonoBehaviour
{
    public GameObject paraChamBg;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other) {
        if(other.tag == "NenDat" || other.tag == "nuoc"){
           // For example, with this object at y 5 and the ground at y 0, the offset is (0,-5,0).
           Vector3 dodai = new Vector3(0,- transform.position.y +other.transform.position.y ,0);
           Instantiate(paraChamBg, transform.position +dodai, transform.rotation);
        }

     }
}
