using System;
using System.IO;

/// <summary>
/// Plays the game through the player's own scenes and commands, as a person would type them.
/// </summary>
static class Play
{
    static Player player;
    static StringWriter log;
    public static string Screen;

    public static string Log => log.ToString();

    public static void Start(string scene = "Main")
    {
        Console.SetOut(log = new StringWriter());
        player = new Player(scene);
    }

    /// <summary>
    /// Starts a game with the chosen love interest, then skips the given number of pages.
    /// </summary>
    public static void Begin(string love, int skip = 0)
    {
        Start();
        Do("press play", "wait 2", "press " + love, "wait 2.5");
        for (int i = 0; i < skip; i++) Do("key KeypadEnter", "wait 2.5");
    }

    public static string Do(params string[] commands)
    {
        foreach (var command in commands) Screen = player.Command(command);
        return Screen;
    }

    public static string Tap(int taps = 1, double wait = 3)
    {
        for (int i = 0; i < taps; i++) Do("click", FormattableString.Invariant($"wait {wait}"));
        return Screen;
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
