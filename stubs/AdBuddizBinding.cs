// Stand-in for the AdBuddiz ad plug-in: a plain ad service that shows no ads, with the three calls the menu makes.
using UnityEngine;

public static class AdBuddizBinding
{
	public static void SetAndroidPublisherKey(string key) { }
	public static void SetIOSPublisherKey(string key) { }
	public static void CacheAds() { Debug.Log("ads: caching (stand-in, no ads are shown)"); }
}
