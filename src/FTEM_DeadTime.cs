/*
 * Moves forward along local z at movieSpeed per second and is destroyed deadTime seconds after
 * Awake.
 */
using UnityEngine;

public class FTEM_DeadTime : MonoBehaviour
{
    public float deadTime;
    public float movieSpeed;

    void Update()
    {
        transform.Translate(0, 0, movieSpeed * Time.deltaTime);
    }
    void Awake()
    {
        Destroy(gameObject, deadTime);
    }
}
