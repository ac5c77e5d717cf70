/*
 * Contract for a platform ad loader. LoadAd sends a request, and the outcome arrives through a
 * failure event or a custom native template loaded event.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{

    // The client interface for AdLoader.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

}  // namespace GoogleMobileAds.Common
