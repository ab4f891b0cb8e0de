using UnityEngine;

/// <summary>
/// Drifts the enemy sideways around "CenterO" in X and Y while keeping its own Z.
/// </summary>
public class suppCuon : MonoBehaviour
{
    private GameObject target;
    public Vector3 ememyPos;
    private bool DoiVitri;
    public float FollowZ, vertical, rateDong, delayWait, timeDoiPos;
    private Vector3 tagerPos;
    private float delay = 0, nextEnemy = 0;
    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("CenterO");
    }
    void Update()
    {
        // delayWait counts up forever and delay steps by 1.4, so the edge check runs roughly every
        // 1.4 s.
        delayWait = delayWait + Time.deltaTime;

        if (delayWait >= delay)
        {
            // Nearing either edge of ±15 (the lerp never quite reaches it) flips the offset to the
            // opposite side, making the enemy swing across.
            if (transform.position.x >= 14)
            {
                ememyPos.x = -15f;
            }
            else if (transform.position.x <= -14)
            {
                ememyPos.x = 15f;
            }
            delay = delay + 1.4f;
        }
        tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * FollowZ);
        // Z is kept so the forward position is controlled elsewhere.
        transform.position = new Vector3(tagerPos.x, tagerPos.y, transform.position.z);

    }
}
