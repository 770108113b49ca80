// Stand-in for the ad service; there is no ad network here. One state tells for every placement
// whether a rewarded video is ready: none, unless the host's setting or a test says so.
using System;
using UnityEngine;

public class AdManager
{
    public const string AD_VEDIO = "YOUR_AD_VIDEO_ID";

    public static bool VideoReady = false;

    public bool IsLoad(string placement)
    {
        Debug.Log(string.Format("[ads] IsLoad {0}: {1}", placement, VideoReady));
        return VideoReady;
    }

    /// <summary>Calls back true when a video was ready and so watched, else false.</summary>
    public void ShowVideo(string placement, string location, Action<bool> callback)
    {
        Debug.Log(string.Format("[ads] ShowVideo {0} at {1}: {2}", placement, location, VideoReady ? "watched" : "none ready"));
        callback(VideoReady);
    }
}
