/*
 * Serializable per-country records keyed by GA_number: hint price lists, video type lists and
 * screen-ad settings with a level range plus timed frequency items.
 */
using System;
using System.Collections.Generic;
namespace Server.Data
{
    [Serializable]
    public class Test_55_HintPirceBean
    {
        public string Country;
        public int GA_number;
         public List<int> Price;
    }

    [Serializable]
    public class Test_55_VideoBean
    {
        public string Country;
        public int GA_number;
         public List<int> Type;
    }


    [Serializable]
    public class Test55ScreenAdsBean
    {
        public string Country;
        public int GA_number;
        /// <summary>
        /// Kept as a string and not parsed here.
        /// </summary>
        public string TestLevelRange;
        public List<TestScreenItem> Type;
    }

    [Serializable]
    public class Test55ScreenItem
    {
        public int TimeInterval;
        public string LevelADsFrequency;
    }
}
