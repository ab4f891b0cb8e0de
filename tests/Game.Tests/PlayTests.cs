/*
 * Checks that Play starts a round only for an unlocked plane, and that the plane shown in the menu
 * is the one that flies. Before Play, the enemies, the player's collider, the pause button and the
 * aim marker are off. After Play they are on and startGame is 1.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void PlayInTheMenuStartsARound()
    {
        var s = Round();
        // TamNham aims at the centre object; its marker shows only once play starts.
        var aim = GameScene.Make("TamNham", null, typeof(TamNham)).GetComponent<TamNham>();
        aim.healthBarGO = new GameObject("Marker");
        aim.enemyGO = s.CenterO;
        aim.gameObject.SetActive(true);
        s.Score.GraphiEnergy.gameObject.SetActive(false);
        s.Pilot.SelectPhico(1);
        Host.Frame();
        Assert.Equal(0, CtrScore.startGame);
        Assert.False(s.ODich.activeSelf);
        Assert.False(s.Player.GetComponent<Collider>().enabled);
        Assert.True(s.Score.Unlock_1.activeSelf && !s.Score.Un_BtnPlay.activeSelf);
        Assert.False(aim.healthBarGO.activeSelf || s.Score.EnDisBtnPause.activeSelf);

        s.Pilot.SelectPhico(0);
        Host.Frame();
        Assert.True(s.Score.Un_BtnPlay.activeSelf && !s.Score.Unlock_1.activeSelf);
        s.Pilot.BtnPlay();
        Host.Frame();

        Assert.Equal(1, CtrScore.startGame);
        Assert.True(s.ODich.activeSelf);
        Assert.True(s.Player.GetComponent<Collider>().enabled);
        Assert.False(s.Score.HideMainMenu.activeSelf);
        Assert.True(s.Score.EnDisBtnPause.activeSelf && s.Score.GraphiEnergy.gameObject.activeSelf);
        Assert.True(s.Manager.GetComponent<ctrlMenu>().iconBtn.isOpen2);
        Assert.True(aim.healthBarGO.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ThePlaneShownInTheMenuIsTheOneThatFlies()
    {
        var s = Round();
        // Unlocks plane index 2 so it can be played.
        s.Score.DataPhico.Phico_3 = 1;
        s.Pilot.SelectPhico(2);
        s.Pilot.BtnPlay();
        Host.Step(1);
        // Holding the mouse for 0.1 s, after a second of play, fires lasers.
        Input.SetMouseButton(0, true);
        Host.Step(0.1f);

        Assert.Equal(2, s.Pilot.indexSelect);
        Assert.Equal(new[] { false, false, true, false, false, false, false, false }, System.Array.ConvertAll(s.Planes, p => p.activeSelf));
        Assert.True(s.Planes[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.NotEmpty(Object.FindObjectsOfType<MoveLaser>());
        Assert.Empty(Host.Errors);
    }
}
