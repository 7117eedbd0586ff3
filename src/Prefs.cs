/*
 * Each getter and setter names its key in a separate string literal, so renaming a key needs both
 * changed together, or stored values are lost. Every access goes to PlayerPrefs with no caching
 * here, so a value set is seen at once by every later read. When it reaches disk depends on when
 * PlayerPrefs saves.
 */
using UnityEngine;

/// <summary>
/// Every saved value of the game, kept in PlayerPrefs under the property's own name. An unset value
/// reads 0, except the level and sub-level, which start at 1, and the per-ball score, which starts
/// at LevelManager's score_increment_value of 5.
/// </summary>
public static class Prefs
{
    public static int highScore { get { return PlayerPrefs.GetInt("highScore"); } set { PlayerPrefs.SetInt("highScore", value); } }
    public static int currentPattern { get { return PlayerPrefs.GetInt("currentPattern"); } set { PlayerPrefs.SetInt("currentPattern", value); } }
    public static int isPlayingFirstTime { get { return PlayerPrefs.GetInt("isPlayingFirstTime"); } set { PlayerPrefs.SetInt("isPlayingFirstTime", value); } }
    public static int currentLife { get { return PlayerPrefs.GetInt("currentLife"); } set { PlayerPrefs.SetInt("currentLife", value); } }
    public static int launchCounter { get { return PlayerPrefs.GetInt("launchCounter"); } set { PlayerPrefs.SetInt("launchCounter", value); } }
    public static int counterOfCheckPoint { get { return PlayerPrefs.GetInt("counterOfCheckPoint"); } set { PlayerPrefs.SetInt("counterOfCheckPoint", value); } }
    public static int rateUs { get { return PlayerPrefs.GetInt("rateUs"); } set { PlayerPrefs.SetInt("rateUs", value); } }
    public static int currentCoins { get { return PlayerPrefs.GetInt("currentCoins"); } set { PlayerPrefs.SetInt("currentCoins", value); } }
    /// <summary>
    /// The default of 1 applies only while the key is unset; a stored 0 still reads 0.
    /// </summary>
    public static int currentLevel { get { return PlayerPrefs.GetInt("currentLevel", 1); } set { PlayerPrefs.SetInt("currentLevel", value); } }
    public static int currentSubLevel { get { return PlayerPrefs.GetInt("currentSubLevel", 1); } set { PlayerPrefs.SetInt("currentSubLevel", value); } }
    /// <summary>
    /// AudioManager treats exactly 1 as sound on; any other value means off.
    /// </summary>
    public static int soundStatus { get { return PlayerPrefs.GetInt("soundStatus"); } set { PlayerPrefs.SetInt("soundStatus", value); } }
    public static int vibrationStatus { get { return PlayerPrefs.GetInt("vibrationStatus"); } set { PlayerPrefs.SetInt("vibrationStatus", value); } }
    /// <summary>
    /// The default of 5 applies only while the key is unset.
    /// </summary>
    public static int perBallScore { get { return PlayerPrefs.GetInt("perBallScore", 5); } set { PlayerPrefs.SetInt("perBallScore", value); } }
    public static int hideAds { get { return PlayerPrefs.GetInt("hideAds"); } set { PlayerPrefs.SetInt("hideAds", value); } }
    /// <summary>
    /// There are keys for patterns 1 to 5 only, with none for pattern 0.
    /// </summary>
    public static int buyPattern1 { get { return PlayerPrefs.GetInt("buyPattern1"); } set { PlayerPrefs.SetInt("buyPattern1", value); } }
    public static int buyPattern2 { get { return PlayerPrefs.GetInt("buyPattern2"); } set { PlayerPrefs.SetInt("buyPattern2", value); } }
    public static int buyPattern3 { get { return PlayerPrefs.GetInt("buyPattern3"); } set { PlayerPrefs.SetInt("buyPattern3", value); } }
    public static int buyPattern4 { get { return PlayerPrefs.GetInt("buyPattern4"); } set { PlayerPrefs.SetInt("buyPattern4", value); } }
    public static int buyPattern5 { get { return PlayerPrefs.GetInt("buyPattern5"); } set { PlayerPrefs.SetInt("buyPattern5", value); } }
}
