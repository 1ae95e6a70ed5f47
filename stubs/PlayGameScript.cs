// Stand-in for the Play Games wrapper: no sign-in or server; boards keep their best score in memory.
using System;
using System.Collections.Generic;

public static class PlayGameScript
{
    static readonly Dictionary<string, int> best = new Dictionary<string, int>();

    public static void AddScoreToLeaderboard(string id, int score)
    {
        if (!best.TryGetValue(id, out int old) || score > old)
        {
            best[id] = score;
        }
        Console.WriteLine("leaderboard " + id + ": best " + best[id]);
    }

    public static void ShowLeaderboardsUI()
    {
        Console.WriteLine("leaderboards:");
        foreach (KeyValuePair<string, int> board in best)
        {
            Console.WriteLine("leaderboard " + board.Key + ": best " + board.Value);
        }
    }

    public static void ShowAchievementsUI() => Console.WriteLine("achievements screen opens");
}
