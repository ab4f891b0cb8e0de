using UnityEngine;

/// <summary>
/// Keeps the enemy tier, 2 to 5, that CtrScore.upDich works out from the saved gold each playing
/// frame. Below 1000 gold nothing is set and the tier stays as it was.
/// </summary>
public class Lv_DichCtrl : MonoBehaviour
{
    public static Lv_DichCtrl Updich { get; set; }
    public int capDich;

    void Awake()
    {
        Updich = this;
    }

    public void LvDich(int soCap)
    {
        capDich = soCap;
    }
}
