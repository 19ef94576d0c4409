// Stand-in for the mobile ad service: where a banner stands on the screen.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }
}
