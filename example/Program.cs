// The start: does the host's part. It opens StartScreen, turns typed lines into device input,
// button clicks and frames, and prints the screen; the log prints as it comes.
using System;
using System.Globalization;
using System.Linq;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Printed once at start and again after any line that matches no case, so a wrong word count
    /// or a bad number also shows it.
    /// </summary>
    private const string Usage = "commands: press PATH | release PATH | set PATH X Y | click Play|Exit | wait SECONDS | screen";

    public static void Main()
    {
        Scenes.Open();
        Console.WriteLine(Usage);
        string line;
        // The loop ends when input runs out or when isPlaying turns false, which here follows
        // Application.Quit; each answer is printed before the next line is read.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>Runs one command and answers in one line, or with the screen.</summary>
    public static string Run(string line)
    {
        // Splitting with RemoveEmptyEntries makes repeated spaces harmless; a blank line gives no
        // words, so FirstOrDefault yields null and the default case answers.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "press" when words.Length == 2:
                InputSystem.Press(words[1]);
                return "pressed " + words[1];
            case "release" when words.Length == 2:
                InputSystem.Release(words[1]);
                return "released " + words[1];
            // Both numbers are parsed inside the when guard, so an unparsable X or Y drops to the
            // default case and nothing is set; the invariant culture makes 0.5 parse and 0,5 fail
            // whatever the machine's locale.
            case "set" when words.Length == 4 && Number(words[2], out float x) && Number(words[3], out float y):
                InputSystem.Set(words[1], new Vector2(x, y));
                return "set " + words[1] + " " + new Vector2(x, y);
            case "click" when words.Length == 2:
                return Click(words[1]);
            // Engine.Run steps round(seconds / (1/60)) frames: wait 0.5 runs 30 frames, and wait
            // 0.005 rounds to 0 and runs none; negative values fall to the default case.
            case "wait" when words.Length == 2 && Number(words[1], out float seconds) && seconds >= 0f:
                Engine.Run(seconds);
                return "waited " + words[1] + " s";
            case "screen" when words.Length == 1:
                return Screen();
            default:
                return "unknown command '" + line + "'; " + Usage;
        }
    }

    private static bool Number(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>A start-screen button, as its OnClick calls the menu; the click's frame then runs.</summary>
    private static string Click(string button)
    {
        // Only the StartScreen builder adds a Menu, so in the Test scene this finds none and
        // reports it.
        var menu = UnityEngine.Object.FindObjectOfType<Menu>();
        if (menu == null) return "no buttons on this screen";
        // Button names are matched case-sensitively, so click play is refused.
        if (button == "Play") menu.PlayButton();
        else if (button == "Exit") menu.ExitButton();
        else return "no button '" + button + "'; the buttons are Play and Exit";
        // One frame runs so the click's effects land before the answer; a scene load the button
        // asks for happens at the end of that Step.
        Engine.Step();
        return "clicked " + button;
    }

    public static string Screen()
    {
        // One line per object with a Transform: its name and position, plus sprite name and color
        // when it has a SpriteRenderer.
        var lines = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t =>
        {
            var renderer = t.GetComponent<SpriteRenderer>();
            string look = renderer == null ? "" : " sprite " + renderer.sprite?.name + " " + renderer.color;
            // Only a y rotation of exactly 180 degrees counts as facing left; any other angle adds
            // nothing.
            string facing = t.eulerAngles.y == 180f ? " facing left" : "";
            return "  " + t.gameObject.name + " " + t.position + look + facing;
        }).ToList();
        lines.Insert(0, "scene " + SceneManager.GetActiveScene().name);
        lines.AddRange(UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>().Select(t => "text " + t.text));
        // The first enabled virtual camera is taken as the live one, and its framing transposer's
        // offset shows any pan in progress.
        var live = UnityEngine.Object.FindObjectsOfType<CinemachineVirtualCamera>().FirstOrDefault(c => c.enabled);
        if (live != null) lines.Add("camera " + live.gameObject.name + " offset " + live.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset);
        return string.Join(Environment.NewLine, lines);
    }
}
