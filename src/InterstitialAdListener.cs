/*
 * Receives callbacks from the Java interstitial listener through AndroidJavaProxy, matched by
 * method name, and re-raises them as C# events; onShow wraps source and id in AdLoadedEventArgs,
 * and onDismiss also clears loadflag and calls startSuccesstor.
 */
using System;
using UnityEngine;

public class InterstitialAdListener : AndroidJavaProxy {
    /// <summary>
    /// Empty default delegates let each event be raised with no subscribers without throwing.
    /// </summary>
    public event EventHandler<EventArgs> OnSuccess = delegate {};
    public event EventHandler<EventArgs> OnFailure = delegate {};
    public event EventHandler<EventArgs> OnShow = delegate {};
    public event EventHandler<EventArgs> OnDismiss = delegate {};

    public InterstitialAdListener() : base("com.utility.ad.interstitial.InterstitialAdListener") { }

    public void onSuccess(AndroidJavaObject interstitialAd) {
        OnSuccess(this, EventArgs.Empty);

        Debug.Log("Interstitial jia zai");
    }

    public void onFailure(AndroidJavaObject interstitialAd) {
        OnFailure(this, EventArgs.Empty);
    }

    public void onShow(AndroidJavaObject interstitialAd, string source, string id) {
        OnShow(this, new AdLoadedEventArgs() {
            Source = source,
            Id = id
        });
    }

    public void onDismiss(AndroidJavaObject interstitialAd) {
        OnDismiss(this, EventArgs.Empty);
        AD.ad.loadflag = false;
        Debug.Log("Interstitial bo fang");

		GameScene.single.startSuccesstor ();
    }
}
