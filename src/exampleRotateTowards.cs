/*
 * Each LateUpdate, steers particle system number toward the target's position, passing
 * rotationSpeed unscaled by frame time.
 */
using UnityEngine;

public class exampleRotateTowards : MonoBehaviour
{
    //ツリーに付けて使用してください
    public int number = 0;
    public Transform target;
    public float rotationSpeed = 0.01f;


	void LateUpdate ()
	{

        //ParticleManager  パーティクルをターゲット方向に回転
        ParticleManager.manager.Vector_RotateTowards(number , rotationSpeed, target .position);
    }
}
