using UnityEngine;

/// <summary>
/// Sends the best score to the platform's leaderboard.
/// </summary>
public static class LeaderboardHandler
{
    public static string leaderboardID = "HighScore";

    public static void AddScoreToLeaderboard(string id, int score)
    {
        Social.ReportScore(score, id, success => Debug.Log("leaderboard score reported: " + success));
    }
}
