/*
 * The coin amounts, hint price and reward lists of one user type, made of package strings and spin
 * reward items; plain serializable fields with no logic.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Coins and prices of one user type.
    [Serializable]
    public class Usertype
    {
        public int UFO_Coins;
        public int Init_Coins;
        public int Hint_Price;
        public List<int> LetterHints_Coins4_7;
        public List<int> Definition0_7;
        public List<string> Package_reward;
        public List<SpinRewardItemBean> Spin_Reward;
    }
}
