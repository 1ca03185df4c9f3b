using System;

namespace Server.Data
{
    // Levels and days (comma lists) at which the remove-ads popup shows.
    [Serializable]
    public class RemoveAdsitemBean
    {
        public string Level;
        public int DayLevel;
        public string Day;
    }
}
