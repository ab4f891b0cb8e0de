/*
 * A component whose Start and Update methods are empty, so it adds no behavior.
 */
using UnityEngine; 

public class WeaponCtrlB06 : MonoBehaviour {
	 
    void Start () { 

    }
  
    void Update () { 

    }
}
