// Stand-in for the analytics and A/B service: events go to the log, and an A/B key has a group
// only when a test sets one.
using System.Collections.Generic;
using UnityEngine;

public class AnalyzeSdk
{
    public static readonly Dictionary<string, string> ABTestGroups = new Dictionary<string, string>();

    public void OnEventByArgs(string eventName, string[] args)
    {
        Debug.Log(string.Format("[analytics] {0} {1}", eventName, string.Join(" ", args)));
    }

    public string GetABTestKey(string key)
    {
        string group;
        return ABTestGroups.TryGetValue(key, out group) ? group : "";
    }
}

/// <summary>Stand-in for the second analytics report of a watched video.</summary>
public static class GameAnalysisData
{
    public static void SendShowVedio(string key)
    {
        Debug.Log("[analytics] ShowVedio " + key);
    }
}
