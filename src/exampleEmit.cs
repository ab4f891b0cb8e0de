using UnityEngine;
using UnityEngine.UI;

public class exampleEmit : MonoBehaviour
{
	///Number for reference in particlemanager the variable particle
	///Particle”をParticleManagerで参照するための番号.
	[Tooltip("Number for reference in particlemanager the variable particle\nParticle”をParticleManagerで参照するための番号.")]
	public int number;

	///The number of particles that Emit
	///Emitするパーティクルの数
	[Tooltip("The number of particles that EmitEmitするパーティクルの数")]
	public int count;

	///It will specify the time interval of repetition.
	///繰り返しの時間間隔を指定します.

	//繰り返しの時間間隔を指定
	[Tooltip("It will specify the time interval of repetition.\n繰り返しの時間間隔を指定します.")]
	public float repeatTimer;
	private float timerCount;
	/// <summary>
	/// timerCount starts at 0, so the first shot happens on the first frame. A repeatTimer of 0 or
	/// less fires every frame.
	/// </summary>
	void Update () {
		//弾を繰り返し発射
		timerCount -= Time.deltaTime;
		if(timerCount <= 0){
			Shot();
			timerCount = repeatTimer;

		}
	}

	private void Shot()
	{
		//number番号のパーティクルをcount数発射
		ParticleManager.manager.Emit(number,count);
		
	}

	public void SetRepeatTime(float c){
		repeatTimer= c;
	}

	/// <summary>
	/// Takes a float so a UI Slider can call it. The value is truncated, e.g. 2.9 gives 2.
	/// </summary>
	public void SetCount(float c){
		count = (int)c;
	}
}
