/*
 * Exposes a prefabNo slot; its Start, Update and particle-collision handlers have empty bodies.
 */
using UnityEngine;

public class CollideVatThe : MonoBehaviour
{

	public GameObject prefabNo;
	void Start ()
	{
	}
	void Update ()
	{
	}
	void OnParticleCollision (GameObject other)
	{		

	}	
}
