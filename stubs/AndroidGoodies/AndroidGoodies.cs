// Stand-in for Android Goodies (DeadMosquito.AndroidGoodies): no app is ever installed; e-mails sent are recorded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    public static class AndroidShare
    {
        // E-mails handed to the mail app, in order (read by tests); a new world (Engine.Reset) starts empty.
        public static readonly List<(string[] To, string Subject, string Body)> Emails = new List<(string[], string, string)>();
        static AndroidShare() { Engine.Resetting += Emails.Clear; }

        public static bool IsAppInstalled(string package) { return false; }

        public static void SendEmail(string[] recipients, string subject, string body, bool withChooser = true, string chooserTitle = "Send mail...")
        {
            Emails.Add((recipients, subject, body));
            Console.WriteLine("[share] e-mail to " + string.Join(",", recipients) + ": " + subject);
        }
    }

    public static class AndroidUtils
    {
        public static bool IsPackageInstalled(string package) { return false; }

        public static string JavaToString(AndroidJavaObject javaObject)
        {
            return javaObject == null ? null : javaObject.Call<string>("toString");
        }
    }
}
