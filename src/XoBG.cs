/*
 * Spawns background pieces at BgTranf every enmyRate seconds, in a repeating cycle of six BGChin
 * followed by one BGNhanh.
 */
using UnityEngine;

public class XoBG : MonoBehaviour {
    public GameObject BGChin;
    public GameObject BGNhanh;
    public Transform BgTranf;
    private float nextEnemy = 0.0F;
    public float enmyRate = 0;
    private float nextEnemy2 = 15.0F;
    public float enmyRate2 = 0;
    private int laplai = 0;

    void Start () {

	}
	
	void Update () {
        if (Time.time > nextEnemy)
        {
            nextEnemy = Time.time + enmyRate;
            if (laplai <= 5)
            {
                Instantiate(BGChin, BgTranf.position, BgTranf.rotation);
                laplai++;
                if (laplai == 6)
                {
                    // Returning here holds BGNhanh for the next tick instead of spawning it in the
                    // same tick as the sixth BGChin.
                    return;
                }
            }
            if (laplai == 6)
            {
                Instantiate(BGNhanh, BgTranf.position, BgTranf.rotation);
                laplai = 0;            }         
        }
    }
}
