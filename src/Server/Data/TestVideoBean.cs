/*
 * The video test record held by StrategiesBean.Test_Video: country, GA_number and TestType, with
 * the variants in the list named Type.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Reward video A/B test.
    [Serializable]
    public class TestVideoBean
    {
        public string Country;
        public int GA_number;
        public int TestType;
        public List<TestVideoItemBean> Type;
    }
}
