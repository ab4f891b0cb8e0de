/*
 * Waits five seconds of accumulated frame time, then spawns a copy of supBos18 at posSup18's
 * position and rotation every enmyRate seconds.
 */
using UnityEngine;

public class SupBos18 : MonoBehaviour
{
    public GameObject supBos18;
    public Transform posSup18;

    private float nextEnemy = 0.0f;
    public float enmyRate;
    private float delaystart;

    private int laplai;

    void Start()
    {

    }

    void Update()
    {

        if (delaystart < 5)
        {
            delaystart += Time.deltaTime;
        }
        else if (Time.time > nextEnemy)
        {
            // nextEnemy starts at 0, so the first spawn comes on the first frame after the delay;
            // later spawns follow enmyRate.
            nextEnemy = Time.time + enmyRate;
            loopEnemy();
        }
    }

    void loopEnemy()
    {
        Instantiate(supBos18, posSup18.position, posSup18.rotation);
    }
}
