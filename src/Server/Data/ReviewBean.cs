using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Rate prompts; TypeArr is indexed by review type 0..2.
    [Serializable]
    public class ReviewBean
    {
        public List<ReviewItemBean> TypeArr;
        public List<string> Content;
    }
}
