using System;

namespace Server.Data
{
    // Weight of one special offer (the weights of a list add up to 10).
    [Serializable]
    public class PriceItemBean
    {
        public int Prob;
    }
}
