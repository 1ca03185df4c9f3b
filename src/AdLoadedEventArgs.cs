/*
 * Event data carrying the source and id of a shown interstitial.
 */
using System;

/**
 * 广告事件
 */

public class AdLoadedEventArgs : EventArgs {

	public string Source { get; set; }

	public string Id { get; set; }

}
