/*
 * When the "inicio" or "gameOver" scene is loaded, sets the ad unit ids and prepares ads through
 * GoogleMobileAdsPlugin. A banner is created, requested and hidden, and an interstitial is created
 * and requested for PlayerController.gameOver() to show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class propaganda : MonoBehaviour {

    public string PublisherIdInt;
    public string PublisherIdBanner;

    // Use this for initialization
    void Start () {
        Scene cenaInicio = SceneManager.GetSceneByName("inicio");
        Scene cenaGameOver = SceneManager.GetSceneByName("gameOver");
        // In any other scene Start does nothing.
        if (cenaInicio.isLoaded || cenaGameOver.isLoaded)
        {
            PublisherIdInt = "YOUR_INTERSTITIAL_AD_UNIT_ID";
            PublisherIdBanner = "YOUR_BANNER_AD_UNIT_ID";

            GoogleMobileAdsPlugin.CreateBannerView(PublisherIdBanner, GoogleMobileAdsPlugin.AdSize.Banner, false);
            GoogleMobileAdsPlugin.RequestBannerAd(true);
            GoogleMobileAdsPlugin.HideBannerView();

            GoogleMobileAdsPlugin.CreateInterstitial(PublisherIdInt);
            GoogleMobileAdsPlugin.RequestInterstitial(true);


        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
