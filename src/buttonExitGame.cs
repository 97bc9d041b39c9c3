using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class buttonExitGame : MonoBehaviour {

	private InterstitialAd interstitial;

	private void OnClick()
	{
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
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
	}



	void OnApplicationQuit()
	{
		// The ad is shown only if loading finished in time; otherwise the app quits without one.
		if (this.interstitial != null && this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		print("Application ending after " + Time.time + " seconds");
	}
}
