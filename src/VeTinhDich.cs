/*
 * Tracks the hit points of a destructible object. Each trigger costs 1, and the Boundary,
 * Protection, phico2ong3, Rocket and laser tags empty it, some also calling PChamDich. At 0 or
 * below it plays manaTruLaser's effect, destroys itself or its parent and awards 5 gold once.
 */
using UnityEngine;

public class VeTinhDich : MonoBehaviour {
	public int hpVeTinh;
    public bool BoxMeshChild;
    bool oneAddG;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Boundary")
		{
			hpVeTinh = 0;
		}
		hpVeTinh -=1;
		if (other.tag == "Protection")
		{
			hpVeTinh = 0;
            PChamDich.InsPChamDich.IsProtect(2);
		}else if(other.tag == "phico2ong3")
        {
            PChamDich.InsPChamDich.xulCham2();
            hpVeTinh = 0;
        }
        if (other.tag == "Rocket"||other.tag == "LaserRedPlasma"||other.tag == "LaserGreen")
        {
            hpVeTinh = 0;
        }
        if (hpVeTinh <= 0)
        {
            HuyThisObj();
        }
    }
    void HuyThisObj()
    {
        if (BoxMeshChild == true)
        {
            this.transform.parent.GetComponent<manaTruLaser>().hieuUngHuy();
            Destroy(this.transform.parent.gameObject);
            BunGoid();
        }
        else if (BoxMeshChild == false)
        {
            this.GetComponent<manaTruLaser>().hieuUngHuy();
            BunGoid();
            Destroy(this.transform.gameObject);
        }
    }
    public void BunGoid()
    {
        // Destroy waits until the end of the frame, so further triggers can reach this; the flag
        // keeps the gold to a single award.
        if (oneAddG == false)
        {
            oneAddG = true;
            CtrScore.InsCtrScore.AddGold(5, 0);
        }
    }

}
