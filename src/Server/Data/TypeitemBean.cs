using System;

namespace Server.Data
{
    // Versions (times 10, comma list) and how often to remind them; 100 forces the update.
    [Serializable]
    public class TypeitemBean
    {
        public string RemindVersion;
        public int RemindTimes;
    }
}
