/*
 * Fires a multi-way particle pattern from this object's transform every half second, starting at
 * once, passing every public setting to ParticleManager.Emit_MultiWay.
 */
using UnityEngine;
using UnityEngine.UI;

public class exampleMultiWay : MonoBehaviour
{
	public int number;
	public float sizeRate;
	public float speed =3;
	public float speedRate =0.5f;
	public float size =0.2f;
	public float figureSize =  45;
	public float lifeTime =2;
	public int rows=10;
	public int cols =1;

	void Start(){

		InvokeRepeating("Shot",0f,0.5f);
	}

	private void Shot()
	{
		ParticleManager.manager.Emit_MultiWay(number,transform,speed,speedRate,size,sizeRate,figureSize,lifeTime,rows,cols);
	}
}
