using System;

namespace Server.Data
{
    // Below LevelRange an ad shows every Show_PerLevel levels (0: never).
    [Serializable]
    public class FullScreenItem
    {
        public int LevelRange;
        public int Show_PerLevel;
    }
}
