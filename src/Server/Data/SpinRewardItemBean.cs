using System;

namespace Server.Data
{
    // Spin reward: weight and coin range "min-max".
    [Serializable]
    public class SpinRewardItemBean
    {
        public int Prob;
        public string Coins;
    }
}
