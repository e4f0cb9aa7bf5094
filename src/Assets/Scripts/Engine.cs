/*
 * Startup opens the lowest-numbered saved town through TownLoader, or resets to a fresh profile
 * when GetTowns finds none.
 */
using System.Linq;
using Assets.Scripts.Ads;
using Assets.Scripts.Common;
using Assets.Scripts.Interface;
using Assets.Scripts.PlayerProfile;

namespace Assets.Scripts
{
    public class Engine : Script
    {
        public static Engine Instance;

        public void Awake()
        {
            Instance = this;
        }

        public void Start()
        {
            UI.TownLoader.GetTowns(towns =>
            {
                if (towns.Count == 0)
                {
                    Reset();
                    return;
                }
                UI.TownLoader.Initialize(towns);
                // Keys are compared as integers, so "2" comes before "10"; a key that is not an
                // integer makes int.Parse throw.
                UI.TownLoader.SelectTown(towns.Keys.OrderBy(int.Parse).First());
                UI.TownLoader.Load();
            });
            new FlyMobAds();
        }

        public void Reset()
        {
            // A reset keeps the current town index, or uses 0 when no profile exists yet, and
            // marks the new profile for saving.
            Profile.Instance = new Profile { TownIndex = Profile.Instance == null ? new Number(0) : Profile.Instance.TownIndex };
            Profile.Loaded = true;
            AutoSave.NeedSave = true;
            UI.Refresh();
        }
    }
}
