/*
 * A serializable record held by StrategiesBean.LuckyWheel: the wheel's Cost, its RepeatRange, and
 * lists of strategy and probability entries.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Lucky wheel strategy.
    [Serializable]
    public class LuckyWheelBean
    {
        public int RepeatRange;
        public int Cost;
        public List<LuckyWheelStrategyBean> Strategy;
        public List<LuckyWheelNumBean> Probability;
    }
}
