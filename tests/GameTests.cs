/*
 * Runs the built example as a child process on given input lines and checks what it prints. Most
 * theories check the last state line, the ad and link theories check for one exact line, and the
 * facts compare adjacent lines or follow a typewriter's progress. One fact instead drives Trig
 * inside the test process through the UnityEngine classes.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class GameTests
{
    // Runs the example on the player's lines and returns the lines it prints.
    static string[] Run(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
            { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var game = Process.Start(start);
        // Lines are joined by newlines, and input "" still sends one empty line, which matches no
        // command.
        game.StandardInput.Write(string.Join("\n", lines) + "\n");
        // Closing input makes ReadLine return null, which ends the example's loop so that
        // ReadToEnd can finish.
        game.StandardInput.Close();
        return game.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Theory]
    [InlineData("", "sleep=-1 Sound=0 volume=1 Control=1 shown=soundOnButton,mainMenuPanel,")]
    [InlineData("click TurnSoundon;menu", "Sound=1 volume=0 Control=1 shown=soundOffButton,")]
    [InlineData("click TurnSoundon;click TurnSoundOff", "Sound=0 volume=1 Control=1 shown=soundOnButton,")]
    [InlineData("click Tilt", "Control=0 shown=soundOnButton,mainMenuPanel,mainMenuScript,tilthighlight ")]
    [InlineData("click Tilt;click Touch", "Control=1 shown=soundOnButton,mainMenuPanel,mainMenuScript,touchhighlight ")]
    [InlineData("click settingfn", "mainMenuScript,settingpanel,")]
    [InlineData("click settingfn;click closesettingpanel", "mainMenuScript,touchhighlight ")]
    [InlineData("click Exit", "soundOnButton,exitDialog,")]
    [InlineData("click Exit;click ExitDialogNoButton", "shown=soundOnButton,mainMenuPanel,")]
    [InlineData("click ExitDialogYesButton;wait 1", "Quit")]
    [InlineData("click PlayButton;wait 3.9", "Loading,mainMenuPanel,mainMenuScript,touchhighlight ")]
    [InlineData("click PlayButton;wait 4", "soundOnButton,vehicleSelectionPanel,vehicleSelectionScript,touchhighlight ")]
    [InlineData("wait 2", "arrowX=(-10,0) arrowY=(0,-10) ")]
    [InlineData("enter EndPoint", "kinematic=True endPosition=True FinalPark=True ")]
    [InlineData("enter slow;wait 4", "scale=0.1 ")]
    [InlineData("enter slow;wait 6", "scale=1 ")]
    [InlineData("enter newWater", "GameOver=Crash level=Game Over ")]
    [InlineData("enter slow;enter newWater", "scale=1 ")]
    public void JobEndsInState(string input, string expected)
    {
        // [^1] is the state after the last command. For a yes on the exit dialog, the expected
        // last line is Quit, which Application.Quit prints just before ending the process.
        Assert.Contains(expected, Run(input.Split(';'))[^1]);
    }

    [Theory]
    [InlineData("", "ad: banner top-left")]
    [InlineData("click PlayButton", "ad: interstitial")]
    [InlineData("click RateUsButton", "OpenURL https://play.google.com/store/apps/details?id=com.example.drivinggame")]
    [InlineData("click MoreAppsButton", "OpenURL https://play.google.com/store/apps/developer?id=Example+Studio")]
    public void JobAsksTheStandIn(string input, string expected)
    {
        // Assert.Contains on the array needs one whole line equal to expected, not a substring.
        Assert.Contains(expected, Run(input));
    }

    [Fact]
    public void OtherTagChangesNothing()
    {
        var output = Run("enter other");
        Assert.Equal(output[1], output[2]);
    }

    [Fact]
    public void TrigIgnoresOtherTags()
    {
        // This runs without PlayerLoop, so only AddComponent's Awake and the sent message execute.
        var trig = new GameObject().AddComponent<Trig>();
        trig.FinalPark = new GameObject();
        trig.FinalPark.SetActive(false);
        trig.gameObject.SendMessage("OnTriggerEnter", new GameObject { tag = "Player" }.AddComponent<Collider>());
        Assert.False(trig.FinalPark.activeSelf);
    }

    [Fact]
    public void TypewriterTypesACharacterEachEighthSecond()
    {
        // "wait 0.1" moves about 0.109 s, under one eighth, so the text is still H. The extra
        // second covers the seven remaining characters of "Hi there", and a bare "text" then
        // replaces it with an empty Text.
        var output = Run("text Hi there", "wait 0.1", "wait 1", "text");
        Assert.EndsWith(" text=H", output[2]);
        Assert.EndsWith(" text=H", output[3]);
        Assert.EndsWith(" text=Hi there", output[4]);
        Assert.EndsWith(" text=", output[5]);
    }
}
