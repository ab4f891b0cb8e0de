/*
 * While HP is above zero, eases this enemy toward PlayerWipe on x and y, keeping its z, with x
 * held to -12..12 and y to 6..25.
 */
using UnityEngine;

public class Ai_FollowXY : MonoBehaviour {
    private GameObject target;
    private Vector3 tagerPos;
    private Vector3 ememyPos;
    public float tocDoFollow;

    // Use this for initialization
    void Start () {
        target = GameObject.Find("PlayerWipe");
    }

    // Update is called once per frame
    void Update () {
        if (GetComponent<ememy>().HpEmemy > 0)
        {
            // Each frame closes deltaTime times tocDoFollow of the gap: 0.02 s at speed 2 closes 4
            // percent.
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position, Time.deltaTime * tocDoFollow);
            ememyPos = new Vector3(Mathf.Clamp(tagerPos.x, -12, 12),Mathf.Clamp(tagerPos.y, 6, 25) , transform.position.z);
            transform.position = new Vector3(ememyPos.x, ememyPos.y,transform.position.z);
        }
    }
}
