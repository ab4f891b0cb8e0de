using UnityEngine;
using UnityEngine.UI;

public class exampleMuzzleRotation : MonoBehaviour
{
	///Rotate muzzle by value
	///valueにより, muzzleを回転
	[Tooltip("Rotate muzzle by value\nvalueにより, muzzleを回転")]
	public Slider rotate;

	///muzzle is oriented to the target
	///muzzuleがターゲットに向きます(自機狙い)
	[Tooltip("muzzle is oriented to the target\nmuzzuleがターゲットに向きます(自機狙い)")]
	public Toggle lookat;


	///Particles to emit Transform
	///パーティクルを発射するTransform
	[Tooltip("Particles to emit Transform\nパーティクルを発射するTransform")]
	public Transform muzzule;
	public Transform target;

	void Update () {
		// The slider value is degrees per second around the Y axis.
		muzzule.Rotate (new Vector3 (0, rotate.value * Time.deltaTime, 0));
		// When the toggle is on, LookAt overrides the spin every frame.
		if (lookat.isOn == true) {
			muzzule.LookAt (target);		
		}
	}
}
