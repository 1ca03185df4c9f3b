// Stand-in for the game server's purchase check (WordServer/space.php): a licence-like check that stays in force.
using System.Net;
using System.Text;

public static partial class GameServer
{
    // Takes inapp_purchase_data and inapp_data_signature (base64) and verifies nothing: every purchase is answered "no".
    static Reply PurchaseCheck(HttpListenerRequest req)
    {
        return new Reply { Body = Encoding.UTF8.GetBytes("no") };
    }
}
