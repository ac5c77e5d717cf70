using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The keys for GetText and GetImageByteArray are the names returned by GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Gets the ad Id of the loaded ad.
        string GetTemplateId();

        // Gets the byte array for the image.
        byte[] GetImageByteArray(string key);

        // Gets a string collection of available asset names.
        List<string> GetAvailableAssetNames();

        // Gets text asset based on provided key.
        string GetText(string key);

        // perform click action
        void PerformClick(string assetName);

        /// <summary>
        /// Reports that the loaded ad was shown.
        /// </summary>
        void RecordImpression();
    }
}
