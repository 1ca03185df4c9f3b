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
            string[] str = Num.Split('-');
            return UnityEngine.Random.Range(int.Parse(str[0]), int.Parse(str[1]));
        }
    }
}
