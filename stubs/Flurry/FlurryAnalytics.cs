// Stand-in for the Flurry analytics plugin (namespace KHD): records every event in memory and writes it to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace KHD
{
    public class FlurryAnalytics
    {
        public static FlurryAnalytics Instance { get; } = new FlurryAnalytics();

        // Every event logged, in order, with a copy of its parameters (read by tests); a new world (Engine.Reset) starts empty.
        public static readonly List<(string Name, Dictionary<string, string> Parameters)> Events = new List<(string, Dictionary<string, string>)>();
        static FlurryAnalytics() { Engine.Resetting += Events.Clear; }

        public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
        {
            var copy = new Dictionary<string, string>(parameters);
            Events.Add((eventName, copy));
            Console.WriteLine("[analytics] Flurry " + eventName + " {" + string.Join(", ", copy.Select(p => p.Key + "=" + p.Value)) + "}");
        }
    }
}
