/*
 * Screen anchor choices for an ad, numbered from Top as zero.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center
    }
}
