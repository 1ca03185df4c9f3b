/*
 * The hint-price test record held by StrategiesBean.Test_HintPirce: a country string, GA_number
 * and a list of prices.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Hint price A/B test.
    [Serializable]
    public class TestHintPirceBean
    {
        public string Country;
        public int GA_number;
        public List<int> Price;
    }
}
