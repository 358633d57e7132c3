/*
 * Tests drive Program only through Command lines, starting each play from a fresh load of the
 * menu. Play first stores the "sound" pref and seeds Random, then checks that each printed line
 * contains the expected fragment. Time.time and PlayerPrefs are not reset by Open, so they carry
 * over from one play to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// one class: the engine's state is shared
public class GameTests
{
    // a seeded play from the menu; "command => text": the line it prints holds the text
    // seed 17: fires in windows 7, 2 (after 7 again), 4; 11: a person in 5
    static string Play(int seed, int sound, params string[] steps)
    {
        // Both are set before Open, so the loaded scene starts with this pref and the seeded
        // random sequence.
        PlayerPrefs.SetInt("sound", sound);
        Random.InitState(seed);
        Program.Open();
        var line = "";
        foreach (var step in steps.Select(s => s.Split(" => ")))
        {
            line = Program.Command(step[0]);
            // A step with no "=>" is checked against "", which every line contains, so it only
            // runs the command.
            Assert.Contains(step.Length > 1 ? step[1] : "", line);
        }
        return line;
    }

    [Fact]
    public void SoundIsSavedAndPlayKeepsTheCamera()
    {
        Play(0, 1, " => sound off, music off", "sound => sound on, music on");
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Play(0, 0, "", "sound => sound off, music off", "play => ............");
        Assert.Equal((1, true, null), (PlayerPrefs.GetInt("sound", 0), GameObject.Find("Camera") != null, GameObject.Find("Menu")));
    }

    [Fact]
    public void CharactersComeFasterInFreeWindows()
    {
        Play(17, 0, "play", "wait 1.96 => ............", "wait 0.02 => .......0....", "wait 2.84 => .......2....",
            "wait 0.02 => ..0....2....", "wait 2.74 => ..2....5....", "wait 0.02 => ..2.0..5....");
    }

    [Fact]
    public void PuttingOutAFireScoresAndSplashes()
    {
        Play(17, 0, "play", "wait 2", "click 7 => .......~.... Points:1 splash:1, music on");
        Play(17, 1, "play", "wait 2", "click 7 => .......~.... Points:1 splash:0, music off");
    }

    [Fact]
    public void AFireLeftBurningEndsTheGameThenRestartOrMenu()
    {
        Play(17, 0, "play", "wait 12.08 => ..7.4......P Points:0 splash:0, music on | Your Score is  0",
            "wait 1 => ..7.4......P", "restart => ............ Points:0", "menu => menu:");
    }

    [Fact]
    public void ClickingAPersonEndsTheGameOneLeftAloneScores()
    {
        Play(11, 0, "play", "wait 2", "click 5 => Your Score is  0");
        Play(11, 0, "play", "wait 7.06 => ..........2. Points:1");
    }

    [Fact]
    public void NoFreeWindowEndsTheGame()
    {
        // put out only fires about to burn out, so the windows fill up; "click -1" is a frame
        var line = Play(17, 0, "play");
        // The second word of the line is the window string; IndexOf('9') clicks the first fire
        // with digit 9, or -1 when there is none, which runs a plain frame. The loop stops when
        // the result screen adds '|' or after 5000 frames.
        for (int frame = 0; frame < 5000 && !line.Contains('|'); frame++)
        {
            line = Program.Command("click " + line.Split(' ')[1].IndexOf('9'));
        }
        // Twelve objects with a parent means every window is occupied.
        Assert.Equal((12, true), (Engine.objects.Count(o => o.transform.parent != null), line.Contains('|')));
    }
}
