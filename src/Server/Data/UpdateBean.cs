using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Update reminders and the store app id.
    [Serializable]
    public class UpdateBean
    {
        public List<TypeitemBean> Type;
        public PopupBean Popup;
        public string NewAppID;
    }
}
