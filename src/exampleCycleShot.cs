using UnityEngine;
using UnityEngine.UI;

public class exampleCycleShot : MonoBehaviour
{
	///Number for reference in particlemanager the variable particle
	///Particle”をParticleManagerで参照するための番号.
	[Tooltip("Number for reference in particlemanager the variable particle\nParticle”をParticleManagerで参照するための番号.")]
	public int number;

	///The size of the rate of increase in the particle
	///パーティクルの大きさの上昇率
	[Tooltip("The size of the rate of increase in the particle\nパーティクルの大きさの上昇率")]
	public float sizeRate;

	///Movement speed of The first line Particle
	///１行目のパーティクルの移動スピード
	[Tooltip("Movement speed of The first line Particle\n１行目のパーティクルの移動スピード")]
	public float speed =3;

	///The rate of increase in movement speed of the particles
	///パーティクルの移動スピードの上昇率
	[Tooltip("The rate of increase in movement speed of the particles\nパーティクルの移動スピードの上昇率")]
	public float speedRate =0.5f;

	///The size of the particle
	///パーティクルの大きさ
	[Tooltip("The size of the particle\nパーティクルの大きさ")]
	public float size =0.2f;

	///The life of the particle
	///パーティクルの寿命
	[Tooltip("The life of the particle\nパーティクルの寿命")]
	public float lifeTime =2;

	///The number of rows in the graphic bullet draw
	///弾の描く図形の行の数
	[Tooltip("The number of rows in the graphic bullet draw\n弾の描く図形の行の数")]
	public int rows=10;

	///The number of columns of a graphic bullet draw
	///弾の描く図形の列の数
	[Tooltip("The number of columns of a graphic bullet draw\n弾の描く図形の列の数")]
	public int cols =1;

	/// <summary>
	/// Shot is invoked by name, so renaming it stops firing without a compile error. The first shot
	/// is at time 0, then every 0.5 seconds.
	/// </summary>
	void Start(){

		//Repeat shooting bullets with .5 seconds
		//弾の発射を0.5秒おきに繰り返す
		InvokeRepeating("Shot",0f,0.5f);
	}

	/// <summary>
	/// number must be a valid particle index in ParticleManager. rows and cols set the shape of
	/// each volley.
	/// </summary>
	private void Shot()
	{
		//Shot a bullet
		//弾を発射する
		ParticleManager.manager.Emit_CycleShot(number,transform,speed,speedRate,size,sizeRate,lifeTime,rows,cols);
	}
}
