// Stand-in for the Facebook SDK (Facebook.Unity): init works; log-in signs in one local user with a fixed id; log-out works.
using System;
using System.Collections.Generic;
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

        // A new world (Engine.Reset) is a fresh install: not initialised, nobody logged in.
        static FB() { Engine.Resetting += () => { IsInitialized = false; AccessToken.CurrentAccessToken = null; }; }

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            Console.WriteLine("[facebook] init");
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { Console.WriteLine("[facebook] activate app"); }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            AccessToken.CurrentAccessToken = new AccessToken(LocalUserId);
            Console.WriteLine("[facebook] logged in as " + LocalUserId);
            if (callback != null) callback(new LoginResult());
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Console.WriteLine("[facebook] logged out");
        }
    }
}
