/*
 * Each frame moves this object part of the way toward the "PlayerWipe" object plus lechPos,
 * changing only the axes whose Active flags are set.
 */
using UnityEngine;

public class TamO : MonoBehaviour
{
    private GameObject target;
    private Vector3 tagerPos;

    public bool Active_X;
    public bool Active_Y;
    public bool Active_Z;

    public Vector3 lechPos;
    public float SpeedActive;

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
    }

    void Update()
    {
        // t = deltaTime*SpeedActive, so SpeedActive 5 at 60 fps gives t≈0.083, closing about 8% of
        // the gap per frame; Lerp clamps t above 1, which snaps straight to the target.
        tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + lechPos, Time.deltaTime * SpeedActive);

        if (Active_Z)
        {
            Acti_Z();
        }
        if (Active_Y)
        {
            Acti_Y();
        }
        if (Active_X)
        {
            Acti_X();
        }
    }

    private void Acti_X()
    {
        transform.position = new Vector3(tagerPos.x, transform.position.y, transform.position.z);
    }

    private void Acti_Y()
    {
        transform.position = new Vector3(transform.position.x, tagerPos.y, transform.position.z);
    }

    private void Acti_Z()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, tagerPos.z);
    }
}
