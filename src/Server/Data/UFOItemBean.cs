using System;

namespace Server.Data
{
    // Single UFO levels, then one every Regular_LevelIntervel levels.
    [Serializable]
    public class UFOItemBean
    {
        public string SingleLevels;
        public int Regular_StartLevel;
        public int Regular_LevelIntervel;
    }
}
