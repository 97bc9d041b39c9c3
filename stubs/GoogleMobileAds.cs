// Stand-in for the Google Mobile Ads plug-in: there is no ad server here. Banners print what they
// do; an interstitial's load answers 0.2 s later with "No fill", unless a test sets fill.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

public enum AdSize { SmartBanner }

public enum AdPosition { Top }

public class AdRequest {
    public class Builder {
        public Builder AddTestDevice(string deviceId) { return this; }
        public AdRequest Build() { return new AdRequest(); }
    }
}

public class AdFailedToLoadEventArgs : EventArgs {
    public string Message;
}

public class BannerView {
    public BannerView(string adUnitId, AdSize size, AdPosition position) { }
    public void LoadAd(AdRequest request) { }
    public void Show() { Console.WriteLine("Banner shown"); }
    public void Hide() { Console.WriteLine("Banner hidden"); }
}

public class InterstitialAd {
    // Only a test sets this: loads succeed instead of failing.
    public static bool fill;
    bool loaded;

    public event EventHandler<EventArgs> OnAdLoaded;
    public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    public event EventHandler<EventArgs> OnAdOpening;
    public event EventHandler<EventArgs> OnAdClosed;

    public InterstitialAd(string adUnitId) { }

    public void LoadAd(AdRequest request) {
        Engine.calls.Add(new Engine.Wait { due = Engine.realTime + 0.2, call = () => {
            loaded = fill;
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        } });
    }
    public bool IsLoaded() { return loaded; }

    public void Destroy() { }

    // Shows the ad, and the player closes it at once. Nothing opens once the app is quitting.
    public void Show() {
        if (Engine.quit) return;
        Console.WriteLine("Interstitial shown");
        OnAdOpening?.Invoke(this, EventArgs.Empty);
        OnAdClosed?.Invoke(this, EventArgs.Empty);
    }
}
}
