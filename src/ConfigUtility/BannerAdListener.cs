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

		/********************** Listener Methods **********************/

		public void onSuccess (AndroidJavaObject bannerAd)
		{
			Debug.Log("banner ad loaded");
		}

		public void onFailure (AndroidJavaObject bannerAd)
		{
			Debug.Log("banner ad failed to load");
		}

		public void onShow (AndroidJavaObject bannerAd, String source, String id)
		{
		}

		void onClick (AndroidJavaObject bannerAd)
		{
		}
	}
}
