/*
 * Bridges Unity to an Android ad library over JNI: initialize gets the library singleton,
 * registers two parsers, passes an inline JSON config, then loads the "inter" interstitial on the
 * Android UI thread with a shared listener. showInter posts an isLoaded check and show call to the
 * UI thread and blocks until that work finishes. Without initialize, interad stays null and
 * showInter only logs.
 */
using UnityEngine;
using System.Collections;
using System.Threading;

/**
 * 广告请求接口
 */

public class ConfigUtilityClient
{
	private static AndroidJavaObject interad;
	/// <summary>
	/// Starts signalled; showInter resets it and then waits for the UI-thread runnable to set it
	/// again.
	/// </summary>
	private static ManualResetEvent _mre = new ManualResetEvent(true);

	public static InterstitialAdListener interadListener;

	public static void initialize ()
	{
		AndroidJavaClass ConfigUtilityClass = new AndroidJavaClass("com.utility.ConfigUtility");
		AndroidJavaObject ConfigUtility = ConfigUtilityClass.CallStatic<AndroidJavaObject>("getInstance");

		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject adParsers = new AndroidJavaObject("java.util.ArrayList");
		AndroidJavaObject googleAdAdParser = new AndroidJavaObject("com.utility.ad.google.GoogleAdAdParser");
		adParsers.Call<bool>("add", googleAdAdParser);

		AndroidJavaObject priorityAdParser = new AndroidJavaObject("com.utility.ad.parser.PriorityAdParser");
		adParsers.Call<bool>("add", priorityAdParser);

		ConfigUtility.Call("initialize", currentActivity, "game-publisher.example", "{\"ad\":{\"inter\":{\"type\":\"priority\",\"ad\":[{\"type\":\"google\", \"id\":\"ca-app-pub-0000000000000000/0000000001\"},{\"type\":\"google\", \"id\":\"ca-app-pub-0000000000000000/0000000002\"},{\"type\":\"google\", \"id\":\"ca-app-pub-0000000000000000/0000000003\"}]}}}", adParsers);

		AndroidJavaClass adManager = new AndroidJavaClass("com.utility.ad.AdManager");

		interadListener = new InterstitialAdListener ();
		interad = adManager.CallStatic<AndroidJavaObject> ("getInterstitialAd", "inter");
		// Load is posted to the UI thread instead of being called here, and the listener sits in
		// the public interadListener field, where its events can be subscribed.
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
			
			interad.Call("load", interadListener);
		}));
	}



	public static void showInter() {

		_mre.Reset ();

		if (interad == null) {

			Debug.Log ("initial error");
			_mre.Set ();
			return;
		} 

		AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ac = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");

		ac.Call("runOnUiThread", new AndroidJavaRunnable(() => {
			if (interad.Call<bool>("isLoaded")) {

				AD.ad.loadflag = true;
				interad.Call<bool>("show");
			} else {
				Debug.Log ("initial not loaded");
			}
			_mre.Set ();
		}));

		 // Blocks the caller until the posted runnable has run, whether or not the ad was loaded
		 // and shown.
		 _mre.WaitOne ();
	}

}
