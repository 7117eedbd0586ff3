// Stands in for the platform's leaderboard service behind the engine's Social API: no server,
// each board keeps its best score on this device.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public static class Local
    {
        public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!Local.bestScores.TryGetValue(board, out long best) || score > best)
            {
                Local.bestScores[board] = score;
            }
            Device.Say("leaderboard " + board + ": " + score);
            callback(true);
        }
    }
}
