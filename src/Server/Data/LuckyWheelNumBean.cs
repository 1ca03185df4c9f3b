using System;

namespace Server.Data
{
    // One wheel prize: a coin range "min-max".
    [Serializable]
    public class LuckyWheelNumBean
    {
        public string Num;

        public int GetNum()
        {
            string[] bounds = Num.Split('-');
            return UnityEngine.Random.Range(int.Parse(bounds[0]), int.Parse(bounds[1]));
        }
    }
}
