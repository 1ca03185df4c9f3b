// Stand-in for GameAnalytics (GameAnalyticsSDK): records every design event in memory and writes it to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public class GameAnalytics
    {
        // Every design event sent, in order (read by tests); a new world (Engine.Reset) starts empty.
        public static readonly List<string> Events = new List<string>();
        static GameAnalytics() { Engine.Resetting += Events.Clear; }

        public static void NewDesignEvent(string eventName)
        {
            Events.Add(eventName);
            Console.WriteLine("[analytics] GameAnalytics " + eventName);
        }
    }
}
