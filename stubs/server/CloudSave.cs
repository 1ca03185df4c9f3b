// Stand-in for the game server's Facebook cloud save (cgi-bin/WordServer/space.py): one record per user id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public static partial class GameServer
{
    // port/user id -> stored record (levels, coins, iap); each running server keeps its own.
    static readonly Dictionary<string, JsonObject> Saves = new Dictionary<string, JsonObject>();

    // info = the client's encoding: base64 of the JSON with the part before the first '=' reversed, URL-escaped.
    // "login" creates a missing record and answers the stored one; "update" and "force" store the request and answer it.
    static Reply CloudSave(HttpListenerRequest req)
    {
        var body = JsonNode.Parse(Decode(req.QueryString["info"])).AsObject();
        string key = req.LocalEndPoint.Port + "/" + (string)body["id"];
        string type = (string)body["type"];
        body.Remove("id");
        body.Remove("type");
        JsonObject record;
        lock (Saves)
        {
            if (type != "login" || !Saves.ContainsKey(key)) Saves[key] = body;
            record = Saves[key];
        }
        return new Reply { Body = Encoding.UTF8.GetBytes(Encode(record.ToJsonString())) };
    }

    static string Flip(string base64)
    {
        int i = base64.IndexOf('=');
        string head = i < 0 ? base64 : base64.Substring(0, i);
        return new string(head.Reverse().ToArray()) + base64.Substring(head.Length);
    }

    static string Decode(string info) { return Encoding.UTF8.GetString(Convert.FromBase64String(Flip(info))); }

    static string Encode(string json) { return Uri.EscapeDataString(Flip(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)))); }
}
