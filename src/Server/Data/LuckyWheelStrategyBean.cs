using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Wheel weights used for spins below RollTimes; Prob holds one weight per Probability entry.
    [Serializable]
    public class LuckyWheelStrategyBean
    {
        public int RollTimes;
        public List<int> Prob;

        // Picks an index of Probability by weight.
        public int seletItem()
        {
            int sum = 0;
            for (int i = 0; i < Prob.Count; ++i)
            {
                sum += Prob[i];
            }
            int roll = UnityEngine.Random.Range(0, sum);
            int probSum = 0;
            for (int i = 0; i < Prob.Count; ++i)
            {
                probSum += Prob[i];
                if (roll < probSum)
                {
                    return i;
                }
            }
            return Prob.Count - 1;
        }
    }
}
