/*
 * Gender values, with Unknown first and so the enum's default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }

}  // namespace GoogleMobileAds.Api
