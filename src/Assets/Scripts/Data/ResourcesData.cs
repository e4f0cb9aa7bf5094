/*
 * The resource amounts of a profile, each a Number starting at zero.
 */
using Assets.Scripts.Common;

namespace Assets.Scripts.Data
{
    public class ResourcesData
    {
        public Number Credits;
        public Number Iron;
        public Number Concrete;
        public Number GoldKeys;
        public Number RubyKeys;
    }
}
