using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's ad wrapper. The ad network itself is not rebuilt: showing an ad is a stand-in that
/// only records the ad in adsShown. The game's own rule is kept for real: no full-screen ad once
/// no-ads is owned (DataPhico.noAds 1).
/// </summary>
public class GoogleAds : MonoBehaviour
{
    public static GoogleAds insgoogleAds { get; set; }
    /// <summary>
    /// Every ad that would have been shown, in order.
    /// </summary>
    public List<string> adsShown = new List<string>();
    /// <summary>
    /// Gold purchases Purchaser told of, and the times the ads were let go before a map load.
    /// </summary>
    public int countThem;
    public int countDestroy;

    void Awake()
    {
        insgoogleAds = this;
    }

    /// <summary>
    /// "ShowFull" from CtrScore.limit_Ads: a full-screen ad, unless no-ads is owned.
    /// </summary>
    public void BtnAds_full(string typeAds)
    {
        if (CtrScore.InsCtrScore.DataPhico.noAds == 1)
        {
            return;
        }
        adsShown.Add(typeAds);
    }

    public void ThemOne()
    {
        countThem++;
    }

    public void onDestroy()
    {
        countDestroy++;
    }
}
