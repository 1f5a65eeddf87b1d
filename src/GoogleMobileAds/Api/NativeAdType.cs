/*
 * Enumerates native ad kinds; CustomTemplate, with value zero, is its only member.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
