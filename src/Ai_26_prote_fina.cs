/*
 * Sets the protectEmemy flag on the parent's ememy while this object is enabled, and clears it
 * when disabled.
 */
using UnityEngine;

public class Ai_26_prote_fina : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    private void OnDisable()
    {
        transform.parent.GetComponent<ememy>().protectEmemy = false;
    }
    private void OnEnable()
    {
        transform.parent.GetComponent<ememy>().protectEmemy = true;
    }
}
