using System;

namespace Server.Data
{
    // UFO levels for English and the other languages.
    [Serializable]
    public class UFOLevelsBean
    {
        public UFOItemBean EN;
        public UFOItemBean Other;
    }
}
