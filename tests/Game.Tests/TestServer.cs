// The game-server stand-in, run in-process on a free loopback port; GAME_SERVER points the game at it.
using System;
using System.Net;
using System.Net.Sockets;

public sealed class TestServer : IDisposable
{
    readonly IDisposable running;

    public TestServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        running = GameServer.Start(port);
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
    }

    // No server: requests to the game's address are refused.
    public static void Stopped()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
    }

    public void Dispose()
    {
        running.Dispose();
        Stopped();
    }
}
