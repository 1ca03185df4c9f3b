using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Special offer time A/B test; Type in minutes.
    [Serializable]
    public class SpecialOfferTimeTestBean
    {
        public string Country;
        public int GA_Number;
        public int TestType;
        public List<int> Type;
    }
}
