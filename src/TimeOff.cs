/*
 * Removes its object in one of two ways: after timeDead seconds when OffTheoTime is set before
 * Awake, or once it is KcClean or more behind PlayerWipe on z. For example, an object at 88 with
 * the player at 100 gives -12 and is destroyed.
 */
using UnityEngine;

public class TimeOff : MonoBehaviour
{
    public bool OffTheoTime;
    public float KcClean = -12f, timeDead=1f;
    private GameObject PlayerTaget;

	void Awake ()
    {
        
        if (OffTheoTime == true)
        {
            Destroy(this.gameObject,timeDead);
        }
        
    }

    private void Start()
    {
        if (OffTheoTime == false)
        {
            PlayerTaget = GameObject.Find("PlayerWipe");
        }
    }

    void Update ()
    {
        if (OffTheoTime == false)
        {
            if (PlayerTaget != null)
            {
                if (this.transform.position.z - PlayerTaget.transform.position.z <= KcClean)
                {
                    Destroy(this.gameObject);
                }
            }
        }
        
    }
}
