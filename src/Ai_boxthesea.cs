/*
 * Each frame eases the object toward "PlayerWipe" plus ememyPos by a Lerp factor of deltaTime ×
 * tocDoFollowZ, with no pause check.
 */
using UnityEngine;

public class Ai_boxthesea : MonoBehaviour
{
    GameObject target;
    Vector3 tagerPos;
    public Vector3 ememyPos;
    public float tocDoFollowZ;

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
    }

    void Update()
    {
        tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
        transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
    }
}
