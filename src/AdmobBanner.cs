/*
 * Shows one top smart banner in the scenes named MainMenu and levelmap, and hides it elsewhere or
 * when this component is disabled.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobBanner : MonoBehaviour {

	/// <summary>
	/// Static, so every instance and later scene reuses one banner.
	/// </summary>
	private static BannerView bannerView;
	private static bool hide;

	// Use this for initialization
	void Start () {

        string adUnitId = "YOUR_AD_UNIT_ID";
		hide = false;
        //Create a new bannerView
        if (bannerView== null) {

			bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Top);
		}

		AdRequest request = new AdRequest.Builder ().Build ();
		// Exact, case-sensitive name match; each matching Start loads a fresh ad.
		if (Application.loadedLevelName == "MainMenu" || Application.loadedLevelName == "levelmap") {
			bannerView.LoadAd (request);
			bannerView.Show ();
		} else {
			bannerView.Hide ();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnDisable(){
	
		// Hides without destroying, so a later Start can show it again.
		bannerView.Hide ();
	}
}
