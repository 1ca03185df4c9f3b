/*
 * A serializable record held by StrategiesBean.FullScreenADS: three FullScreenItem lists (Test,
 * PayCountry, Other) plus the test group's country and time.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Interstitial frequency by level range.
    [Serializable]
    public class FullScreenADSBean
    {
        public string TestCountry;
        public string TestTime;
        public List<FullScreenItem> Test;
        public List<FullScreenItem> PayCountry;
        public List<FullScreenItem> Other;
    }
}
