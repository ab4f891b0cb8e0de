/*
 * Launches a debris piece with forward Rigidbody speed movi_thang, a random spin and a 2-in-5
 * chance of gravity. Each frame it then shifts by xoayVetor per second and spins by a fixed amount
 * per frame.
 */
using UnityEngine;

public class movi_Halo : MonoBehaviour {

    public float movi_thang;
    public float rateRadomXoay;
    public Vector3 xoayVetor;

    void Start() {
        GetComponent<Rigidbody>().velocity = transform.forward * (movi_thang);
        GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * rateRadomXoay;
        int radom = Random.Range(0, 5);
        // Random.Range(0, 5) returns 0 to 4, and only 3 or 4 turn on gravity.
        if (radom >= 3) { GetComponent<Rigidbody>().useGravity = true; }
    }

    void Update()
    {
        transform.Translate(xoayVetor.x* Time.deltaTime, xoayVetor.y * Time.deltaTime, xoayVetor.z * Time.deltaTime);
        // The components are passed in z, x, y order and are not scaled by deltaTime.
        transform.Rotate(xoayVetor.z, xoayVetor.x, xoayVetor.y);    //Hiệu ứng xoay            
    }
}
