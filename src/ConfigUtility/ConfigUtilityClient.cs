/*
 * Connects a Unity game to an Android ad library through JNI. It builds a JSON ad configuration
 * from the static ID arrays and hands it, with a list of parser objects, to the Java ConfigUtility
 * singleton. It then drives the Java AdManager for banner, interstitial and rewarded ads.
 * initialize must run first, because it assigns admanager, interad and adview, which the other
 * methods use. Most Java calls are posted to the Android UI thread with runOnUiThread, and the
 * IEnumerator methods are coroutines that poll a flag set by that runnable before reporting its
 * result through a callback.
 */
using ConfigUtility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
namespace ConfigUtility
{
    public class ConfigUtilityClient
    {
       /// <summary>
       /// getLocalConfig lists these as index 1, then 2, then 0, with the fbbanner entries between
       /// them, so array index is not list position.
       /// </summary>
       public static string[] BannerADID = new string[] {
           "YOUR_ADMOB_BANNER_ID_0",//0
	       "YOUR_ADMOB_BANNER_ID_1",//1
            "YOUR_ADMOB_BANNER_ID_2",//2
        };
       public static string[] fbbanner = new string[] {
            "YOUR_FB_BANNER_PLACEMENT_ID_0",

			"YOUR_FB_BANNER_PLACEMENT_ID_1"

		};
        /// <summary>
        /// getLocalConfig lists these as index 1, 2, then 0, with fbinter entries between and after
        /// them.
        /// </summary>
        public static string[] InterADID = new string[] {
            "YOUR_ADMOB_INTERSTITIAL_ID_0",
		    "YOUR_ADMOB_INTERSTITIAL_ID_1",
			"YOUR_ADMOB_INTERSTITIAL_ID_2",
		};
        public static string[] fbinter = new string[] {
            "YOUR_FB_INTERSTITIAL_PLACEMENT_ID_0",
			"YOUR_FB_INTERSTITIAL_PLACEMENT_ID_1",

			"YOUR_FB_INTERSTITIAL_PLACEMENT_ID_2"

		};

        public static string RewardADID = "YOUR_ADMOB_REWARDED_ID";
        public static string fbreward = "YOUR_FB_REWARDED_PLACEMENT_ID";
        /// <summary>
        /// Cast to int before it is passed to the Java banner view, so Top sends 1 and Bottom sends
        /// 2.
        /// </summary>
        public enum BannerPosition
        {
            Top = 1,
            Bottom = 2,
        };

        /// <summary>
        /// Cast to int and sent to AdManager.setPreferedBannerSize during initialize; the
        /// constructor's default, Banner_Smart, is sent as 1.
        /// </summary>
        public enum BannerSize
        {
            Banner_Smart = 1,
            Banner_Height_50 = 2,
            Banner_Height_90 = 3,

        }
        /// <summary>
        /// admanager, adview and interad are assigned only in initialAdManager and stay null until
        /// initialize has run, so every method that uses them requires initialize first.
        /// </summary>
        private AndroidJavaClass admanager;
        private AndroidJavaObject adview;
        private AndroidJavaObject interad;
        /// <summary>
        /// Created in initialAdManager and handed to the Java load calls; subscribe to their events
        /// after initialize, because each initialize replaces them with new instances.
        /// </summary>
        public InterstitialAdListener interadListener;
        public BannerAdListener bannerListener;
        public RewardedVideoAdListener rewardListener;
        /// <summary>
        /// Starts signaled; CleanUp resets it and then blocks on it until the UI-thread runnable
        /// signals that teardown is done.
        /// </summary>
        private ManualResetEvent _mre = new ManualResetEvent(true);
        private BannerSize preferedBannerSize;
        public ConfigUtilityClient()
        {
            preferedBannerSize = BannerSize.Banner_Smart;
        }
        /// <summary>
        /// Only initialAdManager reads this value, so a size set after initialize never reaches the
        /// Java side.
        /// </summary>
        public void setPreferedBannerSize(BannerSize size)
        {
            preferedBannerSize = size;
        }
        public void initialize()
        {
            // Turns off Unity's JNI helper debug logging.
            AndroidJNIHelper.debug = false;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // The config, whose keys include "banner" and "inter", is handed over before AdManager
            // is asked for ads under those names.
            this.initialConfigUtility(activity);
            this.initialAdManager(activity);
        }
        /// <summary>
        /// Builds a JSON string of the shape {"ad":{"banner":...,"inter":...,"_rewarded":...}},
        /// where each section has type "priority" and an "ad" array of entries in the order they
        /// are added; the string is also written to the Unity log.
        /// </summary>
        private string getLocalConfig()
        {
            JSONObject ad_array = new JSONObject();
            JSONObject jb1 = new JSONObject();
            jb1.AddField("type", "google");
            jb1.AddField("id", BannerADID[1]);
            // Banner entries carry a valid value of 30; interstitial and rewarded entries carry
            // none.
            jb1.AddField("valid", 30);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "facebook");
            jb1.AddField("id", fbbanner[0]);
            jb1.AddField("valid", 30);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "google");
            jb1.AddField("id", BannerADID[2]);
            jb1.AddField("valid", 30);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "facebook");
            jb1.AddField("id", fbbanner[1]);
            jb1.AddField("valid", 30);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "google");
            jb1.AddField("id", BannerADID[0]);
            jb1.AddField("valid", 30);
            ad_array.Add(jb1);
            JSONObject banner_ad = new JSONObject();
            banner_ad.AddField("type", "priority");
            banner_ad.AddField("ad", ad_array);
            // ad_array and jb1 are pointed at fresh objects, so the banner list already stored in
            // banner_ad is left unchanged.
            ad_array = new JSONObject();
            jb1 = new JSONObject();


            // Interstitial order: InterADID[1], InterADID[2], fbinter[0], fbinter[1],
            // InterADID[0], fbinter[2].
            jb1.AddField("type", "google");
            jb1.AddField("id", InterADID[1]);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "google");
            jb1.AddField("id", InterADID[2]);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "facebook");
            jb1.AddField("id", fbinter[0]);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "facebook");
            jb1.AddField("id", fbinter[1]);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "google");
            jb1.AddField("id", InterADID[0]);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "facebook");
            jb1.AddField("id", fbinter[2]);
            ad_array.Add(jb1);
            JSONObject inter_ad = new JSONObject();
            inter_ad.AddField("type", "priority");
            inter_ad.AddField("ad", ad_array);



            ad_array = new JSONObject();
            jb1 = new JSONObject();
            // The rewarded list puts the facebook entry before the google one.
            jb1.AddField("type", "facebook");
            jb1.AddField("id", fbreward);
            ad_array.Add(jb1);
            jb1 = new JSONObject();
            jb1.AddField("type", "google");
            jb1.AddField("id", RewardADID);
            ad_array.Add(jb1);

            JSONObject reward_ad = new JSONObject();
            reward_ad.AddField("type", "priority");
            reward_ad.AddField("ad", ad_array);



            JSONObject json = new JSONObject();
            json.AddField("banner", banner_ad);
            json.AddField("inter", inter_ad);
            json.AddField("_rewarded", reward_ad);
            JSONObject jret = new JSONObject();
            jret.AddField("ad", json);
            Debug.Log(jret.ToString());
            return jret.ToString();
        }

        /// <summary>
        /// Gets the Java ConfigUtility singleton and initializes it with the activity, the name
        /// "adconfig.example", the local JSON and an ArrayList of four parser instances, then calls
        /// checkConfigUD.
        /// </summary>
        private void initialConfigUtility(AndroidJavaObject activity)
        {
            AndroidJavaClass configUtilityClass = new AndroidJavaClass("com.utility.ConfigUtility");

            AndroidJavaObject util = configUtilityClass.CallStatic<AndroidJavaObject>("getInstance");
            AndroidJavaObject parserList = new AndroidJavaObject("java.util.ArrayList");
            AndroidJavaObject googleAdParser = new AndroidJavaObject("com.utility.ad.google.GoogleAdAdParser");
            // ArrayList.add returns a boolean, so Call<bool> matches the Java signature.
            parserList.Call<bool>("add", googleAdParser);
            AndroidJavaObject priorityAdParser = new AndroidJavaObject("com.utility.ad.parser.PriorityAdParser");
            parserList.Call<bool>("add", priorityAdParser);
            AndroidJavaObject facebookAdParser = new AndroidJavaObject("com.utility.ad.facebook.FacebookAdParser");
            parserList.Call<bool>("add", facebookAdParser);
            AndroidJavaObject chartboostAdParser = new AndroidJavaObject("com.utility.ad.chartboost.ChartboostAdParser");
            parserList.Call<bool>("add", chartboostAdParser);
            util.Call("initialize", activity, "adconfig.example", this.getLocalConfig(), parserList);
            
            util.Call("checkConfigUD", activity);

        }
        private void initialAdManager(AndroidJavaObject activity)
        {
            admanager = new AndroidJavaClass("com.utility.ad.AdManager");
            // Sent before the banner view below is constructed.
            admanager.CallStatic("setPreferedBannerSize", (int)preferedBannerSize);
            interadListener = new InterstitialAdListener();
            bannerListener = new BannerAdListener();
            rewardListener = new RewardedVideoAdListener();
            // Looked up under the "inter" key used in the local config; if this returns null,
            // LoadInterstitial does nothing and both interstitial coroutines report false.
            interad = admanager.CallStatic<AndroidJavaObject>("getInterstitialAd", "inter");
            // The banner client is bound to the "banner" config key and the activity.
            adview = new AndroidJavaObject("com.utility.unity.plugin.AdViewClient", "banner", activity, 0x00000002);
            // Runs AdManager's onCreate, onStart and onResume in that order on the UI thread;
            // CleanUp runs the reverse sequence.
            AndroidJavaRunnable runnable = delegate ()
            {
                admanager.CallStatic("onCreate", activity);
                admanager.CallStatic("onStart", activity);
                admanager.CallStatic("onResume", activity);
            };
            activity.Call("runOnUiThread", runnable);
        }
        /// <summary>
        /// Returns at once; the outcome arrives later through interadListener's OnSuccess or
        /// OnFailure events.
        /// </summary>
        public void LoadInterstitial()
        {
            if (interad != null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaRunnable runnable = delegate ()
                {
                    interad.Call("load", interadListener);
                };
                activity.Call("runOnUiThread", runnable);

            }
        }

        /// <summary>
        /// Posts isLoaded to the UI thread, yields one frame at a time until the runnable sets
        /// finished, then passes the captured value to result. With a null result, it posts the
        /// check and ends without waiting.
        /// </summary>
        public IEnumerator IsInterstitialLoaded(int placeid, Action<bool> result)
        {
            if (interad == null)
            {
                Debug.Log("initial error");
                if (result != null)
                    result(false);
                yield break;
            }
            // Captured by the runnable: the UI thread writes them, and this coroutine reads them
            // on later frames.
            bool loaded = false;
            bool finished = false;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaRunnable runnable = delegate ()
            {
                loaded = interad.Call<bool>("isLoaded");

                finished = true;
            };
            activity.Call("runOnUiThread", runnable);
            if (result != null)
            {
                while (!finished)
                    yield return null;
                result(loaded);
            }
        }
        /// <summary>
        /// Shows through AdManager.showInterAd with the "inter" name and placeid rather than
        /// through interad. It yields one extra frame after reporting, both on success and in the
        /// null-interad case.
        /// </summary>
        public IEnumerator ShowInterstitial(int placeid, Action<bool> result)
        {
            if (interad == null)
            {
                Debug.Log("initial error");
                if (result != null)
                    result(false);
                yield return null;
                yield break;
            }
            bool succ = false;
            bool finished = false;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaRunnable runnable = delegate ()
            {
                succ = admanager.CallStatic<bool>("showInterAd", "inter", placeid);
                // Sends the result text to testEvent.Gaevent from the UI thread.
                testEvent.Gaevent("加载结果:" + (succ ? "true" : "false"));

                finished = true;
            };
            activity.Call("runOnUiThread", runnable);
            if (result != null)
            {
                while (!finished)
                    yield return null;
                result(succ);
            }
            yield return null;
        }

        /// <summary>
        /// Sets the position before the load request, and load results go to bannerListener.
        /// </summary>
        public void ShowBanner(int placeid, BannerPosition pos)
        {
            adview.Call("setPosition", (int)pos);
            adview.Call("load", bannerListener);


        }
        public void SetBannerPosition(int placeid, BannerPosition pos)
        {
            adview.Call("setPosition", (int)pos);

        }
        public void SetBannerVisibility(bool show)
        {
            // Called on the calling thread directly, not through runOnUiThread, as are the other
            // adview calls above.
            adview.Call("setVisibility", show);

        }
        /// <summary>
        /// Uses the same post-and-poll pattern as IsInterstitialLoaded, but has no null guard, so
        /// initialize must have run.
        /// </summary>
        public IEnumerator IsRewardLoaded(Action<bool> result)
        {
            bool loaded = false;
            bool finished = false;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaRunnable runnable = delegate ()
            {
                loaded = admanager.CallStatic<bool>("isRewardAdLoaded");
                finished = true;
            };
            activity.Call("runOnUiThread", runnable);
            if (result != null)
            {
                while (!finished)
                    yield return null;
                result(loaded);
            }
        }

        /// <summary>
        /// Load results come back through rewardListener's events.
        /// </summary>
        public void LoadRewardVideo()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaRunnable runnable = delegate ()
            {
                admanager.CallStatic("loadRewardAd", rewardListener);
            };
            activity.Call("runOnUiThread", runnable);

        }

        /// <summary>
        /// Reports whether showReward returned true; the reward itself is signaled separately
        /// through rewardListener.
        /// </summary>
        public IEnumerator ShowRewardAd(Action<bool> result)
        {
            bool show = false;
            bool finished = false;
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaRunnable runnable = delegate ()
            {
                show = admanager.CallStatic<bool>("showReward");
                finished = true;
            };
            activity.Call("runOnUiThread", runnable);
            if (result != null)
            {
                while (!finished)
                    yield return null;
                result(show);
            }
        }

        /// <summary>
        /// Destroys the banner on the calling thread, then blocks until the UI thread has run
        /// onPause, onStop and onDestroy. _mre starts signaled, so it is reset first; otherwise
        /// WaitOne would return at once.
        /// </summary>
        public void CleanUp()
        {
            adview.Call("destroy");
            _mre.Reset();
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaRunnable runnable = delegate ()
            {
                admanager.CallStatic("onPause", activity);
                admanager.CallStatic("onStop", activity);
                admanager.CallStatic("onDestroy", activity);
                this._mre.Set();
            };
            activity.Call("runOnUiThread", runnable);
            this._mre.WaitOne();

        }
    }
}
