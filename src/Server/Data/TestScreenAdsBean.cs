/*
 * The interstitial test record held by StrategiesBean.Test_FullADS: country, GA_number, TestType,
 * a level range kept as a string, and TestScreenItem entries.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Interstitial A/B test.
    [Serializable]
    public class TestScreenAdsBean
    {
        public string Country;
        public int GA_number;
        public int TestType;
        public string TestLevelRange;
        public List<TestScreenItem> Test;
    }
}
