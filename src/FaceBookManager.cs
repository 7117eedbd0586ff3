using UnityEngine;
using Facebook;

/// <summary>
/// Reports the game's results to Facebook as app events.
/// </summary>
public class FaceBookManager : MonoBehaviour
{
    public static FaceBookManager instance;

    void Awake()
    {
        instance = this;
    }

    public void LogGameScoreEvent(int score)
    {
        FB.LogAppEvent("GameScore", score);
    }

    public void LogGameCurrentLevelEvent(int level)
    {
        FB.LogAppEvent("GameCurrentLevel", level);
    }

    public void LogGameHighScoreEvent(int highScore)
    {
        FB.LogAppEvent("GameHighScore", highScore);
    }
}
