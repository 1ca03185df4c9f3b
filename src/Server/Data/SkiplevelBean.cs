/*
 * A serializable record held by StrategiesBean.SkipLevel: a coin price, an enable value and one
 * list of ints, with no logic.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Skip-level price and enable threshold.
    [Serializable]
    public class SkiplevelBean
    {
        public int SkipLevelsCoins;
        public int SkipLevelsEnable;
        public List<int> SkipLevelsTimes_Letter_Words_X;
    }
}
