using System;

namespace Server.Data
{
    // One item price test group.
    [Serializable]
    public class TestItemsItemBean
    {
        public int LH;
        public int LF;
    }
}
