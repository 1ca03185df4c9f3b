// Unity's part: a fresh world with the scene table, frames, and the user's lines
// (tap Type.method [arg], swipe LETTERS, back, wait SECONDS, pause, show).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    // Simulated time given to the game after each tap or swipe, so popups and tweens settle.
    const float SettleSeconds = 1f;

    public Host(string dataPath)
    {
        Engine.Reset(dataPath);
        Scenes.Register();
    }

    // Loads the boot scene and runs frames until it has handed over to the next scene.
    public string Boot()
    {
        SceneManager.LoadScene("Splash");
        for (float t = 0; t < 30 && (Engine.ActiveScene == "" || Engine.ActiveScene == "Splash"); t += Engine.FrameStep)
        {
            Engine.RunFrame();
        }
        Engine.Run(2);
        return Show();
    }

    public string Do(string line)
    {
        string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        string rest = parts.Length > 1 ? parts[1].Trim() : "";
        try
        {
            switch (parts[0])
            {
                case "tap": Tap(rest); Engine.Run(SettleSeconds); return "";
                case "swipe": Swipe(rest); Engine.Run(SettleSeconds); return "";
                case "back": Input.HostKey(KeyCode.Escape); Engine.Run(SettleSeconds); return "";
                case "wait": Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture)); return "";
                case "pause": Engine.ApplicationPause(true); Engine.RunFrame(); Engine.ApplicationPause(false); Engine.Run(SettleSeconds); return "";
                case "show": return Show();
                default: return "unknown action: " + parts[0] + "\n";
            }
        }
        catch (HostException e)
        {
            return e.Message + "\n";
        }
    }

    // A tap on the button wired to a public handler of the active component of that type.
    void Tap(string what)
    {
        string[] words = what.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        int dot = words[0].LastIndexOf('.');
        if (dot < 0) throw new HostException("tap takes Type.method [arg]");
        string typeName = words[0].Substring(0, dot), method = words[0].Substring(dot + 1);
        // Type#N: the N-th of several on screen (hierarchy order, from 1); else the last one.
        string[] pick = typeName.Split('#');
        int n = 0;
        if (pick.Length > 1 && !int.TryParse(pick[1], out n)) throw new HostException("tap takes Type#N.method");
        var all = Active().Where(c => IsA(c.GetType(), pick[0])).ToList();
        Component target = pick.Length > 1 ? all.ElementAtOrDefault(n - 1) : all.LastOrDefault();
        if (target == null && OffPanelButtons.TryGetValue(pick[0] + "." + method, out string opener)
            && Active().Any(c => c is Button && c.name == opener))
            target = Active(true).FirstOrDefault(c => IsA(c.GetType(), pick[0]));
        if (target == null) throw new HostException("no active " + typeName + " on screen");
        if (target.GetComponent<Button>() is Button b && !b.interactable) throw new HostException(typeName + " is not interactable");
        var handlers = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(x => x.Name == method).ToList();
        MethodInfo m = handlers.FirstOrDefault(x => x.GetParameters().Length == (words.Length > 1 ? 1 : 0));
        object[] args = words.Length > 1 && m != null
            ? new[] { Convert.ChangeType(words[1], m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) }
            : new object[0];
        // A pointer handler (press, release or click on a UI object) gets the pointer's event.
        if (m == null && words.Length == 1)
        {
            m = handlers.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == typeof(PointerEventData));
            args = new object[] { new PointerEventData(EventSystem.current) };
        }
        if (m == null) throw new HostException(typeName + " has no handler " + method);
        try
        {
            m.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Engine.Errors.Add(e.InnerException.ToString());
            Console.Error.WriteLine(e.InnerException);
        }
    }

    // A finger pressed on the first letter key, moved over the others, lifted.
    void Swipe(string letters)
    {
        var keys = Active().OfType<KeyParent>().ToList();
        var path = new List<KeyParent>();
        foreach (char ch in letters.ToUpperInvariant())
        {
            KeyParent key = keys.FirstOrDefault(k => !path.Contains(k)
                && string.Equals(k.tvalue, ch.ToString(), StringComparison.OrdinalIgnoreCase));
            if (key == null) throw new HostException("no letter key " + ch + " on the board");
            path.Add(key);
        }
        Input.HostMouse(path[0].transform.position, true);
        Engine.RunFrame();
        Engine.Send(path[0].gameObject, "OnMouseDown");
        foreach (KeyParent key in path.Skip(1))
        {
            Input.HostMouse(key.transform.position, true);
            Engine.RunFrame();
            Engine.Send(key.gameObject, "OnMouseEnter");
        }
        Input.HostMouse(path[path.Count - 1].transform.position, false);
        Engine.RunFrame();
    }

    // The scene, the open popups, the coin total and the texts on screen.
    public string Show()
    {
        var sb = new StringBuilder();
        sb.Append("scene: ").Append(Engine.ActiveScene).Append('\n');
        var popups = Active().OfType<tanchuang>().Select(p => p.GetType().Name).ToList();
        sb.Append("popups: ").Append(popups.Count == 0 ? "none" : string.Join(", ", popups)).Append('\n');
        sb.Append("coins: ").Append(PlayerPrefs.GetInt("Totalcoin")).Append('\n');
        foreach (Text t in Active().OfType<Text>())
        {
            if (!string.IsNullOrWhiteSpace(t.text))
                sb.Append("text ").Append(Path(t.transform)).Append(": ").Append(t.text.Replace("\n", " ")).Append('\n');
        }
        return sb.ToString();
    }

    static bool IsA(Type type, string name)
    {
        for (; type != null; type = type.BaseType)
            if (type.Name == name) return true;
        return false;
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    // Handlers of a switched-off panel and the button on screen wired to them (Unity's OnClick reaches it).
    static readonly Dictionary<string, string> OffPanelButtons = new Dictionary<string, string> { ["Epanl.dianji"] = "dijbtn" };

    // Every enabled component on an active object (with all: every component), in hierarchy order.
    static IEnumerable<Component> Active(bool all = false)
    {
        foreach (GameObject root in Engine.Roots.ToList())
            foreach (Component c in Walk(root.transform, all))
                yield return c;
    }

    static IEnumerable<Component> Walk(Transform t, bool all)
    {
        if (t == null || !all && !t.gameObject.activeSelf) yield break;
        foreach (Component c in Engine.Components(t.gameObject))
            if (all || !(c is Behaviour b) || b.enabled) yield return c;
        foreach (Transform child in Engine.Children(t))
            foreach (Component c in Walk(child, all))
                yield return c;
    }

    class HostException : Exception
    {
        public HostException(string message) : base(message) { }
    }
}
