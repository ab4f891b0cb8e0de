/*
 * Once timeStart seconds have passed, spawns XuatEmemy at top and Bottop, plus PosLeft and
 * PosRight when Add_LeftRight is set. The interval is enmyRate divided by cubeMove's LvUpSpeed.
 * AutoLvSpeed halves enmyRate while cubeMove's itemSpeed is 2.
 */
using UnityEngine;

public class XoDichF55 : MonoBehaviour {
    public GameObject XuatEmemy;
    public Transform top;
    public Transform Bottop;
    public float enmyRate;
    public bool Add_LeftRight;
    public Transform PosRight;
    public Transform PosLeft;
    private float timwait = 0;
    public float timeStart = 3f;
    public float AutoRateEmy = 0;
    private float delay = 3f;
    private bool luuYes = false;
    public float LuuTru = 0;

    void Start () {

	}
	
	void Update () {
        AutoLvSpeed();
        if (timwait < timeStart)
        {
            timwait += Time.deltaTime;
        }
        else if (Time.time > delay)
        {
            // For example, enmyRate 2 and LvUpSpeed 4 give 0.5 s. A LvUpSpeed of 0 makes the
            // factor infinite, so with a positive enmyRate delay becomes infinity and no later
            // spawn happens.
            float lamChamDownRate = 1f / AutoRateEmy ;
            delay = Time.time + (enmyRate * lamChamDownRate);

            // The schedule advances even while the player has no HP, so that tick is skipped
            // rather than postponed.
            if (CtrScore.InsCtrScore.HpPlay > 0)
            {
                InstanEnemy();
            }
        }
    }
    void InstanEnemy()
    {
        
        Instantiate(XuatEmemy, top.position, top.rotation);
        Instantiate(XuatEmemy, Bottop.position, Bottop.rotation);
        if (Add_LeftRight)
        {
            Instantiate(XuatEmemy, PosLeft.position, PosLeft.rotation);
            Instantiate(XuatEmemy, PosRight.position, PosRight.rotation);
        }
    }
    void AutoLvSpeed()
    {
        AutoRateEmy = cubeMove.InscubeMove.LvUpSpeed;
        if (cubeMove.InscubeMove.itemSpeed == 2f)
        {
            // luuYes makes the halving happen once per boost. LuuTru keeps the original value, so
            // ending the boost restores it instead of the halved one.
            if (luuYes == false)
            {
                luuYes = true;
                LuuTru = enmyRate;
                enmyRate = enmyRate * 0.5f;
            }
        }
        else
        {
            if (luuYes == true)
            {
                enmyRate = LuuTru;
                luuYes = false;
            }
        }
    }
}
