/// <summary>
/// Names shared across the game: PlayerPrefs keys, scene names and sound names.
/// </summary>
public static class Constants
{
    // PlayerPrefs keys: the level being played, and how many levels are open in the level list.
    public const string LEVEL_ID = "LEVEL_ID";
    public const string MAX_LEVEL = "MAX_LEVEL";

    // The level list's scene.
    public const string LEVEL_SELECTION = "LevelSelection";

    // Clip names known to AudioManager.
    public const string POSITIVE_SOUND = "Positive";
    public const string BUTTON_SOUND = "Button";
}
