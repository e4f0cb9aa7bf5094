/*
 * The saved game state. Instance is the current profile and Loaded tells whether one has been set
 * up. ToJson serializes the public instance fields except ErrorJson, so the two static fields are
 * not saved.
 */
using System.Collections.Generic;
using Assets.Scripts.Common;
using Assets.Scripts.Data;
using Newtonsoft.Json;

namespace Assets.Scripts.PlayerProfile
{
    public class Profile
    {
        public static Profile Instance;
        public static bool Loaded;

        public Number TownIndex;
        public Number Population;
        public Number Energy;
        public Number PlaySeconds;
        public int Level = 1;
        public ResourcesData Resources = new ResourcesData();
        public List<StatisticsData> Statistics = new List<StatisticsData>();
        public BitTicketSecurityData BitTicketSecurityData = new BitTicketSecurityData();
        public bool Banned;
        /// <summary>
        /// Holds the text that failed to parse, and is ignored so it is not written back into the
        /// save.
        /// </summary>
        [JsonIgnore] public string ErrorJson;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
