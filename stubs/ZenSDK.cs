// Stand-in for the ZenSDK ad, rating and leaderboard service, which can't be had here and has no
// network: it keeps the scores reported, prints what it would open, and has a rewarded video ready
// only when the host says so.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZenSDK
{
    public static readonly ZenSDK instance = new ZenSDK();

    /// <summary>The last score reported to each board.</summary>
    public readonly Dictionary<string, int> scores = new Dictionary<string, int>();

    /// <summary>Whether the ad network has a rewarded video ready; false unless the host sets it.</summary>
    public bool videoReady;

    public void ReportScore(string board, int score)
    {
        scores[board] = score;
    }

    public void ShowLeaderboard()
    {
        Debug.Log("ZenSDK shows the leaderboard");
        foreach (KeyValuePair<string, int> score in scores)
        {
            Debug.Log("  " + score.Key + ": " + score.Value);
        }
    }

    public void ShowFullScreen()
    {
        Debug.Log("ZenSDK shows a full-screen ad");
    }

    public void Rate()
    {
        Debug.Log("ZenSDK opens the rating page");
    }

    public void Like()
    {
        Debug.Log("ZenSDK opens the like page");
    }

    public bool IsVideoRewardReady()
    {
        return videoReady;
    }

    /// <summary>Calls done with whether a video was ready, that is, watched to the end.</summary>
    public void ShowVideoReward(Action<bool> done)
    {
        Debug.Log("ZenSDK shows a rewarded video: " + (videoReady ? "watched" : "none ready"));
        done(videoReady);
    }
}
