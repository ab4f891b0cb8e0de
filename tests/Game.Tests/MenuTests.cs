using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The round's scene with the menu's parts that GameScene leaves blank, wired as the scene holds them: the
/// blinking "not enough gold" hint, the weapon buttons (ListBtnCtrl: button n, its panel of options n + 1),
/// the sound sliders and toggle calling AudioManager, and the billing object with MenuCtrl's buttons.
/// </summary>
public abstract class MenuTest : GameTest
{
    protected string SaveFile => Path.Combine(SaveFolder, "saveInfo.txt");

    protected static GameScene Scene()
    {
        var s = GameScene.Build();
        var list = new GameObject("CanvasBtnLeft").AddComponent<ListBtnCtrl>();
        for (int i = 0; i < 6; i++)
        {
            var g = new GameObject((i % 2 == 0 ? "Btn" : "Panel") + i);
            g.transform.SetParent(list.transform, false);
            if (i % 2 == 0) g.AddComponent<Button>();
            else for (int k = 0; k < 3; k++) new GameObject("Option" + k).transform.SetParent(g.transform, false);
        }
        CtrWepon.InsCtrWeapon.layBtb = list;
        var sound = s.Sound.GetComponent<AudioManager>();
        sound.sli_volMusi.onValueChanged.AddListener(sound.setMusic);
        sound.sli_volEf.onValueChanged.AddListener(sound.setEfx);
        sound.myToggle.onValueChanged.AddListener(sound.SetMute);
        new GameObject("Purchaser", typeof(Purchaser), typeof(MenuCtrl));
        var fx = s.ParInfoGold.GetComponent<ParticleSceen>();
        fx.parBuy.Stop();
        fx.parNotGold.Stop();
        return s;
    }

    protected static GameScene Menu()
    {
        var s = Scene();
        Host.Frame();
        return s;
    }

    /// <summary>A prefab holding T, each of T's UI references a child of its own, so every clone has its own.</summary>
    protected static T Prefab<T>(string name) where T : Component
    {
        var c = Host.Prefab(name, typeof(T)).GetComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            bool obj = f.FieldType == typeof(GameObject);
            if (!obj && !typeof(Component).IsAssignableFrom(f.FieldType)) continue;
            var part = Host.Prefab(f.Name, obj ? Type.EmptyTypes : new[] { f.FieldType });
            part.transform.SetParent(c.transform, false);
            f.SetValue(c, obj ? part : part.GetComponent(f.FieldType));
        }
        return c;
    }

    protected static ParticleSceen Fx => GameObject.Find("ParInfoGold").GetComponent<ParticleSceen>();
    protected static bool HintFlashed(GameScene s) => s.Score.chopImgGold.GetComponent<Image>().color.a < 1;
}

public class MenuTests : MenuTest
{
    [Fact]
    public void HangarShowsBuysAndResetsPlanes()
    {
        var s = Menu();
        s.Score.DataPhico.pricePhico4 = 500;
        s.Score.goldIn = 800;
        s.Pilot.SelectPhico(3);
        Host.Frame();
        Assert.Equal(3, CtrScore.receiveIndex);
        Assert.True(s.Planes[3].activeSelf);
        Assert.False(s.Planes[0].activeSelf);
        Assert.True(s.Score.Unlock_1.activeSelf);
        Assert.False(s.Score.Un_BtnPlay.activeSelf);

        s.Score.Click_Unlock(true);
        Assert.Equal("500Gold", ScoreDisplay.InsDisplay.price_phico.text);
        s.Score.XatNhanBuy();
        Host.Frame();
        Assert.Equal(1, s.Score.DataPhico.Phico_4);
        Assert.Equal(300, s.Score.goldIn);
        Assert.Equal(new[] { 300, 1 }, new[] { SaveLoadManager.LoadPlayer()[0], SaveLoadManager.LoadPlayer()[13] });
        Assert.True(s.Score.Un_BtnPlay.activeSelf);
        Assert.False(s.Score.Unlock_1.activeSelf);

        s.Score.reset_Phico_Buy();
        Host.Frame();
        Assert.Equal(1, s.Score.DataPhico.Phico_1);
        Assert.Equal(0, s.Score.DataPhico.Phico_4);
        Assert.All(SaveLoadManager.LoadPlayer(), v => Assert.Equal(0, v));
        Assert.Equal(new[] { 0f, 1, 1 }, SaveLoadManager.LoadAudio());
        Assert.True(s.Score.Unlock_1.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void MenuPagesSwitchAndExitQuits()
    {
        var s = Menu();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        var main = menu.currenMenu;
        Assert.True(main.isOpen);
        var store = GameScene.Make("StoreMenu", null, typeof(Animator), typeof(CanvasGroup), typeof(RectTransform), typeof(Menudong));
        store.SetActive(true);

        menu.ShowMenu(store.GetComponent<Menudong>());
        Assert.False(main.isOpen);
        Assert.True(store.GetComponent<Menudong>().isOpen);
        Assert.False(menu.iconBtn.isOpen2);
        s.Pilot.BtnPlay();
        Host.Frame();
        Assert.True(menu.iconBtn.isOpen2);
        menu.ExitGame();
        Assert.True(Application.isQuitting);
        Assert.Empty(Host.Errors);
    }

    /// <summary>Six map buttons; the inspector points each one's click at Click_SelectMap(its number).</summary>
    static void MapList(ctrlMenu menu)
    {
        var button = Prefab<MapSelect_btn>("BtnMap");
        button.Done.gameObject.SetActive(false);
        button.Open.gameObject.SetActive(false);
        menu.BtnSelectMap = button.gameObject;
        for (int n = 1; n <= 6; n++)
        {
            int map = n;
            var click = new Button.ButtonClickedEvent();
            click.AddListener(() => menu.Click_SelectMap(map));
            menu.list_Map.Add(new Infor_Map { nameSoMap = "Map " + n, info_Un = "Beat more bosses", Click_Map = click });
        }
    }

    static MapSelect_btn MapButton(ctrlMenu menu, int n) => menu.contenListMap.GetChild(n - 1).GetComponent<MapSelect_btn>();

    [Fact]
    public void AnOpenMapLoadsAndPlaysAgain()
    {
        GameScene next = null;
        Host.RegisterScene("ZombieReturn", () => next = Scene());
        var s = Menu();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        MapList(menu);
        var ads = GoogleAds.insgoogleAds;

        menu.Click_SelectMap(0);
        Assert.True(menu.PanelMapSelect.activeSelf);
        Assert.Equal(6, menu.contenListMap.childCount);
        Assert.Equal("Map 2", MapButton(menu, 2).temSoMap.text);
        Assert.True(MapButton(menu, 2).Done.gameObject.activeSelf);
        Assert.Equal("Beat more bosses", MapButton(menu, 4).info_Unclock.text);
        Assert.False(MapButton(menu, 4).Open.gameObject.activeSelf);

        MapButton(menu, 2).Btn_MapSelect.onClick.Invoke();
        Assert.Equal(1, ads.countDestroy);
        Assert.Equal("ZombieReturn", SceneManager.GetActiveScene().name);
        Host.Frame();
        Assert.Equal(6, next.Tiles.lastRefabsIdenx);

        var first = next;
        next.Tiles.playAgain();
        Host.Frame();
        Assert.NotSame(first, next);
        Assert.Equal(6, next.Tiles.lastRefabsIdenx);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(4, 4, 13)]
    [InlineData(5, 17, 18)]
    [InlineData(6, 19, 21)]
    public void ALockedMapStaysLockedUntilItsBossIsBeaten(int button, int bosses, int tile)
    {
        GameScene next = null;
        Host.RegisterScene("ZombieReturn", () => next = Scene());
        var s = Menu();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        s.Score.BosWin.indexWin = bosses - 1;
        menu.Click_SelectMap(0);

        menu.Click_SelectMap(button);
        Host.Frame();
        Assert.Null(next);
        Assert.True(menu.PanelMapSelect.activeSelf);

        s.Score.BosWin.indexWin = bosses;
        menu.Click_SelectMap(button);
        Host.Frame();
        Assert.Equal(tile, next.Tiles.lastRefabsIdenx);
        Assert.Empty(Host.Errors);
    }
}
