using System;
using System.Collections.Generic;

namespace Server.Data
{
    // Notification days (comma lists) and texts.
    [Serializable]
    public class NotificationBean
    {
        public string BarDays;
        public string BannerDays;
        public List<NotificationItemBean> Content;
    }
}
