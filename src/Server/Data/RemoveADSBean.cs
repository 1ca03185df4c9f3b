/*
 * A serializable record held by StrategiesBean.RemoveADS: a popup count, separate Nomal and Test
 * settings, and the test's date and country.
 */
using System;

namespace Server.Data
{
    // Remove-ads popup strategy.
    [Serializable]
    public class RemoveADSBean
    {
        public int PopupTimes;
        public RemoveAdsitemBean Nomal;
        public RemoveAdsitemBean Test;
        public string TestDate;
        public string TestCountry;
    }
}
