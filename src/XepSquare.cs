/*
 * Moves this object through the path transforms in order and loops back to the first after the
 * last. In the editor it draws each waypoint as a sphere of radius reachDist.
 */
using UnityEngine;

public class XepSquare : MonoBehaviour
{
    public Transform[] path;
    public int curePointPath;
    public float speed = 5f, reachDist = 1f;

    void Start()
    {
    }
    void Update()
    {
        if (path != null && path.Length > 0) {
            // The distance is measured before this frame's step, so a step that lands within
            // reachDist is only counted on the next frame.
            float distance = Vector3.Distance(path[curePointPath].position, transform.position);
            transform.position = Vector3.MoveTowards(transform.position, path[curePointPath].position, speed * Time.deltaTime);
            if(distance <= reachDist)
            {
                curePointPath++;
            }
            // Wraps the index so the route repeats. curePointPath must start as a valid index into
            // path.
            if(curePointPath >= path.Length)
            {
                curePointPath = 0;
            }
        }
    }
    private void OnDrawGizmos()
    {
        if(path != null && path.Length > 0)
        {
            for (int i =0; i<path.Length; i++)
            {
                if(path[i] != null) Gizmos.DrawSphere(path[i].position, reachDist);
            }
        }
    }
}
