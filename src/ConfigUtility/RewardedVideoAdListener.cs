using System;
using UnityEngine;

namespace ConfigUtility
{
	// RewardedAd.Listener
	public class RewardedVideoAdListener : AndroidJavaProxy
	{
		/// <summary>
		/// Proxy for the native rewarded-ad listener interface. The method names below must match
		/// the Java interface exactly.
		/// </summary>
		public RewardedVideoAdListener() : base ("com.utility.ad.rewarded.RewardedAdListener")
		{}
		// Successfully loaded the Rewarded Ad.
		public event EventHandler<EventArgs> OnSuccess;

		// Failed to load the Rewarded Ad.
		public event EventHandler<EventArgs> OnFailure;

		// Rewarded Ad has been presented inside the app.
		public event EventHandler<EventArgs> OnShow;
        // User is granted the reward. This only signifies that the user is now eligable for the reward not that they have cashed in the reward.
        public event EventHandler<EventArgs> OnFinishWithReward;
        // User clicked on the Rewarded Ad.
        public event EventHandler<EventArgs> OnClick;

		// OnDismiss called when ad is dismissed.
		public event EventHandler<EventArgs> OnDismiss;

		/********************** Listener Methods **********************/

		public void onSuccess (AndroidJavaObject rewardedAd)
		{
			if (OnSuccess != null)
				OnSuccess (this, EventArgs.Empty);
		}

		public void onFailure (AndroidJavaObject rewardedAd)
		{
			if (OnFailure != null)
				OnFailure (this, EventArgs.Empty);
		}

		/// <summary>
		/// Handlers get an AdLoadedEventArgs carrying the source and id of the ad that showed.
		/// </summary>
		public void onShow (AndroidJavaObject rewardedAd, String source,String id)
		{
            if (OnShow != null)
				OnShow (this, new AdLoadedEventArgs {Source = source,Id=id});
		}

        /// <summary>
        /// Private like onClick. The proxy still calls it by name, and this is the only place where
        /// the reward becomes due.
        /// </summary>
        void onFinishWithReward(AndroidJavaObject rewardedAd)
        {
            if(OnFinishWithReward != null)
                OnFinishWithReward(this, EventArgs.Empty);
        }

        void onClick (AndroidJavaObject rewardedAd)
		{
			if (OnClick != null)
				OnClick (this, EventArgs.Empty);
		}

		public void onDismiss (AndroidJavaObject rewardedAd)
		{
			if (OnDismiss != null)
				OnDismiss (this, EventArgs.Empty);
		}
	}
}
