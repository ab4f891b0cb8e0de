/*
 * Trails PlayerWipe at offset ememyPos, closing a deltaTime * speedFolow share of the gap each
 * frame (speedFolow 5 at 0.02 s closes 10%), and records the Z gap in khoanCachZ.
 */
using UnityEngine;

public class CapNhatSpeed : MonoBehaviour
{
    public GameObject target;
    
    public Vector3 tagerPos;
    public Vector3 ememyPos;
    public float speedFolow;
      public float khoanCachZ;
    void Start()
    {
        target = GameObject.Find("PlayerWipe");
    }
    void Update()
    {
        tagerPos = Vector3.Lerp(gameObject.transform.position,target.transform.position + ememyPos, Time.deltaTime * speedFolow);
        transform.position = new Vector3(tagerPos.x,tagerPos.y,tagerPos.z);
        khoanCachZ = transform.position.z - target.transform.position.z;
    }
}
