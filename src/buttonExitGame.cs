using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class buttonExitGame : MonoBehaviour {

	private InterstitialAd interstitial;

	private void OnClick()
	{
		// A second tap would quit while the first one's ad shows, so it is ignored.
		if (interstitial != null) return;
		string adUnitId = "YOUR_AD_UNIT_ID";

		interstitial = new InterstitialAd(adUnitId);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")		 // Simulator.
			.AddTestDevice("YOUR_TEST_DEVICE_ID").Build();  // Nexus 4

		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		// The ad gets half a second to load before the app quits.
		StartCoroutine(exitApp());
	}


	IEnumerator exitApp()
	{
		yield return new WaitForSecondsRealtime(0.5f);
		// The ad is shown only if loading finished in time, and the app quits once it is closed;
		// otherwise the app quits without one.
		if (this.interstitial != null && this.interstitial.IsLoaded())
		{
			this.interstitial.OnAdClosed += HandleOnAdClosed;
			this.interstitial.Show();
		}
		else
			Application.Quit();
	}

	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		Application.Quit();
	}

	void OnApplicationQuit()
	{
		print("Application ending after " + Time.time + " seconds");
	}
}
