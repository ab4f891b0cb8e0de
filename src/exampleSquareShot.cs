using UnityEngine;

public class exampleSquareShot : MonoBehaviour
{
	public int number;

	//初期速度・サイズ
	public float speed = 3;
	public float size = 0.2f;
	public float lifeTime = 2f;

	//描く行数
	public int rows = 10;

    // Use this for initialization
    void Start()
    {
		//0秒後から開始、0.5秒ごとにShot();
        InvokeRepeating("Shot",0 , 0.5f);
    }

    /// <summary>
    /// InvokeRepeating calls this by name, so renaming it silently stops the shots.
    /// </summary>
    void Shot ()
	{
		//パーティクルManagerに渡す　四角に射出
		ParticleManager.manager.Emit_SquareShot (number , transform, speed , size ,lifeTime , rows);

	}
}
