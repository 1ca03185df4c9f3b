using System;

namespace Server.Data
{
    // Texts of the update popup.
    [Serializable]
    public class PopupBean
    {
        public PopupitemBean Title;
        public PopupitemBean Content;
        public PopupitemBean Button;
    }
}
