// Stand-in for the Flurry analytics plugin (namespace KHD): writes every event to the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace KHD
{
    public class FlurryAnalytics
    {
        public static FlurryAnalytics Instance { get; } = new FlurryAnalytics();

        public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
        {
            Console.WriteLine("[analytics] Flurry " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
        }
    }
}
