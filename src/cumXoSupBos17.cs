/*
 * Spawns one Sup17 under posSup17 on the first Update. It is placed at posSup17 plus pos_Cong, or,
 * when ThataiBoss is set, at the first child of the object found at BoxBos/17B_UF440(Clone). The
 * static InsSup17 exposes the instance.
 */
using UnityEngine;

public class cumXoSupBos17 : MonoBehaviour
{
    public static cumXoSupBos17 InsSup17 { get; set; }
    public GameObject Sup17;
    public Transform posSup17;
    public Vector3 pos_Cong;
    private Transform pos_boss;
    public bool isSup17;
    public bool ThataiBoss;
    private GameObject tagetBoss;

    private void Awake()
    {
        InsSup17 = this;
    }
    void Start()
    {
        tagetBoss = GameObject.Find("BoxBos/17B_UF440(Clone)");
        pos_boss = tagetBoss.transform.GetChild(0);

    }

    // Update is called once per frame
    void Update()
    {
        if (isSup17 == false)
        {
            // Setting isSup17 back to false from elsewhere spawns another copy on the next frame.
            isSup17 = true;
            if (ThataiBoss == false)
            {
                GameObject Ls = Instantiate(Sup17, posSup17.transform.position + pos_Cong, posSup17.transform.rotation);
                Ls.transform.SetParent(posSup17);
            }
            else
            {
                GameObject Ls = Instantiate(Sup17, pos_boss.transform.position, pos_boss.transform.rotation);
                Ls.transform.SetParent(posSup17);
            }
        }

    }
}
