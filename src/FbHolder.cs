/*
 * Connects the game to Facebook. Start initializes the SDK, or only activates the app if the SDK
 * is already initialized. OnHideUnity pauses game time while the SDK covers the game. Each
 * login-state change ends in DealWithFbmenu, which toggles the logged-in and logged-out panels. On
 * login, DealWithFbmenu fetches the user's name into UIFbUserName's Text and opens a link-share
 * dialog. When that dialog comes back neither cancelled, errored nor posted, it calls into
 * CtrScore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;

public class FbHolder : MonoBehaviour {

    /// <summary>
    /// Shown while logged in and hidden otherwise; DealWithFbmenu always sets UIFbNotLogin to the
    /// opposite state.
    /// </summary>
    public GameObject UIFbLogin;
    public GameObject UIFbNotLogin;
    public GameObject UIFbAvatar;
    public GameObject UIFbUserName; //used to find the text component of the FB userName

    public GameObject scoreEntryPanel;
    public GameObject scoreScrollList;

    /// <summary>
    /// Set from the last successful /me response in DealWithUserName, then read for its first_name
    /// and last_name keys.
    /// </summary>
    private IDictionary FBUserDetails;

    // Use this for initialization
    void Start ()
    {
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallBack, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
      
    }

    void InitCallBack()
    {
        
        // When the user is already logged in at init, the panels are left as they are and no name
        // fetch runs.
        if (FB.IsLoggedIn)
        {
            Debug.Log("FB is login san");
        }
        else
        {
            DealWithFbmenu(false);
        }
    }

    void OnHideUnity(bool IsGameShown)
    {
        if (!IsGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void FBlogin()
    {
        var permissions = new List<string>() { "public_profile", "email"};
        FB.LogInWithReadPermissions(permissions, AuthCallback);
    }

    void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            DealWithFbmenu(true);
            Debug.Log("FB Login Worked (lam viet)");
        }
        else
        {
            DealWithFbmenu(false);
            Debug.Log("User cancelled login");
        }
    }

    void DealWithFbmenu(bool islogin)
    {
        if (islogin)
        {
            UIFbLogin.SetActive(true);
            UIFbNotLogin.SetActive(false);
            FB.API("/me?fields=first_name,last_name,email", HttpMethod.GET, DealWithUserName, new Dictionary<string, string>());

            // The share dialog opens on every successful login, straight after the name request is
            // sent.
            ShareWithFriends();
        }
        else
        {
            UIFbLogin.SetActive(false);
            UIFbNotLogin.SetActive(true);
        }
    }

    void DealWithUserName(IResult result)
    {

        // Each failed request is sent again with this same callback.
        if (result.Error != null)
        {
            Debug.Log("prolem with geting user name");
            // Let's just try again
            FB.API("/me?fields=first_name,last_name,email", HttpMethod.GET, DealWithUserName, new Dictionary<string, string>());
            return;
        }
        FBUserDetails = (Dictionary<string, object>)result.ResultDictionary;
        Text fbPort= UIFbUserName.GetComponent<Text>();

        // First and last names are joined with no space, so "A" and "B" give "Helo, AB".
        fbPort.text = "Helo, " + FBUserDetails["first_name"]+FBUserDetails["last_name"];
    }

    public void ShareWithFriends()
    {

        FacebookDelegate<IShareResult> fd = new FacebookDelegate<IShareResult>(ShareCallback);
        FB.ShareLink(new System.Uri("https://play.google.com/store/apps/details?id=com.jalrevik.DaysInvader"), "Days-Invader", "Heres a link to my GooglePlay", null,fd );
    }

    private void ShareCallback(IShareResult result)
    {
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            Debug.Log("error result: " + result.PostId);
           
        }
        else
        {
            // GetComponent looks for CtrScore on this same GameObject, so both components must sit
            // on one object.
            GetComponent<CtrScore>().buyPhico2Fb();
            GetComponent<CtrScore>().Click_Unlock(false);


        }
    }

    public void InviteFriends()
    {
        // Only the message and title are set; no callback is passed, so the request's outcome is
        // not seen here.
        FB.AppRequest("this game in avesome, Join me, now.", null, null, null, null, string.Empty, "Invite your friends to join you", null);
    }
    public void LogOut()
    {
        FB.LogOut();
        // The panels switch right after LogOut, without waiting on the SDK.
        DealWithFbmenu(false);
        Debug.Log("da Logout");
    }
}
