/*
 * Swaps which child of this object is active as the ememy's HP percent falls past thresholds. It
 * also hides the active child while CtrScore's HpPlay is zero or less and shows it again when
 * HpPlay turns positive. luuMaBC holds the index of the child currently shown, starting at 0.
 */
using UnityEngine;

public class auto_weaponB2in1 : MonoBehaviour {

    public bool Auto_notPt;
    public int PtrChage2 = 50;
    public int PtrChage3 = 10;
    private ememy hpLaypt;
    private int IndexPhanTram;
    private int luuMaBC;
    private int MaChild;
    private bool disble;
    private GameObject _child;
    void Start()
    {
        IndexPhanTram = PtrChage2;
        hpLaypt = GetComponent<ememy>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Auto_notPt == true)
        {
            return;
        }

        autoHpPT();
       
    }
   
    private void autoHpPT()
    {

        if (CtrScore.InsCtrScore.HpPlay > 0)
        {
            if (disble == false)
            {
                HpPhanTram();
            }
            else
            {
                disble = false;
                _child = gameObject.transform.GetChild(luuMaBC).gameObject;
                _child.SetActive(true);
            }

        }
        else
        {
            disble = true;
            _child = gameObject.transform.GetChild(luuMaBC).gameObject;
            _child.SetActive(false);
        }


    }
    public void HpPhanTram()
    {
        hpLaypt.TinhPTran();

        if (hpLaypt.Phantram_Hp <= IndexPhanTram & hpLaypt.Phantram_Hp > 0)
        {
            // Sets IndexPhanTram to PtrChage3. With the defaults, 50 becomes 10; PtrChage3 is then
            // zeroed, so the next crossing makes it 0, which the > 0 check never matches again.
            // Children 1 and 2 are therefore reached at 50% and 10%.
            IndexPhanTram -= IndexPhanTram - this.PtrChage3;
            PtrChage3 = 0;
            MaChild += 1;

            Ctrl_BoCuc(MaChild);
        }

        if (hpLaypt.Phantram_Hp > 90 & hpLaypt.Phantram_Hp < 100)
        {

            Ctrl_BoCuc(0);
        }

    }

    private void Ctrl_BoCuc(int soChil)
    {
        if (soChil == 0)
        {
            _child = gameObject.transform.GetChild(luuMaBC).gameObject;
            _child.SetActive(true);
            return;
        }
        // Index 0 re-shows the current child, and the same index is a no-op.
        if (soChil == luuMaBC)
        {
            return;
        }
        _child = gameObject.transform.GetChild(luuMaBC).gameObject;
        _child.SetActive(false);
        luuMaBC = soChil;
        _child = gameObject.transform.GetChild(luuMaBC).gameObject;
        _child.SetActive(true);

    }
}
