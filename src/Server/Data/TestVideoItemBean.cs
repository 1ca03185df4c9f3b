using System;

namespace Server.Data
{
    // One reward video test group.
    [Serializable]
    public class TestVideoItemBean
    {
        public int TimeInterval;
        public int Coins;
        public int Times;
    }
}
