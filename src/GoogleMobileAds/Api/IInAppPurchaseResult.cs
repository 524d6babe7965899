namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A finished purchase as passed to OnInAppPurchaseFinished.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID for the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finish your purchase. Call this after you finished processing your purchase.
        /// </summary>
        void FinishPurchase();
    }
}
