/*
 * Exercises the tile manager. Tiles are laid under BgUp 25 units apart and recycled as the player
 * advances. A map changes after its tiles run out, and lapdiem tracks score rises. Build leaves
 * Start unrun, so a test can set choseMap and the static choices first. A scenery object streams
 * its own clones, which are gone once the tiles move on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// The z of each BgUp child, in child order.
    /// </summary>
    static float[] TileZ(GameScene s) => s.BgUp.transform.Cast<Transform>().Select(t => t.position.z).ToArray();
    static string LastTile(GameScene s) => s.BgUp.transform.GetChild(s.BgUp.transform.childCount - 1).name;

    [Fact]
    public void TilesAreLaidUnderBgUpAndTheSceneryStreams()
    {
        var s = Round();
        // Five tiles, 25 apart, starting at -6.
        Assert.Equal(new[] { -6f, 19, 44, 69, 94 }, TileZ(s));
        Assert.All(s.BgUp.transform.Cast<Transform>(), t => Assert.Equal("Tile0(Clone)", t.name));

        var bg = GameScene.Make("Scenery", null, typeof(XoBG), typeof(MeshRenderer), typeof(loopbgCS), typeof(chuyenMap));
        var xo = bg.GetComponent<XoBG>();
        xo.BGChin = Host.Prefab("Slow", typeof(ClearObj));
        xo.BGNhanh = Host.Prefab("Fast", typeof(ClearObj));
        xo.BgTranf = bg.transform;
        xo.enmyRate = 1;
        bg.transform.position = new Vector3(0, 0, 30);
        bg.GetComponent<loopbgCS>().speedx = 2;
        bg.SetActive(true);
        // speedx 2 for 6.5 s moves the texture offset past 12.
        Host.Step(6.5f);
        Assert.Equal(5, s.Tiles.doiMap);
        Assert.Equal(6, Object.FindObjectsOfType<ClearObj>().Count(c => c.name == "Slow(Clone)"));
        Assert.Equal(1, Object.FindObjectsOfType<ClearObj>().Count(c => c.name == "Fast(Clone)"));
        Assert.True(bg.GetComponent<Renderer>().material.mainTextureOffset.x > 12);

        s.Player.transform.position = new Vector3(0, 10, 43);
        // Two frames after the player reaches z 43, the -6 tile is gone, a new one sits at 119,
        // and the scenery clones are cleared.
        Host.Frame(); Host.Frame();
        Assert.Equal(new[] { 19f, 44, 69, 94, 119 }, TileZ(s));
        Assert.Empty(Object.FindObjectsOfType<ClearObj>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AMapEndsAfterItsTilesAndTheNextMapCountsScoreRises()
    {
        var s = Round();
        s.Score.AddPoints(1);
        Host.Frame();
        Assert.Equal(0, s.Tiles.lapdiem);
        // Eight tiles are passed, each 25 units further on, and map 0 tiles keep coming.
        for (int i = 0; i < 8; i++)
        {
            s.Player.transform.position = new Vector3(0, 10, 30 + 25 * i);
            Host.Frame();
            Assert.Equal("Tile0(Clone)", LastTile(s));
        }
        Host.Frame();
        // lapdiem jumps from 0 to 10 once map 0 ends. The next tile comes from map 1, and five
        // tiles remain.
        Assert.Equal(10, s.Tiles.lapdiem);
        s.Player.transform.position += new Vector3(0, 0, 25);
        Host.Frame();
        Assert.Equal("Tile1(Clone)", LastTile(s));
        Assert.Equal(5, s.BgUp.transform.childCount);

        s.Score.AddPoints(1);
        Host.Frame();
        Assert.Equal(11, s.Tiles.lapdiem);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(false, 3, 3, 30)]
    [InlineData(false, 5, 6, 60)]
    [InlineData(false, 27, 0, 0)]
    [InlineData(true, 10, 10, 100)]
    public void StartPicksTheMapAndItsFirstLapdiem(bool chosen, int map, int expectedMap, int expectedLapdiem)
    {
        // Across the rows, lapdiem starts at ten times the map in use: 3 stays 3, 5 becomes 6, 27
        // falls back to 0, and 10 stays 10 when RadomMap is on.
        TileManager_tha.RadomMap = chosen;
        TileManager_tha.StartRandomBg_test = map;
        var s = GameScene.Build();
        // Set before the first frame, so Start reads it.
        s.Tiles.choseMap = map;
        Host.Frame();
        Assert.Equal(expectedMap, s.Tiles.DefaultMap);
        Assert.Equal(expectedLapdiem, s.Tiles.lapdiem);
        Assert.Equal($"Tile{expectedMap}(Clone)", LastTile(s));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PlayAgainReloadsTheMapChosenInTheInspector()
    {
        var s = GameScene.Open();
        s.Tiles.choseMap = 3;
        Host.Frame();
        s.Tiles.playAgain();
        Host.Frame();
        Assert.NotSame(s, GameScene.Current);
        Assert.Equal(3, GameScene.Current.Tiles.DefaultMap);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void MapThreeWaitsForEightMoreRisesBeforeMapFour()
    {
        var s = GameScene.Build();
        s.Tiles.choseMap = 3;
        Host.Frame();
        // Two rises take map 3 from 30 to 32.
        for (int i = 1; i <= 2; i++) { s.Score.AddPoints(1); Host.Frame(); }
        Assert.Equal(32, s.Tiles.lapdiem);
        // Seven more rises leave lapdiem at 32. The tenth rise, after two frames, gives 40 and
        // tiles of map 4.
        for (int i = 1; i <= 7; i++) { s.Score.AddPoints(1); Host.Frame(); }
        Assert.Equal(32, s.Tiles.lapdiem);
        s.Score.AddPoints(1); Host.Frame(); Host.Frame();
        Assert.Equal(40, s.Tiles.lapdiem);
        s.Player.transform.position = new Vector3(0, 10, 30);
        Host.Frame();
        Assert.Equal("Tile4(Clone)", LastTile(s));
        Assert.Empty(Host.Errors);
    }
}
