/*
 * Seven PriceItemBean lists, one for each purchase group. StrategiesBean uses this type twice, as
 * SpecialOffer and as Special_Offer_LargePayUser, and getValue picks one list by group number.
 */
using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Weights of the special offers for each purchase group 1..7.
    [Serializable]
    public class SpecialOfferBean
    {
        public List<PriceItemBean> P1;
        public List<PriceItemBean> P2;
        public List<PriceItemBean> P3;
        public List<PriceItemBean> P4;
        public List<PriceItemBean> P5;
        public List<PriceItemBean> P6;
        public List<PriceItemBean> P7;

        public List<PriceItemBean> getValue(int n)
        {
            switch (n)
            {
                case 1:
                    return P1;
                case 2:
                    return P2;
                case 3:
                    return P3;
                case 4:
                    return P4;
                case 5:
                    return P5;
                case 6:
                    return P6;
            }
            // Every n outside 1 to 6 falls through to here, so 7 gives P7, and so do 0, -1 and 12.
            return P7;
        }
    }
}
