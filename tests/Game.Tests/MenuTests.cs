/*
 * Checks the main menu against the save file: choosing and buying planes, switching pages and
 * quitting, and picking maps that load a new scene. MenuTest gives menu tests the save file path,
 * the gold effect and a check on the gold hint. A map loads only once enough bosses are beaten,
 * and the scene that replaces the old one keeps the chosen tile set through playAgain.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus' tests: the save file, the effects and the "not enough gold" hint.</summary>
public abstract class MenuTest : GameTest
{
    protected string SaveFile => Path.Combine(SaveFolder, "saveInfo.txt");

    /// <summary>
    /// Looked up by name on each use, so it follows whichever scene is current.
    /// </summary>
    protected static ParticleSceen Fx => GameObject.Find("ParInfoGold").GetComponent<ParticleSceen>();
    /// <summary>
    /// The hint counts as flashed while its image is not fully opaque.
    /// </summary>
    protected static bool HintFlashed(GameScene s) => s.Score.chopImgGold.GetComponent<Image>().color.a < 1;
}

public class MenuTests : MenuTest
{
    [Fact]
    public void HangarShowsBuysAndResetsPlanes()
    {
        var s = Round();
        s.Score.DataPhico.pricePhico4 = 500;
        s.Score.goldIn = 800;
        // Plane index 3 is locked, so the unlock button shows instead of Play.
        s.Pilot.SelectPhico(3);
        Host.Frame();
        Assert.Equal(3, CtrScore.receiveIndex);
        Assert.True(s.Planes[3].activeSelf);
        Assert.False(s.Planes[0].activeSelf);
        Assert.True(s.Score.Unlock_1.activeSelf);
        Assert.False(s.Score.Un_BtnPlay.activeSelf);

        s.Score.Click_Unlock(true);
        Assert.Equal("500Gold", ScoreDisplay.InsDisplay.price_phico.text);
        // 800 gold less the 500 price leaves 300, which is saved in slot 0 with the unlock in slot
        // 13.
        s.Score.XatNhanBuy();
        Host.Frame();
        Assert.Equal(1, s.Score.DataPhico.Phico_4);
        Assert.Equal(300, s.Score.goldIn);
        Assert.Equal(new[] { 300, 1 }, new[] { SaveLoadManager.LoadPlayer()[0], SaveLoadManager.LoadPlayer()[13] });
        Assert.True(s.Score.Un_BtnPlay.activeSelf);
        Assert.False(s.Score.Unlock_1.activeSelf);

        // Resetting zeroes every saved player value, keeps only plane 1, and saves the audio
        // values 0, 1, 1.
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
        var s = Round();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        var main = menu.currenMenu;
        Assert.True(main.isOpen);
        var store = GameScene.Make("StoreMenu", null, typeof(Animator), typeof(CanvasGroup), typeof(RectTransform), typeof(Menudong));
        store.SetActive(true);

        // Opening the store page closes the current one.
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

    /// <summary>
    /// n is the map's number, counted from 1.
    /// </summary>
    static MapSelect_btn MapButton(ctrlMenu menu, int n) => menu.contenListMap.GetChild(n - 1).GetComponent<MapSelect_btn>();

    [Fact]
    public void AnOpenMapLoadsAndPlaysAgain()
    {
        var s = Round();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        var ads = GoogleAds.insgoogleAds;

        // Six map buttons; map 2 shows as done and map 4 as locked.
        menu.Click_SelectMap(0);
        Assert.True(menu.PanelMapSelect.activeSelf);
        Assert.Equal(6, menu.contenListMap.childCount);
        Assert.Equal("Map 2", MapButton(menu, 2).temSoMap.text);
        Assert.True(MapButton(menu, 2).Done.gameObject.activeSelf);
        Assert.Equal("Beat more bosses", MapButton(menu, 4).info_Unclock.text);
        Assert.False(MapButton(menu, 4).Open.gameObject.activeSelf);

        // Loading counts one ad destroy and switches to the ZombieReturn scene; a frame later a
        // new scene runs tile set 6.
        MapButton(menu, 2).Btn_MapSelect.onClick.Invoke();
        Assert.Equal(1, ads.countDestroy);
        Assert.Equal("ZombieReturn", SceneManager.GetActiveScene().name);
        Host.Frame();
        var next = GameScene.Current;
        Assert.NotSame(s, next);
        Assert.Equal(6, next.Tiles.lastRefabsIdenx);

        next.Tiles.playAgain();
        Host.Frame();
        Assert.NotSame(next, GameScene.Current);
        Assert.Equal(6, GameScene.Current.Tiles.lastRefabsIdenx);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(4, 4, 13)]
    [InlineData(5, 17, 18)]
    [InlineData(6, 19, 21)]
    public void ALockedMapStaysLockedUntilItsBossIsBeaten(int button, int bosses, int tile)
    {
        var s = Round();
        var menu = s.Manager.GetComponent<ctrlMenu>();
        // One boss short: the click leaves the scene and the panel as they were.
        s.Score.BosWin.indexWin = bosses - 1;
        menu.Click_SelectMap(0);

        menu.Click_SelectMap(button);
        Host.Frame();
        Assert.Same(s, GameScene.Current);
        Assert.True(menu.PanelMapSelect.activeSelf);

        s.Score.BosWin.indexWin = bosses;
        menu.Click_SelectMap(button);
        Host.Frame();
        Assert.Equal(tile, GameScene.Current.Tiles.lastRefabsIdenx);
        Assert.Empty(Host.Errors);
    }
}
