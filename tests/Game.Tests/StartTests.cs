// Issue: the game boots from Splash to the start screen.
using System;
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstLaunchReachesStart2WithTheServedConfig()
    {
        using var server = new TestServer();
        using var world = new World();
        string screen = world.Boot();
        Assert.Contains("scene: Start2", screen);
        Assert.Equal(1, world.Int("Themetype"));
        Assert.True(world.Has("usertype4_0"));
        Assert.True(world.Has("Totalcoin"));
        // The served config (video reward 25) is applied and cached; the local one says 20.
        Assert.Equal(25, world.Get("chelue", "freecoin"));
        Assert.Contains("\"NoPaycoin\"", File.ReadAllText(Path.Combine(world.DataPath, "space_config")));
        // Theme_start runs on the start screen.
        Assert.Equal("Statr2", world.Get("ShareClass", "scen"));
        // Each launch is counted. The first launch of a new day past the third reports, once,
        // whether word definitions were used.
        world.Set("anzhuandate", DateTime.Now.AddDays(-5).ToShortDateString());
        world.Set("drdata", 0);
        using var second = world.Relaunch();
        Assert.Equal(2, second.Int("launch"));
        Assert.Contains("DefinitionUseOrNot:Not", second.Events);
        Assert.Equal(200, second.Int("huacipand4_3"));
    }

    [Fact]
    public void WithoutTheServerOrNetworkTheCachedOrLocalConfigIsUsed()
    {
        string data;
        using (var server = new TestServer())
        {
            // A device without network does not reach the server that is up.
            using (new Env("GAME_NETWORK", "off"))
            {
                using var first = new World();
                Assert.Contains("scene: Start2", first.Boot());
                Assert.Equal(20, first.Get("chelue", "freecoin"));
                Assert.False(File.Exists(Path.Combine(first.DataPath, "space_config")));
            }
            using var served = new World();
            served.Boot();
            data = served.DataPath;
        }
        TestServer.Stopped();
        using var offline = new World(data);
        Assert.Contains("scene: Start2", offline.Boot());
        Assert.Equal(25, offline.Get("chelue", "freecoin"));
    }
}
