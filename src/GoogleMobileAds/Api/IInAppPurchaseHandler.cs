using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the interface for an object to handle generic in-app purchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an in-app purchase has finished.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        /// <summary>
        /// Returning false for a sku lets the handler reject that purchase.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the public key used for in-app billing.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
