using System;

namespace Server.Data
{
    // Video limits until Days after install.
    [Serializable]
    public class VideoitemBean
    {
        public int Days;
        public int Time_Interval;
        public int Times;
    }
}
