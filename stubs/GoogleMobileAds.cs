// Stand-in for the Google Mobile Ads service: an interstitial loads on the next frame and is
// shown by printing its unit id; there is no ad server here.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd {
        readonly string _adUnitId;
        int _requestFrame;
        public event EventHandler<EventArgs> OnAdLoaded;
        public InterstitialAd(string adUnitId) { _adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) {
            _requestFrame = Time.frameCount;
            Application.onBeforeRender += Loaded;
        }
        void Loaded() {
            if (Time.frameCount == _requestFrame) return;
            Application.onBeforeRender -= Loaded;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
        public void Show() => Debug.Log("AdMob interstitial: " + _adUnitId);
        public void Destroy() => Application.onBeforeRender -= Loaded;
    }
}
