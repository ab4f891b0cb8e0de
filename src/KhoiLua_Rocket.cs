/*
 * Stops this particle emitter once the static flag instance is set to 1, then destroys the object
 * one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KhoiLua_Rocket : MonoBehaviour
{
    public static int instance = 0;

    private ParticleSystem dust;

    void Start()
    {
        dust = GetComponent<ParticleSystem>();

    }
    void Update()
    {
        // The flag is shared by all instances, so only the first one to see 1 handles it before
        // setting the flag to 2.
        if (instance == 1)
        {
            huySauTime();
            instance = 2;
        }
    }
    public void huySauTime()
    {
        dust.Stop();

        StartCoroutine(Particly_tenlua());
        Debug.Log("da stop");
    }
    IEnumerator Particly_tenlua()
    {
        yield return new WaitForSeconds(1f);

        Destroy(gameObject);
    }
}
