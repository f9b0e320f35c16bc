using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: opens the Game scene on a level, as the level list does, and reads the player's taps
/// and buttons as typed commands. Arguments: the level id (default 0) and the stored MAX_LEVEL
/// (default: the level id + 1, the newest level).
/// </summary>
public static class Program
{
    const string COMMANDS = "Commands: tap N, hint, bar, back, offline";

    public static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 0;
        PlayerPrefs.SetInt(Constants.LEVEL_ID, level);
        PlayerPrefs.SetInt(Constants.MAX_LEVEL, args.Length > 1 ? int.Parse(args[1]) : level + 1);

        GameManager game = GameScene.Build();
        Console.WriteLine(COMMANDS);
        RunFrames(game);

        string line;
        while (SceneManager.loadedScene != Constants.LEVEL_SELECTION && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int n = 0;

            switch (words.FirstOrDefault())
            {
                case "tap" when words.Length == 2 && int.TryParse(words[1], out n):
                    GameScene.Tap(game, n);
                    break;

                case "hint":
                    game.Hint();
                    break;

                case "bar":
                    game.ChangeBarState();
                    break;

                case "back":
                    game.Back();
                    break;

                case "offline":
                    Application.internetReachability = NetworkReachability.NotReachable;
                    break;

                default:
                    Console.WriteLine(COMMANDS);
                    continue;
            }

            RunFrames(game);
        }
    }

    /// <summary>
    /// Runs the command's frame and prints the board, then, where coroutines are waiting, runs frames
    /// until they are done and prints it again.
    /// </summary>
    static void RunFrames(GameManager game)
    {
        bool waiting = SceneManager.RunFrame();
        PrintBoard(game);

        if (waiting)
        {
            while (SceneManager.RunFrame())
            {
                Thread.Sleep(10);
            }
            PrintBoard(game);
        }
    }

    static void PrintBoard(GameManager game)
    {
        int level = PlayerPrefs.GetInt(Constants.LEVEL_ID);
        GameObject[] found = GameScene.Level(game, "found_", level);
        GameObject[] remaining = GameScene.Level(game, "remaining_", level);
        GameObject bar = game.bar[level];

        Console.WriteLine("Level " + level);
        Console.WriteLine("  top shows:    " + Shown(GameScene.Level(game, "top_differences_Lvl_", level), o => o.GetComponent<Image>().enabled));
        Console.WriteLine("  bottom shows: " + Shown(GameScene.Level(game, "bottom_differences_Lvl_", level), o => o.GetComponent<Image>().enabled));
        Console.WriteLine("  progress:     " + string.Join(" ", found.Select((slot, i) =>
            slot.activeSelf ? "found" : remaining[i].activeSelf ? "remaining" : "-")));
        Console.WriteLine("  hints shown:  " + Shown(GameScene.Level(game, "hints_", level), o => o.activeInHierarchy));
        Console.WriteLine("  bar: " + (bar.activeSelf ? "active" : "hidden") + (bar.GetComponent<Animator>().enabled ? ", animating" : "")
            + "  touch: " + (game.touch.activeSelf ? "on" : "off")
            + "  loading canvas: " + (game.loadingCanvas.activeSelf ? "on" : "off")
            + "  MAX_LEVEL: " + PlayerPrefs.GetInt(Constants.MAX_LEVEL));
    }

    /// <summary>The indexes of the objects that pass shown, or "none".</summary>
    static string Shown(GameObject[] objects, Func<GameObject, bool> shown)
    {
        string indexes = string.Join(" ", Enumerable.Range(0, objects.Length).Where(i => shown(objects[i])));
        return indexes == "" ? "none" : indexes;
    }
}
