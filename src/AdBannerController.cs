/*
 * Shows a bottom banner ad through Google Mobile Ads, then removes it together with its GameObject
 * about 30 seconds later. Start keeps the object alive across scene loads and initializes the SDK
 * before RequestBanner builds and loads the banner. Update counts the time down by frame time. The
 * timeDestroy flag makes teardown run only once. The ad event handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdBannerController : MonoBehaviour {
    public BannerView bannerView;

    /// <summary>
    /// Set when the countdown expires, so Update stops counting and the teardown is not repeated.
    /// </summary>
    private bool timeDestroy;

    /// <summary>
    /// Seconds left before teardown. At 60 fps each frame subtracts about 0.0167, so it drops below
    /// zero after roughly 1800 frames.
    /// </summary>
    float countDown = 30.0f;

    public void Start() {
        // Keeps the object, and with it the countdown, alive across scene changes.
        DontDestroyOnLoad(this.gameObject);
        getAppID();
        RequestBanner();
    }


    public void Update() {
        if (!timeDestroy) {
            countDown -= Time.deltaTime;

            if (countDown < 0) {
                timeDestroy = true;
                // Frees the banner before the controller holding this reference to it is
                // destroyed.
                bannerView.Destroy();
                Debug.Log("destroy");
                Destroy(this.gameObject);
            }
        }
    }

    public void getAppID() {
        string appId = "ca-app-pub-0000000000000000~0000000000";

        // Runs from Start before RequestBanner, so the SDK is initialized before any ad is
        // requested.
        MobileAds.Initialize(appId);
    }
    public void RequestBanner() {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        
        // Replaces any earlier banner, so repeated calls don't leave several loaded at once.
        if (this.bannerView != null) {
            this.bannerView.Destroy();
        }
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Register for ad events.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Load a banner ad.
        this.bannerView.LoadAd(request);
    }
    public void HandleAdLoaded(object sender, System.EventArgs args) {
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        // Failures are only logged, and no new request is made.
        Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args) {
        Debug.Log("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args) {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args) {
        MonoBehaviour.print("HandleAdLeftApplication event received");
}
}
