/*
 * Gender options with explicit integer values, so each code stays fixed.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    };
}
