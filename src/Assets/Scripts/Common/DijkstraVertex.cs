/*
 * Holds a Position, a remaining speed value and the preceding Position.
 */
namespace Assets.Scripts.Common
{
    public class DijkstraVertex
    {
        public Position Position;
        public double SpeedLeft;
        public Position Previous;
    }
}
