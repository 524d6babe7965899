namespace GoogleMobileAds.Common
{
    // This is the interface for the plugin between C# and the underlying platform-
    // dependent ad implementation. This interface uses mostly simple types that
    // can be managed by the Mono framework's AOT cross-compiler for use on iOS
    // devices without Just-In-Time compilation for natively executed
    // platform-dependent code.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Sets up the native interstitial for one ad unit ID; LoadAd then requests content for it.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// ShowInterstitial should be called only once this returns true.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        /// <summary>
        /// The listener receives purchase results from the native side, and the Android public key
        /// is used for billing on Android.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
