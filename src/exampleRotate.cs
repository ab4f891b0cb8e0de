/*
 * Every LateUpdate, rotates particle system number about rotationAxis by rotationSpeed per second,
 * scaled by frame time.
 */
using UnityEngine;

public class exampleRotate: MonoBehaviour {

    //ツリー等に付けて使用してください

    public int number = 0;
    public float rotationSpeed = 200.0f;
    public Vector3 rotationAxis = Vector3.up;

	void LateUpdate ()
	{

        //ParticleManager  パーティクルをaxis方向に回転
        ParticleManager.manager.Vector_Rotate(number, rotationSpeed * Time.deltaTime , rotationAxis );
    }
}
