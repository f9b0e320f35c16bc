using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the Game scene: it builds the scene as the Inspector fills it, and passes a
/// player's tap on to GameManager where a 2D raycast would hit.
/// </summary>
public static class GameScene
{
    const int LEVELS = 26;
    const int DIFFERENCES = 10;

    /// <summary>
    /// Ends the current scene and builds the Game scene. The engine starts it on the next frame.
    /// </summary>
    public static GameManager Build()
    {
        SceneManager.LoadScene("Game");

        GameObject audio = new GameObject("AudioManager");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioManager>().sounds = new[]
        {
            new AudioClip { name = Constants.POSITIVE_SOUND },
            new AudioClip { name = Constants.BUTTON_SOUND }
        };

        MyAds ads = new GameObject("MyAds").AddComponent<MyAds>();
        ads.unityGameId = "game-id";
        ads.admobInterstitialId = "interstitial-ad-unit-id";

        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.touch = new GameObject("Touch") { tag = "Touch" };
        game.loadingCanvas = new GameObject("LoadingCanvas");
        game.haultSprites = new Sprite[0];
        game.Levels = new GameObject[LEVELS];
        game.bar = new GameObject[LEVELS];

        for (int l = 0; l < LEVELS; l++)
        {
            game.Levels[l] = new GameObject("Level " + l);

            game.bar[l] = new GameObject("Bar " + l);
            game.bar[l].AddComponent<Animator>();
            new GameObject("Bar child 0").transform.SetParent(game.bar[l].transform);
            new GameObject("Bar child 1").transform.SetParent(game.bar[l].transform);

            foreach (string field in new[] { "bottom_differences_Lvl_", "top_differences_Lvl_", "remaining_", "found_", "hints_" })
            {
                GameObject[] objects = new GameObject[DIFFERENCES];
                for (int i = 0; i < DIFFERENCES; i++)
                {
                    objects[i] = new GameObject(field + l + " " + i);
                    objects[i].transform.SetParent(game.Levels[l].transform);
                    if (field.Contains("differences"))
                    {
                        objects[i].AddComponent<Image>();
                        objects[i].AddComponent<BoxCollider2D>();
                        objects[i].AddComponent<Animator>();
                    }
                }
                typeof(GameManager).GetField(field + l).SetValue(game, objects);
            }
        }

        return game;
    }

    /// <summary>
    /// The objects of one of GameManager's per-level fields, such as "hints_", for the given level.
    /// </summary>
    public static GameObject[] Level(GameManager game, string field, int level)
    {
        return (GameObject[])typeof(GameManager).GetField(field + level).GetValue(game);
    }

    /// <summary>
    /// A tap on difference n of the current level. Like a 2D raycast, it hits only while Touch is
    /// active and the difference is shown in the scene with its BoxCollider2D enabled.
    /// </summary>
    public static void Tap(GameManager game, int n)
    {
        GameObject[] differences = Level(game, "bottom_differences_Lvl_", PlayerPrefs.GetInt(Constants.LEVEL_ID));

        if (n >= 0 && n < differences.Length && game.touch.activeInHierarchy
            && differences[n].activeInHierarchy && differences[n].GetComponent<BoxCollider2D>().enabled)
        {
            game.ActivateDifference(n);
        }
    }
}
