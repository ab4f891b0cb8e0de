/*
 * Spawns one Sup15 under posSup15 on the first Update, and exposes the last awakened instance as
 * InsSup15.
 */
using UnityEngine;

public class Xo_SupfBos15 : MonoBehaviour {
    public GameObject Sup15;
    public Transform posSup15;    
    public Vector3 pos_Cong;
    public bool isSup15 = false;
    public Transform pos_boss;
    public bool ThataiBoss = false;

    GameObject tagetBoss;

    public static Xo_SupfBos15 InsSup15 { get; set; }

    void Start () {

	}
    private void Awake()
    {
        InsSup15 = this;
    }
    void Update () {
        if (isSup15 == false)
        {
            // Set before spawning so later frames skip the block. Setting isSup15 back to false
            // from outside spawns another copy.
            isSup15 = true;
            // The boss branch spawns at pos_boss, set in the inspector.
            if(ThataiBoss == false)
            {
                // pos_Cong is an offset from posSup15. Both branches parent the copy to posSup15,
                // so it moves with that transform.
                GameObject SupBos0 = Instantiate(Sup15, posSup15.transform.position + pos_Cong, posSup15.transform.rotation);
                SupBos0.transform.SetParent(posSup15);
            }
            else
            {
                GameObject SupBos0 = Instantiate(Sup15, pos_boss.transform.position, pos_boss.transform.rotation);
                SupBos0.transform.SetParent(posSup15);
            }
        }
	}
}
