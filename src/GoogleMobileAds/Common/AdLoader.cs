using System;
using System.Collections.Generic;
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for an ad loader. LoadAd returns nothing, so the outcome is reported only
    /// through these two events.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Attach handlers before calling LoadAd so that no outcome goes unheard.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    // Defines the CustomNativeTemplateAd used in the Native API.
    public interface ICustomNativeTemplateClient
    {
        // Gets the template Id of the CustomNativeTemplateAd that is loaded.
        string GetTemplateId();

        // Gets the image byte array for the specified key.
        byte[] GetImageByteArray(string key);

        // Gets the list of all available asset names in the CustomNativeTemplateAd.
        List<string> GetAvailableAssetNames();

        // Gets the string for the specified key.
        string GetText(string key);

        // Indicates a click for the asset with the specified key.
        void PerformClick(string assetName);

        // Records an impression for the CustomNativeTemplateAd.
        void RecordImpression();
    }
}
