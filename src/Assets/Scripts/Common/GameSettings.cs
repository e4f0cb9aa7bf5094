/*
 * Static flags shared by the game; FastTap starts at 1 and the flags at false.
 */
namespace Assets.Scripts.Common
{
    public static class GameSettings
    {
        public static bool Release;
        public static int FastTap = 1;
        public static bool Master;
        public static bool BotPlaying;
    }
}
