/*
 * Reads and changes the current profile. Each Add method raises a resource or the population,
 * optionally also adds to the latest statistics entry, then flags a save and optionally refreshes
 * the UI. GetStatistics sums all entries, and the other helpers read the level and town index or
 * clear the ban.
 */
using System.Linq;
using Assets.Scripts.Data;
using Assets.Scripts.Interface;

namespace Assets.Scripts.PlayerProfile
{
    public static class ProfileHelper
    {
        public static void AddCredits(double value, bool refresh, bool statistics)
        {
            Profile.Instance.Resources.Credits += value;
            if (statistics)
                GetToday().Credits += value;
            Changed(refresh);
        }

        public static void AddIron(double value, bool refresh, bool statistics)
        {
            Profile.Instance.Resources.Iron += value;
            if (statistics)
                GetToday().Iron += value;
            Changed(refresh);
        }

        public static void AddConcrete(double value, bool refresh, bool statistics)
        {
            Profile.Instance.Resources.Concrete += value;
            if (statistics)
                GetToday().Concrete += value;
            Changed(refresh);
        }

        public static void AddPopulation(double value, bool refresh, bool statistics)
        {
            Profile.Instance.Population += value;
            Changed(refresh);
        }

        public static void UnBan()
        {
            Profile.Instance.Banned = false;
        }

        public static StatisticsData GetStatistics()
        {
            var statistics = Profile.Instance.Statistics;
            // Each field is summed over all entries, so an empty list gives zeros.
            return new StatisticsData
            {
                Credits = statistics.Sum(i => i.Credits),
                Iron = statistics.Sum(i => i.Iron),
                Concrete = statistics.Sum(i => i.Concrete),
                Taps = statistics.Sum(i => i.Taps)
            };
        }

        public static int GetTownLevel()
        {
            return Profile.Instance.Level;
        }

        public static string GetSplitTestGroup()
        {
            // Even town indices fall into group A and odd ones into B, so index 3 gives B; a
            // negative odd index gives a remainder of -1, which also means B.
            return Profile.Instance.TownIndex.Long % 2 == 0 ? "A" : "B";
        }

        private static StatisticsData GetToday()
        {
            var statistics = Profile.Instance.Statistics;
            // An empty list gets a first entry, so adding statistics always has an entry to
            // update.
            if (statistics.Count == 0)
                statistics.Add(new StatisticsData());
            return statistics[statistics.Count - 1];
        }

        private static void Changed(bool refresh)
        {
            // Any change marks the profile for AutoSave to write on its next Update.
            AutoSave.NeedSave = true;
            if (refresh)
                UI.Refresh();
        }
    }
}
