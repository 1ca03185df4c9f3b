/*
 * A serializable record held by StrategiesBean.SpecialWord: Test and Set lists of level-coin
 * items, plus the test group's country and time.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Special-word coins by level.
    [Serializable]
    public class SpecialWordBean
    {
        public string TestCountry;
        public string TestTime;
        public List<SpecialWorditemBean> Test;
        public List<SpecialWorditemBean> Set;
    }
}
