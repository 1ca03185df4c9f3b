// Stand-in for the game's own server (WordServer): answers the game's HTTP requests on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static partial class GameServer
{
    // Files served here sit beside the program (copied to the output by Server.csproj).
    static readonly string DataDir = AppContext.BaseDirectory;
    static readonly byte[] Bom = { 0xEF, 0xBB, 0xBF };

    // path -> handler; later routes (purchase check, cloud save, gift code) go beside these.
    static readonly Dictionary<string, Func<HttpListenerRequest, Reply>> Routes = new Dictionary<string, Func<HttpListenerRequest, Reply>>
    {
        ["/WordServer/space_config.json"] = Config,
        ["/WordServer/space_test.json"] = Config,
        ["/cgi-bin/WordServer/space.py"] = CloudSave,
        ["/cgi-bin/WordServer/giftcode.py"] = GiftCode,
        ["/WordServer/space.php"] = PurchaseCheck,
    };

    class Reply
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = Array.Empty<byte>();
    }

    // The remote config; the client always drops the first 3 bytes, so it is sent after a BOM.
    static Reply Config(HttpListenerRequest req)
    {
        byte[] json = File.ReadAllBytes(Path.Combine(DataDir, "space_config.json"));
        if (json.Length >= 3 && json[0] == Bom[0] && json[1] == Bom[1] && json[2] == Bom[2])
            json = json[3..];
        var body = new byte[Bom.Length + json.Length];
        Bom.CopyTo(body, 0);
        json.CopyTo(body, Bom.Length);
        return new Reply { ContentType = "application/json", Body = body };
    }

    static int Main(string[] args)
    {
        string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        int port = string.IsNullOrEmpty(portText) ? 8930 : int.Parse(portText);
        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
        using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, ctx => { ctx.Cancel = true; stop.Set(); });
        using (Start(port))
        {
            Console.WriteLine("[server] listening on http://127.0.0.1:" + port + "/");
            stop.Wait();
        }
        Console.WriteLine("[server] stopped");
        return 0;
    }

    // Serves on 127.0.0.1:port until the returned handle is disposed (the tests run it in-process).
    public static IDisposable Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { break; }
                Handle(ctx);
            }
        });
        return listener;
    }

    static void Handle(HttpListenerContext ctx)
    {
        Reply reply;
        try
        {
            reply = Routes.TryGetValue(ctx.Request.Url.AbsolutePath, out var route)
                ? route(ctx.Request)
                : new Reply { Status = 404, Body = Encoding.UTF8.GetBytes("not found") };
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("[server] " + e);
            reply = new Reply { Status = 500, Body = Encoding.UTF8.GetBytes("error") };
        }
        Console.WriteLine("[server] " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + reply.Status);
        try
        {
            ctx.Response.StatusCode = reply.Status;
            ctx.Response.ContentType = reply.ContentType;
            ctx.Response.ContentLength64 = reply.Body.Length;
            ctx.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            ctx.Response.Close();
        }
        catch (Exception e) { Console.Error.WriteLine("[server] " + e.Message); }
    }
}
