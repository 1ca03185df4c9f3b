using System;

namespace Server.Data
{
    // Settings for paying and non-paying users.
    [Serializable]
    public class UserTypesBean
    {
        public Usertype Pay_User;
        public Usertype NoPay_User;
    }
}
