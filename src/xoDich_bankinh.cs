/*
 * Each time the object is enabled, it starts a loop that spawns vatCang_Prefa every waitNext
 * seconds, with the coroutine calling xodichRadom again after each wait. Spawning is skipped while
 * HpPlay is 0 or less, but the loop keeps running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class xoDich_bankinh : MonoBehaviour
{
    public GameObject vatCang_Prefa;
    public float waitNext = 1;
    private Vector3 bankinh;
    public bool UnBankinh;
    // Start is called before the first frame update
    void Start()
    {

    }
    void OnEnable()
    {
        xodichRadom();
    }
    // Update is called once per frame
    void Update()
    {

    }
    void xodichRadom()
    {
        StartCoroutine(deplaychange());
        if (CtrScore.InsCtrScore.HpPlay > 0)
        {
            // The offset is random in x from -8 to 8 and in y from -5 to 5, and it is used only
            // when UnBankinh is false.
            bankinh = new Vector3(Random.Range(-8f, 8f), Random.Range(-5f, 5), 0);
            if (UnBankinh == false)
            {
                Instantiate(vatCang_Prefa, transform.position + bankinh, transform.rotation);
            }
            else
            Instantiate(vatCang_Prefa, transform.position, transform.rotation);
        }
    }
    IEnumerator deplaychange()
    {
        yield return new WaitForSeconds(waitNext);
        xodichRadom();
    }
}
