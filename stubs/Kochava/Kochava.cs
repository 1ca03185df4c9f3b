// Stand-in for the Kochava tracker: records every event sent in memory and writes it to the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Kochava
{
    public enum EventType { Purchase }

    public class Event
    {
        public readonly EventType type;
        public float price;
        public string currency;
        public string name;
        public Event(EventType type) { this.type = type; }
    }

    public static class Tracker
    {
        // Every event sent, in order (read by tests); a new world (Engine.Reset) starts empty.
        public static readonly List<Event> Events = new List<Event>();
        static Tracker() { Engine.Resetting += Events.Clear; }

        public static void SendEvent(Event e)
        {
            Events.Add(e);
            Console.WriteLine("[analytics] Kochava " + e.type + " name=" + e.name + " price=" + e.price.ToString(CultureInfo.InvariantCulture) + " currency=" + e.currency);
        }
    }
}
