/*
 * Button handlers that forward each click to the Purchaser instance that Purchaser sets in its
 * Awake; the gold handlers start a purchase only while CtrScore's goldIn is at most 2100000.
 */
using UnityEngine;

public class MenuCtrl : MonoBehaviour {

    
    public void click_buy2k4Gold () {
        Purchaser.Instance.Buy2k4Gold();

    }

    public void click_buy12k5Gold()
    {
        Purchaser.Instance.Buy12k5Gold();
    }

    public void click_buy25kGold()
    {
        Purchaser.Instance.Buy25kGold();
    }
    public void click_buy130kGold()
    {
        Purchaser.Instance.Buy125kGold();
    }

    public void click_buyNoAds()
    {
        Purchaser.Instance.BuyNoAds();

    }
}
