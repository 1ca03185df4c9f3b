using System;

namespace Server.Data
{
    // Levels (comma list) at which a rate prompt of Type shows.
    [Serializable]
    public class ReviewItemBean
    {
        public string Country;
        public string Level;
        public string Type;
    }
}
