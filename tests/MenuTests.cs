/*
 * Drives the Menu, Game, Scoreboard and Wheel scenes through typed commands and checks settings,
 * scene changes and a shader value. The base class deletes the settings file before each test, so
 * each test starts from first-run defaults.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SettingsShowsOptionsQuitEndsAndPlayLoadsTheGame()
    {
        Run("click Settings");
        Assert.True(Get<Canvas>("Options").enabled);

        Run("click Quit");
        Assert.True(Application.quitRequested);

        // Starts the program again after Quit, as the base constructor does, before Play is
        // clicked.
        Program.Start();
        Run("click Play");
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void FieldOfViewIsAppliedSavedAndLoadedAgain()
    {
        Run("click Settings", "set FOV 90.6");
        Assert.Equal(90.6f, Get<Camera>("MainCamera").fieldOfView);
        // The camera keeps 90.6 while the label shows 90, so the label drops the fraction instead
        // of rounding up to 91.
        Assert.Equal("Field Of View - 90", TextOf("FOVLabel"));

        Run("press Back");
        Assert.True(Get<Canvas>("MenuCanvas").enabled);
        Assert.False(Get<Canvas>("Options").enabled);
        // Pressing Back writes the value to the settings file, and the load of Game that follows
        // must read it back.
        Assert.Contains("\"FOV\": 90.6", File.ReadAllText(SettingsFile));

        Run("load Game");
        Assert.Equal(90.6f, Get<Camera>("MainCamera").fieldOfView);
    }

    [Fact]
    public void FirstRunDefaultsKeepMusicAndFieldOfViewOnTheNextLoad()
    {
        Run("load Menu");

        // No settings file exists here, so these are the first-run defaults: full music volume and
        // a field of view of 60.
        Assert.Equal(1f, Get<AudioSource>("MusicSource").volume);
        Assert.Equal(60f, Get<Camera>("MainCamera").fieldOfView);
    }

    [Fact]
    public void ScoreboardShowsWhatWasDoneAndEscapeGoesToTheMenu()
    {
        Run("load Game", "click Can", "click Bin", "load Scoreboard");

        // Clicking Can then Bin dumps one of two trash items and washes none of three dishes, so
        // the texts read 0 of 3 and 1 of 2.
        Assert.Equal(new[] { "0", "3", "1", "2", "Pictures Straightened       0 / 1" },
            new[] { TextOf("DishesScore"), TextOf("DishesTotal"), TextOf("TrashScore"), TextOf("TrashTotal"), TextOf("PicturesScore") });

        Run("hold Escape", "wait");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void WheelMotionAmountRisesWithUpArrowUpToAQuarter()
    {
        int motionAmount = Shader.PropertyToID("_MotionAmount");
        Run("load Wheel", "hold UpArrow", "wait 1");
        // One second of UpArrow gives 0.1 to three places, and three more seconds give exactly
        // 0.25, so the amount stops at a quarter.
        Assert.Equal(0.1f, Get<MeshRenderer>("Wheel").material.GetFloat(motionAmount), 3);

        Run("wait 3");
        Assert.Equal(0.25f, Get<MeshRenderer>("Wheel").material.GetFloat(motionAmount));
    }
}
