// Stands in for the ad plugin's AdSize, named by IGoogleMobileAdsBannerClient. No ad is shown.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
