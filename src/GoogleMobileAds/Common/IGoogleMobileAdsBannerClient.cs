namespace GoogleMobileAds.Common
{
    // This is the interface for the plugin between C# and the underlying platform-
    // dependent ad implementation. This interface uses mostly simple types that
    // can be managed by the Mono framework's AOT cross-compiler for use on iOS
    // devices without Just-In-Time compilation for natively executed
    // platform-dependent code.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Must be called before LoadAd, ShowBannerView or HideBannerView so a native banner view
        /// exists for them to act on.
        /// </summary>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
            GoogleMobileAds.Api.AdPosition position);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        /// <summary>
        /// Frees the native banner; the client should not be used afterwards.
        /// </summary>
        void DestroyBannerView();
    }
}
