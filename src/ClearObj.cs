/*
 * Destroys this object once it is 12 or more units behind PlayerWipe on Z.
 */
using UnityEngine;

public class ClearObj : MonoBehaviour
{
    GameObject PlayerTaget;
     void Start () {
         PlayerTaget = GameObject.Find("PlayerWipe"); 
    }
	void Update () {
    if (transform.position.z -  PlayerTaget.transform.position.z <= -12)
        {
            Destroy(gameObject);
        }
        
        
	}
}
