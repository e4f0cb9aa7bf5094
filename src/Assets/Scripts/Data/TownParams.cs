/*
 * Town indicators as Numbers, all zero by default; MainLoop holds one shared instance.
 */
using Assets.Scripts.Common;

namespace Assets.Scripts.Data
{
    public class TownParams
    {
        public Number Buildings;
        public Number TotalBuildings;
        public Number Power;
        public Number Unemployment;
        public Number FireHazard;
        public Number Crime;
    }
}
