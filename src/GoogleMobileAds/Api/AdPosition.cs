namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of an ad in your application's UI.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

}  // namespace GoogleMobileAds.Api
