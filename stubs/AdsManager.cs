// Stand-in for the game's front to its ad networks and for the Unity Ads service: no ad network is
// reached here. Each request prints which ad was asked for, and none is shown.
using UnityEngine;

public class AdsManager {
	public static AdsManager instance = new AdsManager ();

	public void HideBanner () { Debug.Log ("ad: HideBanner"); }
	public void ShowInterstitial () { Debug.Log ("ad: ShowInterstitial"); }
	public void ShowAppLovin () { Debug.Log ("ad: ShowAppLovin"); }
	public void ShowUnityAd () { Debug.Log ("ad: ShowUnityAd"); }
	public void ShowChartBoost () { Debug.Log ("ad: ShowChartBoost"); }
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		// No ad is ready unless a test sets this itself.
		public static bool ready;
		public static bool IsReady () { return ready; }
	}
}
