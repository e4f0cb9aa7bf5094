/*
 * Ad formats, named in ad event reports by their enum names.
 */
namespace Assets.Scripts.Enums
{
    public enum AdType
    {
        Banner,
        Interstitial,
        RewardedVideo
    }
}
