/*
 * A pair of integer X and Y coordinates, both zero by default.
 */
namespace Assets.Scripts.Common
{
    public struct Position
    {
        public int X;
        public int Y;
    }
}
