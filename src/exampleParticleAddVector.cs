/*
 * Holding the middle mouse button pushes every managed particle system along this object's forward
 * axis while draining the slider; releasing refills it.
 */
using UnityEngine;
using UnityEngine.UI;

public class exampleParticleAddVector: MonoBehaviour {
	public Slider slider;
    void Update ()
	{
		if (Input.GetMouseButton(2))
		{
			int len = ParticleManager.manager.particle.Length;
			Vector3 matrixV = transform.forward * slider.value * Time.deltaTime;
			for (int i = 0;i < len;i++)
			{
				ParticleManager.manager.Vector_AddVelocity(i , matrixV);
			}
			slider.value--;
		}
		else
			slider.value++;
	}
}
