/*
 * Checks blinking UI graphics by sampling their colour every frame: a tutorial button's alpha, a
 * button colour helper in each of its modes, and an energy bar. Colours are compared as exact
 * bytes, so a test fails on any change in the sequence, not just on the end value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlashTests : GameTest
{
    /// <summary>
    /// Alpha as a byte from 0 to 255, so float noise cannot split one value into two.
    /// </summary>
    static byte Alpha(Graphic g) => ((Color32)g.color).a;

    [Fact]
    public void TutorialButtonBlinksForItsTimeAndEndsBright()
    {
        var img = new GameObject("Tip").AddComponent<Image>();
        var tip = img.gameObject.AddComponent<Tutorial_Btn>();
        tip.timeRun = 1.5f;
        tip.ColorRate = 0.5f;
        tip.chopTat_img(true);
        // A second request while the button is blinking still yields a single 255, 150, 255 cycle.
        tip.chopTat_img(true);

        var seen = new List<byte> { Alpha(img) };
        for (int i = 0; i < 120; i++)
        {
            Host.Frame();
            if (Alpha(img) != seen[^1]) seen.Add(Alpha(img));
        }
        Assert.Equal(new byte[] { 255, 150, 255 }, seen);

        tip.chopTat_img(true);
        Host.Step(0.55f);
        Assert.Equal(150, Alpha(img));
        img.gameObject.SetActive(false);
        // Turning the object off and on again puts it back at full alpha.
        img.gameObject.SetActive(true);
        Assert.Equal(255, Alpha(img));
        Assert.Empty(Host.Errors);
    }

    /// <summary>Colours as 0xRRGGBBAA; ImageApha is also set, so an earlier mode must win over it.</summary>
    [Theory]
    [InlineData("xanhLo", 0x7AEEFFFFu, 0x2BB1D25Fu)]
    [InlineData("green", 0xFFFFFFFFu, 0xFFFFFFFFu)]
    [InlineData("Red", 0xFF000000u, 0xFF0000FFu)]
    [InlineData("RedText", 0x000000B4u, 0xFF0000FFu)]
    [InlineData("ImageApha", 0xFFFFFF32u, 0xFFFFFFC8u)]
    public void ButtonColourBlinksInItsModeAndSwitchesItselfOff(string mode, uint first, uint second)
    {
        var g = GameScene.Make("Btn");
        Graphic gr = mode == "RedText" ? g.AddComponent<Text>() : g.AddComponent<Image>();
        var c = g.AddComponent<Color_BtnChager>();
        // Turns on the row's mode flag by reflection.
        typeof(Color_BtnChager).GetField(mode).SetValue(c, true);
        c.ImageApha = true;
        c.ColorRate = 0.3f;
        c.AutoDisable = true;
        g.SetActive(true);

        Host.Frame();
        Assert.Equal(first, Rgba(gr));
        Host.Step(0.35f);
        Assert.Equal(second, Rgba(gr));
        Host.Step(0.7f);
        Assert.False(g.activeSelf);
        Assert.Empty(Host.Errors);
    }

    static uint Rgba(Graphic g)
    {
        Color32 c = g.color;
        // Packs a Color32 as 0xRRGGBBAA, so opaque red is 0xFF0000FF.
        return (uint)(c.r << 24 | c.g << 16 | c.b << 8 | c.a);
    }

    [Fact]
    public void EnergyBarBlinksOnceEachRequestAndEndsBright()
    {
        var img = new GameObject("Energy").AddComponent<Image>();
        var bar = img.gameObject.AddComponent<ChangeColorEnergy>();
        bar.change = true;
        Host.Frame();
        Assert.Equal(0x7AEEFFFFu, Rgba(img));
        // The request flag is cleared once the colour has been applied.
        Assert.False(bar.change);

        Host.Step(0.5f);
        bar.change = true;
        Host.Frame();
        // A second request 0.5 s later starts from a different colour and returns to the first
        // colour after 0.45 s.
        Assert.Equal(0xA0E8EAA4u, Rgba(img));
        Host.Step(0.45f);
        Assert.Equal(0x7AEEFFFFu, Rgba(img));
        Assert.False(bar.change);
        Assert.Empty(Host.Errors);
    }
}
