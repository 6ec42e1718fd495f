/*
 * Drives the menus frame by frame through Play, reads the current scene and the quit flag from
 * Host, and checks what is on screen by matching the text that Play.Shows looks for. Each test
 * starts its own run with Play.Start, moves time on with Play.Frames and clicks by label, so the
 * asserts depend on the exact frame counts and strings given here.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Boot, the title menu, the loader and the start of the game.
public class MenuTests
{
    [Fact]
    public void BootLoadsTheTitleMenuAfterTenFrames()
    {
        Play.Start(0);
        Play.Frames(10);
        // Ten frames are not yet enough: the boot scene is still loaded, and one more frame brings
        // in the menu.
        Assert.Equal("InitialScene", Host.Scene);
        Play.Frames(1);
        Assert.Equal("Main", Host.Scene);
    }

    [Fact]
    public void TitleMenuShowsTheSlateThenItsButtons()
    {
        Play.Start(1);
        Play.Frames(30);
        // At frame 30 the slate is up but the buttons are not; by frame 70 they are.
        Assert.True(Play.Shows("[VFSSLATE]"));
        Assert.False(Play.Shows("START GAME"));
        Play.Frames(40);
        Assert.True(Play.Shows("Version : 0.71 - Alpha"));
        Play.ClickOn("CREDITS");
        Assert.True(Play.Shows("Box (87, 57, 1600, 600) \"CREDITS\""));
        // Clicking the box's own label closes the credits, so their text is gone again.
        Play.ClickOn("\"CREDITS\"");
        Assert.False(Play.Shows("Special thanks"));
        Play.ClickOn("START GAME");
        Assert.Equal("Loader", Host.Scene);
        // Starting the game also switches to full screen at 1920 wide before the loader is
        // checked.
        Assert.True(UnityEngine.Screen.fullScreen);
        Assert.Equal(1920, UnityEngine.Screen.width);
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Play.Start(1);
        Play.Frames(70);
        Play.ClickOn("QUIT");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void LoaderPagesStepForwardAndBackThenPlayLoadsTheGame()
    {
        Play.Start(3);
        Play.Frames(1);
        Assert.True(Play.Shows("[BackGround1]"));
        Assert.True(Play.Shows("\"100%\""));
        // The first page has no left arrow and the last page has no right one; the loop steps
        // through pages 2 to 5.
        Assert.False(Play.Shows("[LeftArrow]"));
        for (int page = 2; page <= 5; page++)
        {
            Play.ClickOn("[RightArrow]");
            Assert.True(Play.Shows("[BackGround" + page + "]"));
        }
        Assert.False(Play.Shows("[RightArrow]"));
        Play.ClickOn("[LeftArrow]");
        Assert.True(Play.Shows("[BackGround4]"));
        Play.ClickOn("PLAY");
        Assert.Equal("Lumos", Host.Scene);
    }

    [Fact]
    public void GameStartsWithTheIntroMessagesAndSpaceEndsTheIntro()
    {
        Play.Start(2);
        Play.Frames(2);
        Assert.True(Play.Shows("\"This is your sun.\""));
        // A menu's pause stops the intro's clock; the message fades meanwhile, in real time.
        Play.ClickOn("[houseLogo]");
        Play.Frames(300);
        Assert.False(Play.Shows("\"This is your sun.\""));
        Play.ClickOn("\"Resume\"");
        Play.Frames(300);
        Assert.True(Play.Shows("\"This is your solar system.\""));
        Assert.True(Play.Shows("\"(Press Spacebar to skip.)\""));
        GameProgression progression = Play.Find<GameProgression>("Control");
        Assert.True(progression.GameIntro);
        // Space is held for one frame and then released, so a single press ends the intro.
        Input.Hold(KeyCode.Space, true);
        Play.Frames(1);
        Input.Hold(KeyCode.Space, false);
        Assert.False(progression.GameIntro);
        Assert.DoesNotContain(Play.Log, line => line.Contains("Exception"));
    }
}
