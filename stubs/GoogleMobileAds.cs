// Stand-in for the Google Mobile Ads plug-in, an ad service that can't be reached here: it shows no real ad.
// A banner loads once Mobile Ads is initialized, and a line stands where it would show.
using System;

namespace GoogleMobileAds.Api;

public static class MobileAds {
    public static string appId;
    public static void Initialize(string appId) => MobileAds.appId = appId;
}

public class AdSize {
    public static readonly AdSize SmartBanner = new AdSize();
}

public enum AdPosition { Bottom }

public class AdRequest {
    public class Builder {
        public AdRequest Build() => new AdRequest();
    }
}

public class AdFailedToLoadEventArgs : EventArgs {
    public string Message;
}

public class BannerView {
    public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
    public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
    }

    public void LoadAd(AdRequest request) {
        if (MobileAds.appId == null) {
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Mobile Ads is not initialized" });
        } else {
            Console.WriteLine("banner ad loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    public void Destroy() {
    }
}
