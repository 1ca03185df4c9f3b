using System;
using UnityEngine;

namespace ConfigUtility
{
	// BannerAd.Listener
	public class BannerAdListener : AndroidJavaProxy
	{
		/// <summary>
		/// Proxy for the native banner listener interface. The native side calls the lower-case
		/// methods by name.
		/// </summary>
		public BannerAdListener() : base ("com.utility.ad.banner.BannerAdListener")
		{}

		// Successfully loaded the banner.
		public event EventHandler<EventArgs> OnSuccess;

		// Failed to load the banner.
		public event EventHandler<EventArgs> OnFailure;

		// The banner has been shown.
		public event EventHandler<EventArgs> OnShow;

		// User clicked on the banner.
		public event EventHandler<EventArgs> OnClick;

		/********************** Listener Methods **********************/

		public void onSuccess (AndroidJavaObject bannerAd)
		{
			Debug.Log("banner ad loaded");
			if (OnSuccess != null)
				OnSuccess (this, EventArgs.Empty);
		}

		public void onFailure (AndroidJavaObject bannerAd)
		{
			Debug.Log("banner ad failed to load");
			if (OnFailure != null)
				OnFailure (this, EventArgs.Empty);
		}

		public void onShow (AndroidJavaObject bannerAd, String source, String id)
		{
			if (OnShow != null)
				OnShow (this, new AdLoadedEventArgs {Source = source, Id = id});
		}

		void onClick (AndroidJavaObject bannerAd)
		{
			if (OnClick != null)
				OnClick (this, EventArgs.Empty);
		}
	}
}
