using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Letter hint and letter frequency price A/B test.
    [Serializable]
    public class TestItemsBean
    {
        public string Country;
        public int GA_Number;
        public int TestType;
        public List<TestItemsItemBean> Type;
    }
}
