// The console player: it stands in for the Unity player. It loads a scene built in code (Scenes.cs),
// runs frames on the engine stand-in, 60 a second, and takes typed commands; after each it prints
// what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
    const float Frame = 1f / 60;
    public static bool quit;

    static Player()
    {
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        var player = new Player(args.Length > 0 ? args[0] : "Main");
        Console.Write(player.Screen());
        for (string line; !quit && (line = Console.ReadLine()) != null;)
            Console.Write(player.Command(line));
        if (quit) Console.WriteLine("Application.Quit: the player ends.");
    }

    public Player(string scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        quit = false;
        Scenes.Register();
        DOTween.KillAll();
        SceneManager.LoadScene(scene);
        // The scene loads and starts in two frames that take no time; time runs from the first command.
        Engine.RunFrame(0);
        Engine.RunFrame(0);
    }

    /// <summary>
    /// Runs one command and at least one frame, then returns the screen.
    /// </summary>
    public string Command(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#")) return "";
        string[] words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        int frames = 1;
        switch (words[0])
        {
            case "click":
                Input.PressMouseButton(0);
                break;
            case "key":
                if (!Enum.TryParse(arg, true, out KeyCode key)) return $"no key {arg}\n";
                Input.PressKey(key);
                break;
            case "press":
                var button = Resources.FindObjectsOfTypeAll<Button>().FirstOrDefault(b => b.name == arg && Shown(b));
                if (button == null) return $"can't press {arg}\n";
                try { button.onClick.Invoke(); }
                catch (Exception e) { UnityEngine.Debug.Log(e); }
                break;
            case "wait":
                if (!float.TryParse(arg, out float seconds)) return $"wait takes seconds, not {arg}\n";
                frames = Math.Max(1, (int)Math.Round(seconds / Frame));
                break;
            default:
                return $"unknown command: {line} (click, press NAME, key NAME, wait SECONDS)\n";
        }
        for (int i = 0; i < frames && !quit; i++) Engine.RunFrame(Frame);
        return quit ? "" : Screen();
    }

    /// <summary>
    /// What is shown: texts, images, the overlay, sound sources, buttons that can be pressed (with
    /// their scale when it isn't 1), and the practice scenes' cubes.
    /// </summary>
    public string Screen()
    {
        var screen = new StringBuilder();
        var overlay = UIManager.instance == null ? null : UIManager.instance.overlay;
        foreach (var graphic in Resources.FindObjectsOfTypeAll<Graphic>().Where(g => Shown(g) && g.color.a > 0 && g != overlay))
        {
            if (graphic is Text text) screen.AppendLine($"  text: {text.text}");
            else screen.AppendLine($"  image {graphic.name} ({((Image)graphic).sprite?.name ?? "none"}) {graphic.color.a:0.##}");
        }
        if (overlay != null) screen.AppendLine($"  overlay {overlay.color.a:0.##}");
        foreach (var source in Resources.FindObjectsOfTypeAll<AudioSource>().Where(Shown))
            screen.AppendLine($"  audio {source.name}: {source.clip?.name} at {source.volume:0.##}");
        var buttons = Resources.FindObjectsOfTypeAll<Button>().Where(Shown)
            .Select(b => b.transform.localScale.x == 1 ? b.name : $"{b.name} (scale {b.transform.localScale.x:0.##})").ToList();
        if (buttons.Count > 0) screen.AppendLine("  buttons: " + string.Join(", ", buttons));
        var basics = UnityEngine.Object.FindObjectOfType<Basics>();
        var sequences = UnityEngine.Object.FindObjectOfType<Sequences>();
        foreach (var cube in new[] { basics?.cubeA, basics?.cubeB, sequences?.target }.Where(c => c != null))
            screen.AppendLine($"  {cube.name} at {cube.position}, rotation {cube.eulerAngles}, scale {cube.localScale}");
        return screen.ToString();
    }

    /// <summary>
    /// Enabled, active in the hierarchy, and under no disabled Canvas.
    /// </summary>
    static bool Shown(Behaviour behaviour)
    {
        for (var t = behaviour.transform; t != null; t = t.parent)
        {
            var canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled) return false;
        }
        return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
    }
}
