/*
 * Drives the game only through Program's commands and checks the report strings that Run returns:
 * the active scene, the player's position and speed, and every visible Text. The engine's object
 * list, scene list, input axes and the two static counters outlive a scene load. Every test
 * therefore starts through Play, which reloads the menu and resets input and counters. Later
 * Program.Run calls then continue that same run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    static string Play(params string[] commands)
    {
        Program.Setup();
        Input.axes.Clear();
        // The counters are static, so without this reset they would carry over from earlier tests.
        displayCoin.count = displayDis.disCount = 0;
        // Each report is dropped for the next one, so only the last command's report is returned,
        // or an empty string when no command is given.
        return commands.Aggregate("", (screen, command) => Program.Run(command));
    }

    /// <summary>
    /// The trailing space is there because the player's report follows the scene name.
    /// </summary>
    [Fact]
    public void Play_LoadsLevel1() => Assert.StartsWith("Level1 ", Play("mainMenu.play"));

    [Fact]
    public void HowToPlay_OpensAndClosesItsPanel()
    {
        Assert.Contains("HowToPanel:", Play("mainMenu.howtoplay", "howtoplayScreen.howto"));
        Assert.False(Object.FindObjectOfType<aboutScreen>().enabled);
        Assert.Equal("Menu", Program.Run("howtoplayScreen.close"));
    }

    [Fact]
    public void About_OpensAndClosesItsPanel()
    {
        Assert.Contains("AboutPanel:", Play("mainMenu.aboutgame", "aboutScreen.about"));
        Assert.Equal("Menu", Program.Run("aboutScreen.close"));
    }

    [Fact]
    public void Player_RunsGainingSpeedAndSteers() =>
        Assert.Contains("player (-1.80, 0.50, 5.01) speed 5.01", Play("mainMenu.play", "wait 0.8", "steer -1", "wait 0.2"));

    [Fact]
    public void Camera_KeepsItsOffsetWithXAtZero()
    {
        Play("mainMenu.play", "steer 1", "wait 0.3");
        Assert.Equal("(0.00, 3.00, -4.50)", Object.FindObjectOfType<CameraFollow>().transform.position.ToString());
    }

    [Fact]
    public void Star_SpinsAndCountsOnceWhenTouched()
    {
        Play("mainMenu.play", "wait 0.5");
        // 25 frames of 0.02 s give 25 degrees of spin.
        Assert.Equal(25, Object.FindObjectOfType<coin>().transform.eulerAngles.y);
        Assert.EndsWith("Stars:1 | Distance:10", Program.Run("wait 1.5"));
        Assert.Null(Object.FindObjectOfType<coin>());
    }

    [Fact]
    public void Distance_TicksEveryFifthOfASecond() => Assert.EndsWith("Distance:5", Play("mainMenu.play", "wait 1"));

    [Fact]
    public void Obstacle_EndsTheRun()
    {
        var screen = Play("mainMenu.play", "wait 3");
        // The obstacle is at z 15 and both boxes are one unit long, so they touch once the gap is
        // at most 1. At z 14.04 the gap is 0.96.
        Assert.EndsWith("14.04) speed 5.03 | GameOver:Game over | EndStars:1 | EndDistance:14 | EndText:Distance: 1.4m", screen);
        Assert.Equal(screen, Program.Run("wait 1"));
    }

    [Fact]
    public void Fall_BelowMinusFiveEndsTheRun()
    {
        // Steering right for 1 s carries the player to x 9.81. That is past 5.5, the ground's
        // half-width plus half the player's, so the player no longer rests and has started to
        // fall.
        Assert.EndsWith("(9.81, -0.49, 5.01) speed 5.01 | Stars:0 | Distance:5", Play("mainMenu.play", "steer 1", "wait 1"));
        Assert.Contains("| GameOver:", Program.Run("wait 1"));
    }

    [Fact]
    public void Pause_StopsTheRunUntilClosed()
    {
        var paused = Play("mainMenu.play", "wait 0.5", "pauseScreen.pause");
        Assert.Equal(paused, Program.Run("wait 1"));
        Assert.DoesNotContain("Pause", Program.Run("pauseScreen.close"));
        Assert.EndsWith("5.01) speed 5.01 | Stars:0 | Distance:6", Program.Run("wait 0.5"));
    }

    [Fact]
    public void Retry_ClearsCountersAndReloadsTheLevel()
    {
        // winScreen.next2 works in Level1 because its script sits on the active Counters object.
        // Retry then reloads Level2 with the player back at the origin.
        Assert.StartsWith("Level2 player (0.00, 0.50, 0.00)", Play("mainMenu.play", "winScreen.next2", "wait 2", "pauseScreen.retry"));
        Assert.Equal((0, 0), (displayCoin.count, displayDis.disCount));
    }

    [Fact]
    public void Home_GoesBackToTheMenu()
    {
        Assert.Equal("Menu", Play("mainMenu.play", "wait 1", "pauseScreen.home"));
        Assert.Equal((0, 0), (displayCoin.count, displayDis.disCount));
        // The menu has no pauseScreen, so the command finds no button.
        Assert.Equal("no button pauseScreen.home in Menu", Program.Run("pauseScreen.home"));
    }

    [Fact]
    public void Goal_StopsTheRunAndShowsTheWinPanel()
    {
        // Steering right for 0.2 s from 1.9 s moves the player aside so it misses the obstacle at
        // z 15 and goes on to the goal at z 30.
        var screen = Play("mainMenu.play", "wait 1.9", "steer 1", "wait 0.2", "steer 0", "wait 5");
        Assert.EndsWith("speed 5.06 | Win:Level complete | WinStars:1 | WinDistance:29", screen);
        Assert.Equal(screen, Program.Run("wait 1"));
    }

    [Fact]
    public void Next_LoadsTheFollowingLevel()
    {
        Play("mainMenu.play");
        // Range(2, 4) gives 2 to 5, and each next button is pressed in the level before it.
        foreach (int n in Enumerable.Range(2, 4))
        {
            Assert.StartsWith("Level" + n, Program.Run("winScreen.next" + n));
        }
    }
}
