/*
 * Enumerates gender values; Unknown is zero and so is the enum's default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
