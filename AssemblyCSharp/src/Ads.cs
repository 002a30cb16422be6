/*
 * Requests and loads a standard banner at the top of the screen on Awake, built from the
 * Android_Banner unit id and a default AdRequest.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour
{

    public string Android_Banner;
    public string Ios_Banner;
    BannerView bannerView;
    AdRequest Request;

    void Awake()
    {
        RequestBanner();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void RequestBanner()
    {
        bannerView = new BannerView(Android_Banner, AdSize.Banner, AdPosition.Top); 

        Request = new AdRequest.Builder().Build();

        bannerView.LoadAd(Request);
    }
}
