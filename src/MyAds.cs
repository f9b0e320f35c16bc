using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ad manager. It starts the Unity Ads and AdMob SDKs and shows their interstitials.
/// </summary>
public class MyAds : MonoBehaviour
{
    public static MyAds instance;

    public static MyAds Instance
    {
        get { return instance; }
    }

    public string unityGameId;
    public string admobInterstitialId;

    InterstitialAd admobInterstitial;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Runs after the Inspector's ids are set. It starts Unity Ads and requests the AdMob interstitial.
    /// </summary>
    void Start()
    {
        Advertisement.Initialize(unityGameId);

        admobInterstitial = new InterstitialAd(admobInterstitialId);
        admobInterstitial.LoadAd(new AdRequest());
    }

    public bool IsUnityInterstitalAvailable()
    {
        return Advertisement.IsReady();
    }

    public void UnityInterstitial()
    {
        Advertisement.Show();
    }

    public bool IsAdmobInterstitalAvailable()
    {
        return admobInterstitial.IsLoaded();
    }

    public void AdmobInterstitial()
    {
        admobInterstitial.Show();
    }
}
