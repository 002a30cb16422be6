/*
 * Loads one interstitial ad when the object wakes, then checks every frame while Common.ads is 1
 * and tries to show it. The ad is only displayed on objects tagged UI_Album or UI_Shop, each time
 * with a random chance. Once the ad has loaded, only one attempt is made, because shown is set
 * whether or not the ad appeared. Until the ad loads, each frame logs a not-ready message and
 * tries again.
 */
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;

public class Interestitial : MonoBehaviour {
	
				private InterstitialAd _interstitial;
				private AdRequest request;
	private bool is_close_interstitial = false;

	private bool shown = false;
	// Use this for initialization
	void Awake ()
	{
		this.RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!shown) {
			if (Common.ads == 1) {
				ShowInterstitial ();
			} else if (Common.ads == 0) {
				
			}
		}
	}

				public void ShowInterstitial()
				{
																if(_interstitial.IsLoaded())
																{
									
																
        		if (gameObject.tag == "UI_Album") {
						
									// Random.Range with int bounds returns 0 to 9, so the values 0
									// through 5 pass, a 6 in 10 chance.
									if (UnityEngine.Random.Range (0, 10) <= 5) {
							
												_interstitial.Show();
									}
									
						}

						if (gameObject.tag == "UI_Shop") {
						
									if (UnityEngine.Random.Range (0, 10) <= 5) {
							
												_interstitial.Show();
									}
									
						}

						shown = true;
				}
				else
				{
					UnityEngine.Debug.Log("Interstitial is not ready yet.");
				}
			}
				public void RequestInterstitial()
				{
           string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
					_interstitial = new InterstitialAd(adUnitId);
																_interstitial.LoadAd(createAdRequest());
    }

				private AdRequest createAdRequest()
				{
				return new AdRequest.Builder ().AddTestDevice (AdRequest.TestDeviceSimulator).AddTestDevice ("0123456789ABCDEF0123456789ABCDEF").AddKeyword ("game").SetGender (Gender.Male).SetBirthday (new DateTime (1985, 1, 1)).TagForChildDirectedTreatment (false).AddExtra ("color_bg", "9B30FF").Build ();
				}
}
