/*
 * One entry of gathered resources and taps; ProfileHelper adds to the last entry.
 */
namespace Assets.Scripts.Data
{
    public class StatisticsData
    {
        public double Credits;
        public double Iron;
        public double Concrete;
        public long Taps;
    }
}
