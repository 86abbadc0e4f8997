using UnityEngine;

/// <summary>
/// Stand-in for the ad service (not in this repository): it reports the ads it would show. Ads
/// show unless remove-ads was bought.
/// </summary>
public class AdMobController : MonoBehaviour
{
    public static AdMobController Instance { get; private set; }

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowBanner()
    {
        if (IAPController.Instance.IsRemoveAds())
        {
            return;
        }

        Debug.Log("[Ads] banner");
    }

    public void ShowInterstitialAd(bool isforce)
    {
        if (IAPController.Instance.IsRemoveAds())
        {
            return;
        }

        Debug.Log("[Ads] interstitial");
    }
}
