using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void PlayInTheMenuStartsARound()
    {
        var s = Round();
        Assert.Equal(0, CtrScore.startGame);
        Assert.False(s.ODich.activeSelf);
        Assert.False(s.Player.GetComponent<Collider>().enabled);

        s.Pilot.BtnPlay();
        Host.Frame();

        Assert.Equal(1, CtrScore.startGame);
        Assert.True(s.ODich.activeSelf);
        Assert.True(s.Player.GetComponent<Collider>().enabled);
        Assert.Empty(Host.Errors);
    }
}
