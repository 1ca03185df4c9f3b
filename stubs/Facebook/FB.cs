// Stand-in for the Facebook SDK (Facebook.Unity): init works; log-in signs in one local user with a fixed id, kept on the device like the SDK's token until log-out.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult { }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; private set; }
        internal AccessToken(string userId) { UserId = userId; }
    }

    public static class FB
    {
        const string LocalUserId = "100000000000001";
        class LoginResult : ILoginResult { }
        static string TokenFile { get { return Path.Combine(Application.persistentDataPath, "facebook_token"); } }

        // A new world (Engine.Reset) is a new launch: not initialised; Init restores a log-in kept on the device.
        static FB() { Engine.Resetting += () => { IsInitialized = false; AccessToken.CurrentAccessToken = null; }; }

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            if (File.Exists(TokenFile)) AccessToken.CurrentAccessToken = new AccessToken(File.ReadAllText(TokenFile));
            Console.WriteLine("[facebook] init");
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { Console.WriteLine("[facebook] activate app"); }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            AccessToken.CurrentAccessToken = new AccessToken(LocalUserId);
            File.WriteAllText(TokenFile, LocalUserId);
            Console.WriteLine("[facebook] logged in as " + LocalUserId);
            if (callback != null) callback(new LoginResult());
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            File.Delete(TokenFile);
            Console.WriteLine("[facebook] logged out");
        }
    }
}
