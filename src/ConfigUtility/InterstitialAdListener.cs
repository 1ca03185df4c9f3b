using System;
using UnityEngine;

namespace ConfigUtility
{
	// InterstitialAd.Listener
	public class InterstitialAdListener : AndroidJavaProxy
	{
		/// <summary>
		/// Proxy for the native interstitial listener interface. The native side calls the
		/// lower-case methods, so their names and parameter lists must match the Java interface.
		/// </summary>
		public InterstitialAdListener() : base ("com.utility.ad.interstitial.InterstitialAdListener")
		{}

		// Successfully loaded the Interstitial Ad.
		public event EventHandler<EventArgs> OnSuccess;

		// Failed to load the Interstitial Ad.
		public event EventHandler<EventArgs> OnFailure;

		// Interstitial Ad has been presented inside the app.
		public event EventHandler<EventArgs> OnShow;

		// User clicked on the Interstitial Ad.
		public event EventHandler<EventArgs> OnClick;

		// OnDismiss called when ad is dismissed.
		public event EventHandler<EventArgs> OnDismiss;

		/********************** Listener Methods **********************/

		public void onSuccess (AndroidJavaObject interstitialAd)
		{
            Debug.Log("inter ad loaded");
			if (OnSuccess != null)
				OnSuccess (this, EventArgs.Empty);
		}

		public void onFailure (AndroidJavaObject interstitialAd)
		{
            Debug.Log("inter ad failed to load");
			if (OnFailure != null)
				OnFailure (this, EventArgs.Empty);
		}

		/// <summary>
		/// The source and id of the ad that showed are passed in an AdLoadedEventArgs, so handlers
		/// have to cast EventArgs to read them.
		/// </summary>
		public void onShow (AndroidJavaObject interstitialAd, String source,String id)
		{
            if (OnShow != null)
				OnShow (this, new AdLoadedEventArgs {Source = source,Id=id});
		}

		/// <summary>
		/// This method is private. The proxy dispatches by name, so the native side can still
		/// invoke it.
		/// </summary>
		void onClick (AndroidJavaObject interstitialAd)
		{
			if (OnClick != null)
				OnClick (this, EventArgs.Empty);
		}

		public void onDismiss (AndroidJavaObject interstitialAd)
		{
			if (OnDismiss != null)
				OnDismiss (this, EventArgs.Empty);
		}
	}
}
