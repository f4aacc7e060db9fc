// Stand-in for the AdMob interstitial plug-in, an ad service that is not rebuilt here:
// the component on "AdmobVNTISInterstitialObject" only says that an interstitial ad was asked for.
using UnityEngine;

public class AdmobVNTISInterstitial : MonoBehaviour {

	public virtual void initializeInterstitial () {
		Engine.Say("interstitial ad asked for");
	}
}
