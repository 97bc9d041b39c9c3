using UnityEngine;
using GoogleMobileAds.Api;

public class buttonGoMenu : MonoBehaviour {

	private InterstitialAd interstitial;

/// <summary>
/// The first click builds the interstitial, and later clicks are ignored; the handlers below
/// decide when the scene changes.
/// </summary>
private void OnClick()
{
	if (interstitial != null) return;
	string adUnitId = "YOUR_AD_UNIT_ID";

	interstitial = new InterstitialAd(adUnitId);

	// Create an empty ad request.
	AdRequest request = new AdRequest.Builder().Build();

	// Load the interstitial with the request.
	interstitial.LoadAd(request);
	interstitial.OnAdLoaded += HandleOnAdLoaded;
	interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
	interstitial.OnAdClosed += HandleOnAdClosed;
	interstitial.OnAdOpening += HandleOnAdOpening;
}
public void HandleOnAdLoaded(object sender, System.EventArgs args)
{
	print("Interstitial loaded");
	interstitial.Show(); // we immediately show the ad when it's ready
}

/// <summary>
/// Both this handler and the closed handler load the level map, so the player moves on with or
/// without an ad.
/// </summary>
public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
{
	print("Interstitial Failed to load: " + args.Message);
	interstitial.Destroy();
	Application.LoadLevel("levelmap"); // if the ad was not loaded, then continue to new level or scene

}

public void HandleOnAdOpening(object sender, System.EventArgs args)
{
	print("Interstitial opened");
}

public void HandleOnAdClosed(object sender, System.EventArgs args)
{
	print("Interstitial closed");
	interstitial.Destroy();
	Application.LoadLevel("levelmap"); // the ad was shown and closed, then continue to new level or scene
}
}
