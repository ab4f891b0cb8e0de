/*
 * On each enable, sets the rigidbody to a random velocity, each axis in [-10, 10].
 */
using UnityEngine;

public class exampleRandomForce : MonoBehaviour
{
	public Rigidbody rb;
	private void OnEnable()
	{
		float x = Random.Range (-1f, 1f);
		float y = Random.Range (-1f, 1f);
		float z = Random.Range (-1f, 1f);

		rb.velocity = new Vector3(x, y, z) * 10.0f;
	}
}
