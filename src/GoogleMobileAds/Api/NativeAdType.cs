namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A <see cref="NativeAd"/> component type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Indicates a custom template asset type.
        /// </summary>
        CustomTemplate
    }
}
