/*
 * Exercises the gold store and the paid purchases against the test doubles for UnityPurchasing and
 * GoogleAds. The cases open the store through ctrlMenu and MenuCtrl and buy packs through the menu
 * or Purchaser. They check goldIn, the store texts, pausing through Time.timeScale, and the values
 * saved by SaveLoadManager. UnityPurchasing.StorePays decides whether a paid purchase succeeds;
 * until it is set, the paid buttons must change nothing.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : MenuTest
{
    [Fact]
    public void GoldStoreListsItsPacksAndPausesOnlyAfterGameOver()
    {
        var s = Round();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        // Setting isBuyG on the second pack makes its lock image show, while the first pack stays
        // unlocked.
        menu.goldList[1].isBuyG = true;

        menu.BtnAddGold();
        Assert.True(menu.SwhichMenuGold.activeSelf);
        Assert.False(menu.SwhichMenuItem.activeSelf);
        // Before the game is over, opening the store does not pause time.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(4, menu.contentBtnGold.childCount);
        var pouch = menu.contentBtnGold.GetChild(0).GetComponent<ForBtnCtrMenu>();
        var bag = menu.contentBtnGold.GetChild(1).GetComponent<ForBtnCtrMenu>();
        Assert.Equal(new[] { "Pouch", "5000", "Bag", "25000" }, new[] { pouch.Loai_Gold.text, pouch.Sl_Gold.text, bag.Loai_Gold.text, bag.Sl_Gold.text });
        Assert.False(pouch.Lock_Imager.activeSelf);
        Assert.True(bag.Lock_Imager.activeSelf);

        // Clicking the first pack adds no gold and writes no save in this state.
        pouch.Btn_Prfab.onClick.Invoke();
        Assert.Equal(0, s.Score.goldIn);
        Assert.False(File.Exists(SaveFile));
        // A second BtnAddGold closes the store; one frame later its pack buttons are gone and the
        // item menu is back.
        menu.BtnAddGold();
        Host.Frame();
        Assert.Equal(0, menu.contentBtnGold.childCount);
        Assert.True(menu.SwhichMenuItem.activeSelf);

        s.Pilot.BtnPlay();
        Host.Frame();
        // Three points of damage end this game, recorded as startGame 3; only then does opening
        // the store pause time, and closing it resumes.
        s.Score.AddChamPlayer(-3);
        Assert.Equal(3, CtrScore.startGame);
        menu.BtnAddGold();
        Assert.Equal(0f, Time.timeScale);
        menu.BtnAddGold();
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DailyFreeGoldPaysOnceADay()
    {
        var s = Round();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        s.Score.LastTime = DateTime.Now.AddDays(-1).Day; // on the 1st, the last day of the month before

        // Two claims on the same day: only the first pays 5000, and slot 8 of the save records
        // today's day of the month.
        menu.BuyItemGold(5000);
        menu.BuyItemGold(5000);
        Assert.Equal(5000, s.Score.goldIn);
        Assert.Equal(new[] { 5000, DateTime.Now.Day }, new[] { SaveLoadManager.LoadPlayer()[0], SaveLoadManager.LoadPlayer()[8] });
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RealMoneyGoldIsAddedOnlyWhenPaid()
    {
        var s = Round();
        var buttons = UnityEngine.Object.FindObjectOfType<MenuCtrl>();
        var ads = GoogleAds.insgoogleAds;

        // Without StorePays, the paid buttons leave gold, noAds, the save file and the ad counter
        // untouched.
        buttons.click_buy12k5Gold();
        buttons.click_buyNoAds();
        Assert.Equal(0, s.Score.goldIn);
        Assert.Equal(0, s.Score.DataPhico.noAds);
        Assert.False(File.Exists(SaveFile));
        Assert.Equal(0, ads.countThem);

        // Once the store pays, the 12k5 button adds 25000, updates the store label and counts one
        // in countThem.
        UnityPurchasing.StorePays = true;
        buttons.click_buy12k5Gold();
        Assert.Equal(25000, s.Score.goldIn);
        Assert.Equal("GOLD: 25000", ScoreDisplay.InsDisplay.AzlInStore.text);
        Assert.Equal(1, ads.countThem);
        buttons.click_buyNoAds();
        // noAds is saved in slot 18, and afterwards limit_Ads shows no ads.
        Assert.Equal(new[] { 25000, 1 }, new[] { SaveLoadManager.LoadPlayer()[0], SaveLoadManager.LoadPlayer()[18] });
        s.Score.limit_Ads(2);
        Assert.Empty(ads.adsShown);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("Buy2k4Gold", 5000)]
    [InlineData("Buy12k5Gold", 25000)]
    [InlineData("Buy25kGold", 50000)]
    [InlineData("Buy60kGold", 125000)]
    [InlineData("Buy125kGold", 250000)]
    [InlineData("Buy300kGold", 500000)]
    public void EachPackAddsItsGoldUntilTheHoardPasses2100000(string buy, int gold)
    {
        var s = Round();
        UnityPurchasing.StorePays = true;
        // At exactly 2,100,000 the first purchase still adds its pack. The second finds the hoard
        // past 2,100,000 and is refused, so for example 2,105,000 stays 2,105,000.
        s.Score.goldIn = 2_100_000;

        Purchaser.Instance.SendMessage(buy);
        Assert.Equal(2_100_000 + gold, s.Score.goldIn);
        Purchaser.Instance.SendMessage(buy);
        Assert.Equal(2_100_000 + gold, s.Score.goldIn);
        // Slot 0 of the save holds the gold after the single accepted purchase.
        Assert.Equal(2_100_000 + gold, SaveLoadManager.LoadPlayer()[0]);
        Assert.Empty(Host.Errors);
    }
}
