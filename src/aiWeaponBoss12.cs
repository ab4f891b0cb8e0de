/*
 * Cycles which child of this object is active, switching every waitChange seconds through children
 * 0 to totalWeapon and back to 0. The object needs at least totalWeapon + 1 children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class aiWeaponBoss12 : MonoBehaviour {
    private int obj_Acti = 0;
    public int waitChange = 30;
    public int totalWeapon = 1;


    void Start () {
        // Only child 0 is turned on here; the other children keep their scene state.
        transform.GetChild(obj_Acti).gameObject.SetActive(true);
        StartCoroutine(deplaychange());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    IEnumerator deplaychange()
    {
        yield return new WaitForSeconds(waitChange); 
        ObjSetActive();
    }

    void ObjSetActive()
    {
        if(obj_Acti != totalWeapon)
        {
            transform.GetChild(obj_Acti).gameObject.SetActive(false);
            obj_Acti++;            
            transform.GetChild(obj_Acti).gameObject.SetActive(true);


        }
        else
        {
            transform.GetChild(obj_Acti).gameObject.SetActive(false);
            obj_Acti = 0;
            transform.GetChild(obj_Acti).gameObject.SetActive(true);
        }

        // Each switch restarts the wait, so the cycle runs until the GameObject is deactivated or
        // destroyed.
        StartCoroutine(deplaychange());
    }
}
