using System;

namespace Server.Data
{
    // Remote or local config: the update notice and the strategies.
    [Serializable]
    public class ConfigClass
    {
        public UpdateBean Update;
        public StrategiesBean Strategies;
    }
}
