/*
 * Spawns a copy of supBos19 at posSupBos19 every enmyRate seconds. Because nextEnemy starts at 0,
 * the first spawn happens on the very first frame.
 */
using UnityEngine;

public class SuppBos19_sea : MonoBehaviour
{

    public GameObject supBos19;
    public Transform posSupBos19;

    private float nextEnemy = 0.0f;
    public float enmyRate;

    private int laplai;

    void Update()
    {

        if (Time.time > nextEnemy)
        {
            nextEnemy = Time.time + enmyRate;
            loopEnemy();
        }
    }

    void loopEnemy()
    {
        Instantiate(supBos19, posSupBos19.position, posSupBos19.rotation);
    }
}
