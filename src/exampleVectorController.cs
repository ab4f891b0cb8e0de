using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

public class exampleVectorController : MonoBehaviour {
    public Transform Target;
    public Slider number;
    public Dropdown type;
    public Slider speed;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // The slider value is truncated to pick which particle system index is steered.
        int n = (int)number.value;
		switch(type.value)
		{
		// Option 0 leaves particles untouched.
		case 0 :
			break;
			//回転
		case 1:
			ParticleManager.manager.Vector_Rotate(n, speed.value * Time.deltaTime);
			break;
			//ターゲットに回転
		case 2:
			// Divided by 360, so 180 on the slider passes 0.5.
			ParticleManager.manager.Vector_RotateTowards(n, speed.value/360f, Target.position);
			break;

			//パーティクル速度の変更
		case 3:
			ParticleManager.manager.Vector_AddSpeed(n, speed.value * Time.deltaTime);
			break;

			//ターゲットに向かって力が加わる
		case 4:
			// Pushes along the target position, scaled by frame time and slider speed.
			ParticleManager.manager.Vector_AddVelocity(n, Target.position * Time.deltaTime*speed.value);
			break;



		}
	}


	/// <summary>
	/// Acts once per button press, unlike the per-frame options above.
	/// </summary>
	public void LookPositiion(){//ターゲットに向く
		ParticleManager.manager.Vector_LookPosition ((int)number.value , Target.position);
	}



	public void llla(){//ターゲットに飛ぶ

		ParticleManager.manager.Vector_SetVelocity ((int)number.value ,  Target.position);

	}
}
