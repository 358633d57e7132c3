// Unity's part: the two scenes, the frames, and typed commands as the player's input.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static MainMenuController menu; // the loaded scene's
    static WindowController game;

    /// <summary>
    /// Each player line runs through Command and its result is printed; the first pass uses the
    /// empty line, so the opening frame is printed before any input, and the loop ends on "quit" or
    /// at the end of input, where ReadLine gives null.
    /// </summary>
    public static void Main()
    {
        Open();
        for (var line = ""; line != null && line != "quit"; line = System.Console.ReadLine())
        {
            System.Console.WriteLine(Command(line));
        }
    }

    public static void Open()
    {
        // Scene index 0 is the menu and 1 the game, so LoadScene(0) clears the scene, except
        // objects passed to DontDestroyOnLoad, and then runs MainMenu.
        Engine.scenes = new System.Action[] { MainMenu, Game };
        SceneManager.LoadScene(0);
    }

    // a command, then a frame; returns the scene in a line
    public static string Command(string line)
    {
        var word = line.Split(' ');
        // When the last word is not a number, x stays 0, so a bare "click" targets window 0 and a
        // bare "wait" runs no extra frames.
        float.TryParse(word.Last(), out var x);
        // A target exists only in the game scene and for 0 <= x < 12; fractions are truncated, so
        // "click 3.7" aims at window 3, while "click -1" gets no target.
        var target = game != null && x is >= 0 and < 12 ? At((int)x) : null;
        if (word[0] == "play") menu?.play();
        else if (word[0] == "sound") menu?.sound();
        else if (word[0] == "menu") game?.mainMenu();
        else if (word[0] == "restart") game?.restart();
        else if (word[0] == "wait") Engine.Run(x);
        else if (word[0] == "click" && target != null) Engine.Click(target);
        else if (word[0] != "click" && line != "") return "commands: play, sound, menu, restart, click N, wait S, quit";
        // Every accepted command ends with one 0.02 s frame, so "wait 1" advances 51 frames.
        Engine.Run(0.02f);

        var music = GameObject.Find("Music(Clone)") != null ? ", music on" : ", music off";
        if (menu != null)
        {
            return "menu: " + menu.sounds.sprite.name + music;
        }
        var text = $"t={Time.time:0.00} ";
        for (int i = 0; i < 12; i++)
        {
            var water = game.water[i].GetComponent<Animator>();
            var color = At(i)?.GetComponent<SpriteRenderer>()?.color;
            // For each window: "~" if its water was triggered with "Show" since the last line, "."
            // if the window is empty, "P" if the occupant has no SpriteRenderer, and otherwise a
            // digit from green, e.g. white (g=1) gives 0 and g=0.5 gives (int)4.995 = 4.
            text += water.trigger == "Show" ? "~" : At(i) == null ? "." : color == null ? "P" : "" + (int)(9.99f - color.Value.g * 9.99f);
            // Clearing the trigger means "~" shows only on the line right after it was set.
            water.trigger = null;
        }
        text += $" {game.pointShowWindow.text} splash:{game.GetComponent<AudioSource>().timesPlayed}{music}";
        return text + (game.ResultScreen.activeSelf ? " | " + game.score.text.Replace("\n", "") : "");
    }

    // what stands in window n
    static GameObject At(int n) => Engine.objects.FirstOrDefault(o => o.transform.parent == game.windows[n]);

    public static void MainMenu()
    {
        new GameObject("Camera").AddComponent<DontdestroyonloadScn>();
        game = null;
        menu = new GameObject("Menu").AddComponent<MainMenuController>();
        menu.sounds = new GameObject("Sound").AddComponent<Image>();
        menu.soundOn = new Sprite { name = "sound on" };
        menu.soundOff = new Sprite { name = "sound off" };
        menu.source = Music();
    }

    public static void Game()
    {
        menu = null;
        game = new GameObject("Window").AddComponent<WindowController>();
        game.gameObject.AddComponent<AudioSource>();
        // Each of the twelve "Window i" objects is both the water animator for its window and,
        // through its transform, the parent that At looks for.
        game.water = Enumerable.Range(0, 12).Select(i => new GameObject("Window " + i).AddComponent<Animator>().gameObject).ToArray();
        game.windows = game.water.Select(w => w.transform).ToArray();
        // Prefabs are taken out of the scene, so they get no frames and Find cannot see them; only
        // their Instantiate clones enter the scene.
        game.Fire = Engine.Prefab("Fire");
        game.Fire.tag = "Fire";
        game.Fire.AddComponent<SpriteRenderer>();
        game.Fire.AddComponent<Animator>();
        // Instantiate copies the template's components member by member, so each clone starts with
        // this maxLife.
        game.Fire.AddComponent<SelfDestroyCharacter>().maxLife = 10;
        game.person = Engine.Prefab("Person");
        game.person.AddComponent<peopleCintroller>().maxLife = 5;
        game.pointShowWindow = new GameObject("Points").AddComponent<Text>();
        game.pointShowWindow.text = "Points:0";
        game.ResultScreen = new GameObject("Result");
        // While the result screen is inactive, Command leaves out the " | score" part.
        game.ResultScreen.SetActive(false);
        game.score = game.ResultScreen.AddComponent<Text>();
        game.source = Music();
    }

    /// <summary>
    /// Only a clone, named "Music(Clone)", makes the line say "music on"; the prefab itself is
    /// never in the scene.
    /// </summary>
    static GameObject Music() => Engine.Prefab("Music").AddComponent<AudioSource>().gameObject;
}
