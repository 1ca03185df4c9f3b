// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): records what is scheduled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        // Notifications scheduled and not cancelled, in order (read by tests); a new world (Engine.Reset) starts empty.
        public static readonly List<(TimeSpan Delay, string Title, string Message)> Scheduled = new List<(TimeSpan, string, string)>();
        static NotificationManager() { Engine.Resetting += Scheduled.Clear; }

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            Scheduled.Add((delay, title, message));
            Console.WriteLine("[notifications] in " + delay + ": " + title + ": " + message);
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
            Console.WriteLine("[notifications] cancel all");
        }
    }
}
