using System;

namespace Server.Data
{
    // Notification text for Days; "x" uses the language key.
    [Serializable]
    public class NotificationItemBean
    {
        public string Days;
        public PopupitemBean Sentence;
    }
}
