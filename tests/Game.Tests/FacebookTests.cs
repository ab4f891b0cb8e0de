/*
 * Runs the Facebook login through the FbHolder on a round's manager, with FB as a test double
 * whose sign-in, share outcome and sent requests the tests set and read. A login whose share goes
 * through shows the logged-in panel, unlocks the second plane and saves it. A login without
 * sign-in, or without a share, unlocks nothing and writes no save file.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FacebookTests : GameTest
{
    [Fact]
    public void ASharedLinkUnlocksPlaneTwoFromLoginToSave()
    {
        var s = Round();
        var fb = s.Manager.GetComponent<FbHolder>();
        Assert.True(FB.IsInitialized);
        Assert.True(fb.UIFbNotLogin.activeSelf);

        // The greeting joins the two names with no space: Helo, AnNguyen.
        FB.SignIn("An", "Nguyen");
        FB.ShareGoesThrough = true;
        fb.FBlogin();

        Assert.True(fb.UIFbLogin.activeSelf);
        Assert.False(fb.UIFbNotLogin.activeSelf);
        Assert.Equal("Helo, AnNguyen", fb.UIFbUserName.GetComponent<Text>().text);
        Assert.Equal(1, s.Score.DataPhico.Phico_2);
        Assert.False(s.Score.info_Player.activeSelf);
        // Slot 11 of the saved player data holds the plane unlock.
        Assert.Equal(1, SaveLoadManager.LoadPlayer()[11]);

        fb.InviteFriends();
        Assert.Single(FB.SentRequests);
        fb.LogOut();
        Assert.False(FB.IsLoggedIn);
        Assert.True(fb.UIFbNotLogin.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ACancelledLoginOrShareUnlocksNothing()
    {
        var s = Round();
        var fb = s.Manager.GetComponent<FbHolder>();

        fb.FBlogin();
        Assert.True(fb.UIFbNotLogin.activeSelf);
        Assert.False(fb.UIFbLogin.activeSelf);

        FB.SignIn("An", "Nguyen");
        fb.FBlogin();
        Assert.True(fb.UIFbLogin.activeSelf);
        // Signed in but with no share going through, plane two stays locked.
        Assert.Equal(0, s.Score.DataPhico.Phico_2);
        Assert.False(System.IO.File.Exists(Application.persistentDataPath + "/saveInfo.txt"));
        Assert.Empty(Host.Errors);
    }
}
