/*
 * From the first frame, every half second emits a triangle-spread burst from this transform
 * through ParticleManager, using the public speed, size, shape and row settings.
 */
using UnityEngine;

public class exampleTriangleSpread : MonoBehaviour
{
	public int number;

	public float sizeRate;
	//初期速度・サイズ
	public float speed = 3;
	public float speedRate = 0.5f;
	public float size = 0.2f;
	public float figureSize = 1.0f;
	public float lifeTime = 2f;

	//描く行数
	public int rows = 10;
	public int cols = 1;
	// Use this for initialization
	void Start()
	{
		//0秒後から開始、0.5秒ごとにShot();
		InvokeRepeating("Shot",0 , 0.5f);
	}

	void Shot ()
	{
		//パーティクルManagerに渡す　三角に拡散
		ParticleManager.manager.Emit_TriangleSpread (number , transform, speed , speedRate , size ,  figureSize, lifeTime , rows , cols);

	}
}
