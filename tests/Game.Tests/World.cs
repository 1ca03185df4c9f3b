// A fresh game for each test: the stand-in engine, the game and the player loaded into their own
// load context (their statics are the game's world), started on a temporary data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Sets an environment setting (GAME_PLATFORM, GAME_NETWORK, ...) for one test and restores it.
public sealed class Env : IDisposable
{
    readonly string name, old;
    public Env(string name, string value) { this.name = name; old = Environment.GetEnvironmentVariable(name); Environment.SetEnvironmentVariable(name, value); }
    public void Dispose() { Environment.SetEnvironmentVariable(name, old); }
}

public sealed class World : IDisposable
{
    static readonly string[] Isolated = { "Stubs", "Game", "Player" };
    readonly Context context = new Context();
    readonly object host;
    public readonly string DataPath;

    public World(string dataPath = null)
    {
        DataPath = dataPath ?? Directory.CreateTempSubdirectory("game-test").FullName;
        host = Activator.CreateInstance(Type("Host"), DataPath);
        Type("UnityEngine.Debug").GetField("Silent").SetValue(null, true);
    }

    public string Boot() { return (string)host.GetType().GetMethod("Boot").Invoke(host, null); }

    // The next launch on this device: this one ends, and a new one boots on the same data.
    public World Relaunch()
    {
        Dispose();
        var next = new World(DataPath);
        next.Boot();
        return next;
    }

    // One of the player's input lines: tap, swipe, wait, show.
    public string Do(string line) { return (string)host.GetType().GetMethod("Do").Invoke(host, new object[] { line }); }

    public int Int(string key) { return (int)Call("UnityEngine.PlayerPrefs", "GetInt", key); }

    public string Str(string key) { return (string)Call("UnityEngine.PlayerPrefs", "GetString", key); }

    public bool Has(string key) { return (bool)Call("UnityEngine.PlayerPrefs", "HasKey", key); }

    // An int pref with SetInt, any other value with SetString.
    public void Set(string key, object value) { Call("UnityEngine.PlayerPrefs", value is int ? "SetInt" : "SetString", key, value); }

    // The names of the open popups (the second line of "show").
    public string Popups() { return Do("show").Split('\n')[1]; }

    // The design events sent to GameAnalytics, in order.
    public List<string> Events { get { return (List<string>)Get("GameAnalyticsSDK.GameAnalytics", "Events"); } }

    // The level being played (GameScene.single).
    public object Game { get { return Get("GameScene", "single"); } }

    // Tile states of word n: 0 hidden, 1 shown by a hint, 2 found, 3 found and landing.
    public int[] Tiles(int n)
    {
        return ((Array)((Array)Member(Game, "Wordv")).GetValue(n)).Cast<object>().Select(v => (int)Member(v, "Vtype")).ToArray();
    }

    // A field or property of a game object, public or not, declared on its type or a base type.
    public static object Member(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            FieldInfo fi = t.GetField(name, f);
            if (fi != null) return fi.GetValue(o);
            PropertyInfo p = t.GetProperty(name, f);
            if (p != null) return p.GetValue(o);
        }
        throw new ArgumentException(name);
    }

    // A static method of the game or the stand-ins (for test hooks and computed values).
    public object Call(string typeName, string method, params object[] args)
    {
        MethodInfo m = Type(typeName).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .First(x => x.Name == method && x.GetParameters().Length == args.Length);
        try { return m.Invoke(null, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    // A static field or property of the game.
    public object Get(string typeName, string member)
    {
        Type t = Type(typeName);
        FieldInfo f = t.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        return f != null ? f.GetValue(null) : t.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    public string[] Errors { get { return ((List<string>)Get("UnityEngine.Engine", "Errors")).ToArray(); } }

    public Type Type(string name)
    {
        foreach (Assembly a in context.Assemblies)
        {
            Type t = a.GetType(name);
            if (t != null) return t;
        }
        throw new ArgumentException("no type " + name);
    }

    public void Dispose()
    {
        context.Unload();
    }

    class Context : AssemblyLoadContext
    {
        public Context() : base(isCollectible: true)
        {
            foreach (string name in Isolated) LoadFromAssemblyName(new AssemblyName(name));
        }

        protected override Assembly Load(AssemblyName name)
        {
            return Isolated.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }
}
