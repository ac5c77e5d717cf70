/*
 * Contract for a platform interstitial ad client. It has methods to create a client for an ad unit
 * id, load a request, check readiness, show it and destroy it, and events that report load, load
 * failure, opening, closing and leaving the app.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface IInterstitialClient
    {
        // Arguments: Interstitial
        event EventHandler<EventArgs> OnAdLoaded;

        // Arguments: Interstitial, Error string
        event EventHandler<AdFailedToLoadEventArgs>
            OnAdFailedToLoad;

        // Arguments: Interstitial
        event EventHandler<EventArgs> OnAdOpening;

        // Arguments: Interstitial
        event EventHandler<EventArgs> OnAdClosed;

        // Arguments: Interstitial
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
