/*
 * Checks that game values and sound settings round-trip through the save file and drive the audio
 * mixer. The save case changes values, saves through Options, calls Host.Reset and starts a new
 * round to read them back. Db reads a mixer parameter and returns NaN when the mixer has no such
 * name, so a missing parameter fails the comparison instead of passing as zero.
 */
using UnityEngine;
using Xunit;

public class SaveTests : MenuTest
{
    static float Db(AudioManager sound, string name) => sound.audioMixer.GetFloat(name, out float v) ? v : float.NaN;

    [Fact]
    public void WhatIsSavedIsReadBackOnTheNextStart()
    {
        var s = Round();
        var c = s.Score;
        // A first start with no save file logs this message and leaves every checked value at
        // zero, with music at 0 dB.
        Assert.Contains("chua co file save", Debug.Messages);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { c.goldIn, c.BosWin.indexWin, c.DataPhico.Phico_2, c.DataPhico.noAds });
        Assert.Equal(0f, Db(AudioManager.InsTance, "volMusic"));

        c.goldIn = 1234; c.scoreIn = 56; c.BosWin.indexWin = 4; c.LastTime = 9;
        c.DataPhico.Phico_3 = c.DataPhico.Phico_8 = c.DataPhico.noAds = 1;
        AudioManager.InsTance.sli_volMusi.value = 0.5f;
        AudioManager.InsTance.sli_volEf.value = 0.25f;
        c.Options();
        c.Options(); // closing the options panel saves

        // Host.Reset drops the running round, so the next Round starts like a fresh launch and can
        // only get these values from the save file.
        Host.Reset();
        c = Round().Score;
        Assert.Equal(new[] { 1234, 56, 4, 9, 0, 1, 1, 1 }, new[] { c.goldIn, c.scoreIn, c.BosWin.indexWin, c.LastTime,
            c.DataPhico.Phico_2, c.DataPhico.Phico_3, c.DataPhico.Phico_8, c.DataPhico.noAds });
        // The gold label shows the loaded gold with a leading space.
        Assert.Equal(" 1234", ScoreDisplay.InsDisplay.AzlIn.text);
        var sound = AudioManager.InsTance;
        Assert.Equal(new[] { 0.5f, 0.25f }, new[] { sound.sli_volMusi.value, sound.sli_volEf.value });
        // Each slider reaches the mixer as 20 × log10(value): 0.25 gives about −12.04 dB.
        Assert.Equal(20 * Mathf.Log10(0.25f), Db(sound, "volGrEfx"), 4);
        Assert.Equal(0.5f, c.audioLuu.volMusic);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WeaponAndLevelSurviveTheReloadAfterABoss()
    {
        var s = Round();
        s.Pilot.BtnPlay();
        Host.Frame();
        s.Score.goldIn = 500;
        CtrWepon.InsCtrWeapon.sup_LaserRed();
        s.Score.X_lv = 5;
        s.Tiles.lapdiem = 45; // the boss of map 4 is out and beaten: the way on is a reload
        TileManager_tha.bossdir = 2;
        Host.Frame();

        s.Tiles.click_tieptuc();
        Host.Frame();
        var next = GameScene.Current;
        Assert.NotSame(s, next);
        // The reloaded scene starts at map index 4 and keeps the level, the weapon and the button
        // selection; gold is 500 − 60 for the red laser, which gives 440.
        Assert.Equal(4, next.Tiles.lastRefabsIdenx);
        Assert.Equal(5, next.Score.X_lv);
        Assert.Equal(2, next.Score.SwichWepon);
        Assert.Equal(2, ListBtnCtrl.InsListCtrl.SelectionChil);
        Assert.Equal(440, next.Score.goldIn);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SoundSettingsDriveTheMixerAndTheListener()
    {
        var s = Round();
        var sound = AudioManager.InsTance;
        sound.sli_volMusi.value = 0.1f;
        sound.sli_volEf.value = 0.5f;
        // A music slider of 0.1 gives 20 × log10(0.1), which is −20 dB.
        Assert.Equal(-20f, Db(sound, "volMusic"), 4);
        Assert.Equal(20 * Mathf.Log10(0.5f), Db(sound, "volGrEfx"), 4);
        Assert.Equal(new[] { 0.1f, 0.5f }, new[] { s.Score.audioLuu.volMusic, s.Score.audioLuu.volEfx });
        // Turning the toggle off pauses the AudioListener, and turning it back on resumes it.
        sound.myToggle.isOn = false;
        Assert.True(AudioListener.pause);

        // A second AudioManager destroys itself on its first frame, which leaves the first one as
        // InsTance and still answering the toggle.
        var second = GameScene.Make("AudioManager", null, typeof(AudioManager));
        GameScene.Wire(second.GetComponent<AudioManager>());
        second.SetActive(true);
        Host.Frame();
        Assert.True(second == null);
        Assert.Same(sound, AudioManager.InsTance);
        sound.myToggle.isOn = true;
        Assert.False(AudioListener.pause);
        Assert.Empty(Host.Errors);
    }
}
