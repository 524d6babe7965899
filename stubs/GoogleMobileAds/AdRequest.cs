// Stands in for the ad plugin's AdRequest, named by the banner and interstitial clients. No ad is requested.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
