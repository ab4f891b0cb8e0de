/*
 * Covers spending gold: boosts bought in a round, boosts won by shooting pick-up boxes, weapon
 * purchases that switch the shop buttons, refusal when gold is short, and the caps on rising boost
 * prices. The cases set goldIn and prices on CtrScore directly and call the buy handlers. They
 * read results from CtrScore, the flight and pilot objects, ListBtnCtrl, and the save through
 * SaveLoadManager.LoadPlayer.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : MenuTest
{
    static GameScene Play()
    {
        var s = Round();
        s.Pilot.BtnPlay();
        Host.Frame();
        return s;
    }

    [Fact]
    public void BoostsBoughtInARoundTakeGoldSaveAndRaiseTheirPrice()
    {
        var s = Play();
        var c = s.Score;
        c.goldIn = 1000;
        // Each boost costs 100 here, and its price rises by 50 per purchase.
        c.GolBaoVe = c.GolSpeed2x = c.GoldHp = 100;
        c.rice.protect = c.rice.speed2x = c.rice.addHp = 50;

        // The shield takes gold from 1000 to 900, and its new price shows as 150 G.
        c.BuyProtect();
        Assert.True(s.Pilot.objProtect.activeSelf);
        Assert.Equal(900, c.goldIn);
        Assert.Equal("150 G", ScoreDisplay.InsDisplay.riceProtect.text);
        c.BuySpeed2x("on");
        Assert.Equal(2, s.Flight.itemSpeed);
        // Turning speed off costs nothing. After shield, speed and HP, gold is 1000 − 3 × 100 =
        // 700 and each price has become 150.
        c.BuySpeed2x("off");
        Assert.Equal(1, s.Flight.itemSpeed);
        c.HpPlay = 1;
        c.Btn_AddHp();
        Assert.Equal(2, c.HpPlay);
        Assert.Equal(new[] { 700, 150, 150, 150 }, new[] { c.goldIn, c.GolBaoVe, c.GolSpeed2x, c.GoldHp });
        // Slot 0 of the saved player data holds gold, so the purchases were written to the save as
        // well.
        Assert.Equal(700, SaveLoadManager.LoadPlayer()[0]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PickUpBoxesShotGiveTheBoosts()
    {
        var s = Play();
        // Three boxes are spaced 20 apart on x (30, 50, 70), each with an enemy shot placed on it,
        // so each shot touches only its own box.
        int x = 30;
        foreach (var box in new[] { "Box_protect", "Box_speed2x", "Box_hp" })
        {
            var b = Host.Prefab(box, typeof(BoxCollider));
            UnityEngine.Object.Instantiate(b, new Vector3(x, 10, 100), Quaternion.identity);
            var shot = GameScene.Make("Shot", null, typeof(SphereCollider), typeof(Rigidbody), typeof(MoveLaser_ememy));
            shot.GetComponent<SphereCollider>().isTrigger = true;
            shot.GetComponent<Rigidbody>().useGravity = false;
            shot.GetComponent<MoveLaser_ememy>().timeDead = 2;
            GameScene.Wire(shot.GetComponent<MoveLaser_ememy>());
            shot.transform.position = new Vector3(x, 10, 100);
            shot.SetActive(true);
            x += 20;
        }
        Host.Step(0.1f);
        Assert.True(s.Pilot.objProtect.activeSelf);
        Assert.Equal(2, s.Flight.itemSpeed);
        // HpPlay reaches 4 from the HP box, and the box itself is destroyed by the hit.
        Assert.Equal(4, s.Score.HpPlay);
        Assert.Null(GameObject.Find("Box_hp(Clone)"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WeaponShopSellsSelectsAndKeepsTheButtonsInStep()
    {
        CtrScore.receiveIndex = 6; // a plane that has every rocket upgrade
        var s = Round();
        var shop = CtrWepon.InsCtrWeapon;
        var list = ListBtnCtrl.InsListCtrl;
        Func<int, int, bool> shown = (panel, option) => list.btnFuction[panel].transform.GetChild(option).gameObject.activeSelf;
        s.Score.goldIn = 1000;

        // Prices in this case: red laser 60, line laser 80, rocket 100, third rocket upgrade 300.
        // The first buy leaves 1000 − 60 = 940 in the save.
        shop.sup_LaserRed();
        Assert.Equal(2, s.Score.SwichWepon);
        Assert.False(shown(1, 2));
        Assert.True(shown(1, 0));
        Assert.True(Fx.parBuy.isPlaying);
        Assert.Equal(940, SaveLoadManager.LoadPlayer()[0]);

        shop.click_LaserLineGreen();
        Assert.Equal(3, s.Score.SwichWepon);
        Assert.False(list.btnFuction[1].activeSelf);
        Assert.True(list.btnFuction[3].activeSelf);
        Assert.True(list.btnFuction[0].GetComponent<Button>().interactable);
        Assert.False(list.btnFuction[2].GetComponent<Button>().interactable);

        // After buying the rocket and its upgrade, supRoket_ is 2; option 1 of panel 5 is shown
        // and option 2 is hidden.
        shop.click_Rock();
        shop.sup_Rock2();
        Assert.Equal(4, s.Score.SwichWepon);
        Assert.Equal(2, shop.supRoket_);
        Assert.True(shown(5, 1));
        Assert.False(shown(5, 2));
        // LaserRGW costs nothing here: gold ends at 1000 − (60 + 80 + 100 + 300) = 460.
        shop.click_LaserRGW();
        Assert.Equal(0, s.Score.SwichWepon);
        Assert.Equal(0, list.SelectionFar);
        Assert.Equal(460, s.Score.goldIn);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("BuyProtect", null, 100)]
    [InlineData("BuySpeed2x", "on", 100)]
    [InlineData("Btn_AddHp", null, 100)]
    [InlineData("XatNhanBuy", null, 100)]
    [InlineData("sup_LaserRed", null, 60)]
    [InlineData("sup_LaserGreen", null, 40)]
    [InlineData("click_LaserLineGreen", null, 80)]
    [InlineData("click_Rock", null, 100)]
    [InlineData("sup_Rock0", null, 80)]
    [InlineData("sup_Rock1", null, 100)]
    [InlineData("sup_Rock2", null, 300)]
    public void APurchaseShortOfGoldChangesNothingButTheFeedback(string buy, string arg, int price)
    {
        var s = Round();
        var c = s.Score;
        // The boosts and the second plane cost 100, which matches the price column for those rows.
        c.GolBaoVe = c.GolSpeed2x = c.GoldHp = c.DataPhico.pricePhico2 = 100;
        c.HpPlay = 1;
        s.Pilot.SelectPhico(1);
        // Gold is one short of the price, so every handler must refuse.
        c.goldIn = price - 1;
        // Snapshot of every value a purchase could touch, including whether a save file was
        // written, compared as one string before and after.
        Func<string> state = () => string.Join(" ", c.goldIn, c.SwichWepon, CtrWepon.InsCtrWeapon.supRoket_, c.GolBaoVe, c.GolSpeed2x,
            c.GoldHp, c.HpPlay, s.Flight.itemSpeed, s.Pilot.objProtect.activeSelf, c.DataPhico.Phico_2,
            ListBtnCtrl.InsListCtrl.SelectionFar, ListBtnCtrl.InsListCtrl.SelectionChil, File.Exists(SaveFile));
        string before = state();

        // The handler lives on either the manager or the weapon shop object; DontRequireReceiver
        // lets the message reach whichever has it without the other logging an error.
        foreach (var handler in new[] { s.Manager, CtrWepon.InsCtrWeapon.gameObject })
            handler.SendMessage(buy, arg, SendMessageOptions.DontRequireReceiver);
        Assert.Equal(before, state());
        // The feedback comes after the call: within 0.3 seconds the not-enough-gold particles play
        // and the hint flashes.
        Host.Step(0.3f);
        Assert.True(Fx.parNotGold.isPlaying);
        Assert.True(HintFlashed(s));
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(0, 12)]
    [InlineData(1, 24)]
    [InlineData(2, 15)]
    public void BoostPricesStopGrowingAtTheirCaps(int item, int cap)
    {
        var s = Play();
        var c = s.Score;
        c.goldIn = 10_000_000;
        // Prices start at 10 with a first step of 1. The expected price after the cap is 10 + 1 +
        // 2 + … + cap; for example, the shield's cap of 12 gives 10 + 12 × 13 / 2 = 88.
        c.GolBaoVe = c.GolSpeed2x = c.GoldHp = 10;
        c.rice.protect = c.rice.speed2x = c.rice.addHp = 1;
        var buy = new Action[] { c.BuyProtect, () => c.BuySpeed2x("on"), c.Btn_AddHp }[item];
        var price = new Func<int>[] { () => c.GolBaoVe, () => c.GolSpeed2x, () => c.GoldHp }[item];

        // Two buys past the cap show that later purchases leave the price unchanged. HpPlay is
        // reset to 1 before each buy, so Btn_AddHp always starts from the same HP.
        for (int n = 0; n < cap + 2; n++)
        {
            c.HpPlay = 1;
            buy();
        }
        Assert.Equal(10 + cap * (cap + 1) / 2, price());
        Assert.Empty(Host.Errors);
    }
}
