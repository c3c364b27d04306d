/*
 * Checks the start screen before Play: its music, the Play and Exit buttons driven by Program.Run
 * text commands, and the replies to bad commands. The last two tests call Play themselves to reach
 * the level, then read the Controlls.input readers directly for the player and the hand.
 */
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void StartScreenPlaysItsMusic_AndWarnsWhenTheClipIsMissing()
    {
        // One step runs the scene's first frame before the music is checked.
        Engine.Step();
        Assert.Equal("StartScreen", Scene);
        Assert.True(Get<AudioSource>("Menu Music").isPlaying);

        var silent = new GameObject("Silent");
        silent.AddComponent<AudioSource>();
        silent.AddComponent<PlaySoundOnStart>();
        // The added source has no clip, so on the next step PlaySoundOnStart prints the warning,
        // which Log captures from the console.
        Assert.Contains("Warning: AudioSource or AudioClip is missing on Silent", Log(Engine.Step));
    }

    [Fact]
    public void PlayLoadsTheLevel_AndExitQuits()
    {
        Assert.Equal("clicked Play", Program.Run("click Play"));
        Assert.Equal("Test", Scene);

        // Play left the level loaded, so the start screen is reopened to get an Exit button back.
        Scenes.Open();
        Program.Run("click Exit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void ATypoGetsAOneLineAnswer()
    {
        Assert.StartsWith("unknown command 'wait soon'", Program.Run("wait soon"));
        Assert.StartsWith("no button 'Quit'", Program.Run("click Quit"));
    }

    [Fact]
    public void PlayerInputIsHeldFromPressToRelease_AndDisablingDetachesIt()
    {
        Play();
        var input = Get<Controlls>("Player").input;
        var held = new (string path, Func<bool> flag)[]
        {
            ("<Keyboard>/space", input.RetrieveJumpInput), ("<Mouse>/leftButton", input.RetrieveAttackInput),
            ("<Keyboard>/q", input.RetrieveSwitchInput), ("<Mouse>/rightButton", input.RetrieveAirAttackInput),
            ("<Keyboard>/escape", input.RetrieveMenuInput),
        };
        foreach (var (path, flag) in held)
        {
            // Each flag must be true only while its key is down, so release is checked straight
            // after the press.
            InputSystem.Press(path);
            Assert.True(flag());
            InputSystem.Release(path);
            Assert.False(flag());
        }
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(0.5f, 1f));
        InputSystem.Set("<Mouse>/position", new Vector2(100f, 200f));
        // Move returns only the stick's x, and the mouse position comes back in raw screen pixels.
        Assert.Equal(0.5f, input.RetrieveMoveInput());
        Assert.Equal(200f, input.RetrieveMousePositionInput().y);

        UnityEngine.Object.Destroy(input);
        // Log takes any console output this step produces.
        Log(Engine.Step);
        // After the reader is destroyed, a held button must no longer reach it.
        InputSystem.Press("<Mouse>/leftButton");
        Assert.False(input.RetrieveAttackInput());
    }

    [Fact]
    public void HandInputReadsOnlyTheMouse()
    {
        Play();
        var input = Get<Controlls>("Hand").input;
        InputSystem.Set("<Mouse>/position", new Vector2(100f, 200f));
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(1f, 0f));
        foreach (var path in new[] { "<Keyboard>/space", "<Mouse>/leftButton", "<Keyboard>/q", "<Mouse>/rightButton", "<Keyboard>/escape" })
            InputSystem.Press(path);

        Assert.Equal(100f, input.RetrieveMousePositionInput().x);
        Assert.Equal(0f, input.RetrieveMoveInput());
        Assert.False(input.RetrieveJumpInput() || input.RetrieveAttackInput() || input.RetrieveSwitchInput()
            || input.RetrieveAirAttackInput() || input.RetrieveMenuInput());
    }
}
