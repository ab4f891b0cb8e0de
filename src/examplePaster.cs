/*
 * Adds this transform to the paster while any camera sees it, removing it otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class examplePaster : MonoBehaviour
{
	public particlePaster paster;

	void OnBecameVisible()
    {
        paster.Add (transform);
	}
    void OnBecameInvisible()
	{
        paster.Remove (transform);
	}
}
