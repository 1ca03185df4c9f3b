// Stand-in for the game server's gift codes (cgi-bin/WordServer/giftcode.py): codes and coins from giftcodes.txt.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

public static partial class GameServer
{
    // A known code answers its coins as the Python 2 server printed them ({'coins': 500L}); anything else an error.
    static Reply GiftCode(HttpListenerRequest req)
    {
        string code = req.QueryString["code"] ?? "";
        string coins = File.ReadAllLines(Path.Combine(DataDir, "giftcodes.txt"))
            .Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            .Where(p => p.Length == 2 && p[0] == code).Select(p => p[1]).FirstOrDefault();
        return new Reply { Body = Encoding.UTF8.GetBytes(coins == null ? "{'error': 'wrong code'}" : "{'coins': " + coins + "L}") };
    }
}
