/*
 * Holds one shared TownParams instance, created when the class is first used.
 */
using Assets.Scripts.Data;

namespace Assets.Scripts.Processes
{
    public static class MainLoop
    {
        public static TownParams TownParams = new TownParams();
    }
}
