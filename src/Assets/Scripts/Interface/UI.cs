/*
 * Awake stores the TownLoader, TestTools and BuildingPage behaviours in static fields for other
 * code. Refresh writes the current profile's resources, population and energy into the Resources
 * text.
 */
using Assets.Scripts.Common;
using Assets.Scripts.PlayerProfile;
using UnityEngine.UI;

namespace Assets.Scripts.Interface
{
    public class UI : Script
    {
        public static TownLoader TownLoader;
        public static TestTools TestTools;
        public static BuildingPage BuildingPage;
        public Text Resources;

        public void Awake()
        {
            TownLoader = Find<TownLoader>();
            TestTools = Find<TestTools>();
            BuildingPage = Find<BuildingPage>();
        }

        public static void Refresh()
        {
            var profile = Profile.Instance;
            var resources = profile.Resources;
            // Profile.Instance and a UI with its Resources Text must exist, or this throws;
            // Numbers print in invariant form, for example Credits 1.5.
            Find<UI>().Resources.text = string.Format("Credits {0}, Iron {1}, Concrete {2}, Gold keys {3}, Ruby keys {4}, Population {5}, Energy {6}",
                resources.Credits, resources.Iron, resources.Concrete, resources.GoldKeys, resources.RubyKeys, profile.Population, profile.Energy);
        }
    }
}
