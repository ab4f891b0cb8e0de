/*
 * Spawns numObjects copies of prefab evenly around a circle of the given radius in the XY plane,
 * centred on this object.
 */
using UnityEngine;
public class Elip2 : MonoBehaviour {
    public float radius;
    public GameObject prefab;
    public int numObjects = 12;
    void Start()
    {
        Vector3 center = transform.position;
        for (int i = 0; i < numObjects; i++)
        {
            
            // The step uses integer division. 12 objects give 30 degrees, 7 give 51 and leave a
            // wider last gap, and more than 360 give 0, so all copies land together. With 0
            // objects the loop never runs, so no division happens.
            int angleOfsset = (360 / numObjects) * i;
            Vector3 pos = PointOnCircle(center, radius, angleOfsset);

            Instantiate(prefab, pos, Quaternion.identity);

        }
    }

    Vector3 PointOnCircle(Vector3 center, float radius ,int a)
    {
        Debug.Log(a);
        float ang = a;
        Vector3 pos;
        // Angle 0 lies along +Y from the centre and 90 lies along +X.
        pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
        
        pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
        pos.z = center.z;
        return pos;
    }
}
