using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Free reward videos: pay countries and per-day limits.
    [Serializable]
    public class VideoBean
    {
        public string PayCountry;
        public int OpenStoreTimes;
        public int LevelReach;
        public int Paycoin;
        public int NoPaycoin;
        public List<VideoitemBean> Pay;
        public List<VideoitemBean> NoPay;
    }
}
