using System;

namespace Server.Data
{
    // One interstitial test group.
    [Serializable]
    public class TestScreenItem
    {
        public int TimeInterval;
        public string LevelADsFrequency;
    }
}
