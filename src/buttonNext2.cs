using UnityEngine;
using GoogleMobileAds.Api;

public class buttonNext2 : MonoBehaviour {
	
	private InterstitialAd interstitial;
	
	/// <summary>
	/// The click does not change the scene itself; the next scene loads from the failed or closed
	/// handler.
	/// </summary>
	private void OnClick()
	{
		// A second tap before the first ad is done would advance twice, so it is ignored.
		if (interstitial != null) return;
		string adUnitId = "YOUR_AD_UNIT_ID";
		
		interstitial = new InterstitialAd(adUnitId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		// Attach event handlers...
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdClosed += HandleOnAdClosed;
		interstitial.OnAdOpening += HandleOnAdOpening;
		
	}

    /// <summary>
    /// Moves one step along the fixed order: level1 to level2 and so on up to level6, which goes to
    /// the level map. Any other scene name loads nothing, so the current scene stays.
    /// </summary>
    public void next()
    {
        if (Application.loadedLevelName == "level1")
            Application.LoadLevel("level2");
        else
            if (Application.loadedLevelName == "level2")
                Application.LoadLevel("level3");
            else
                if (Application.loadedLevelName == "level3")
                    Application.LoadLevel("level4");
                else
                    if (Application.loadedLevelName == "level4")
                        Application.LoadLevel("level5");
                    else
                        if (Application.loadedLevelName == "level5")
                            Application.LoadLevel("level6");
                        else
                            if (Application.loadedLevelName == "level6")
                                Application.LoadLevel("levelmap");
                 
    }

	public void HandleOnAdLoaded(object sender, System.EventArgs args)
	{
		print("Interstitial loaded");
		interstitial.Show(); // we immediately show the ad when it's ready
	}
	
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Interstitial Failed to load: " + args.Message);
		interstitial.Destroy();
		next(); // if the ad was not loaded, then continue to new level or scene
		
	}
	
	public void HandleOnAdOpening(object sender, System.EventArgs args)
	{
		print("Interstitial opened");
	}
	
	/// <summary>
	/// Closing the ad and failing to load both advance, so an ad never blocks progress.
	/// </summary>
	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		print("Interstitial closed");
		interstitial.Destroy();
		next(); // the ad was shown and closed, then continue to new level or scene
	}
}
