// Stand-in for AdManager, the game's door to the ad services (AdMob and Unity Ads), which are not
// rebuilt here: each call says which ad it would show.
using UnityEngine;

public static class AdManager {

	public static void showAdMob() {
		Debug.Log("AdManager: an AdMob ad would show");
	}

	public static void showUnityAd() {
		Debug.Log("AdManager: a Unity ad would show");
	}
}
