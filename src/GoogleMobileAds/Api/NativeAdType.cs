/*
 * Native ad kinds; only CustomTemplate is defined, with value zero.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
