/*
 * One Level and Coins pair, the element type of SpecialWordBean's Test and Set lists.
 */
using System;

namespace Server.Data
{
    // Coins below Level.
    [Serializable]
    public class SpecialWorditemBean
    {
        public int Level;
        public int Coins;
    }
}
