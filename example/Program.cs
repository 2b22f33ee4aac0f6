// The console host: it stands where Unity stands. It registers a builder for each scene, loads Menu
// as the game's first scene and then the scene named on the command line (with the device offline
// if asked), and plays the commands read from standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        Start(args.FirstOrDefault(a => a != "offline") ?? "Menu", args.Contains("offline"));
        for (string line; (line = Console.ReadLine()) != null;) Exec(line);
    }

    public static void Start(string scene, bool offline = false)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        if (offline) Application.internetReachability = NetworkReachability.NotReachable;
        Scenes.Register();
        Engine.Load("Menu");
        if (scene == "Menu") Engine.Step();
        else Load(scene);
    }

    // The scene loads at the end of one frame and its scripts start in the next, before any command.
    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    public static void Exec(string line)
    {
        var a = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (a.Length == 0) return;
        Console.WriteLine("> " + line);
        switch (a[0])
        {
            case "wait":
                Run(float.Parse(a[1], CultureInfo.InvariantCulture));
                break;
            case "tap":
                Act(a[1], Tap);
                break;
            case "drag":
                var target = GameObject.Find(a[2]);
                if (target == null) Console.WriteLine("no active object " + a[2]);
                else Act(a[1], g => Drag(g, target));
                break;
            case "send":
                Act(a[1], g => g.SendMessage(a[2], a.Length > 3 ? int.Parse(a[3]) : (object)null));
                break;
            case "show":
                var all = Engine.Objects.Where(g => g.name == a[1]).ToList();
                if (all.Count == 0) Console.WriteLine("no object " + a[1]);
                all.ForEach(g => Console.WriteLine(Describe(g)));
                break;
            case "pref":
                Console.WriteLine(a[1] + " = " + PlayerPrefs.GetInt(a[1]));
                break;
            case "load":
                Load(a[1]);
                break;
            case "offline":
                Application.internetReachability = NetworkReachability.NotReachable;
                break;
            case "online":
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            default:
                Console.WriteLine("commands: wait S, tap NAME, drag NAME TARGET, send NAME METHOD [INT], show NAME, pref KEY, load SCENE, offline, online");
                break;
        }
    }

    static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Engine.Step();
    }

    // Acts on the active object of that name, then runs one frame.
    static void Act(string name, Action<GameObject> act)
    {
        var g = GameObject.Find(name);
        if (g == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        act(g);
        Engine.Step();
    }

    // A UI Button clicks when enabled and interactable; anything else gets OnMouseDown and OnMouseUp.
    static void Tap(GameObject g)
    {
        Input.mousePosition = g.transform.position;
        var button = g.GetComponent<Button>();
        if (button != null)
        {
            if (button.enabled && button.interactable) button.onClick.Invoke();
            return;
        }
        g.SendMessage("OnMouseDown");
        g.SendMessage("OnMouseUp");
    }

    // Presses on the object, moves the pointer and the first touch onto the target over ten frames,
    // and releases there; prints the object as it is just before the release.
    static void Drag(GameObject g, GameObject target)
    {
        Vector3 from = g.transform.position, to = target.transform.position;
        Press(g, from, TouchPhase.Began, "OnMouseDown");
        for (int i = 1; i <= 10; i++) Press(g, from + (to - from) * (i / 10f), TouchPhase.Moved, "OnMouseDrag");
        Console.WriteLine("held " + Describe(g));
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = to } };
        if (g) g.SendMessage("OnMouseUp");
    }

    static void Press(GameObject g, Vector3 at, TouchPhase phase, string message)
    {
        Input.mousePosition = new Vector3(at.x, at.y);
        Input.touches = new[] { new Touch { phase = phase, position = at } };
        if (g) g.SendMessage(message);
        Engine.Step();
    }

    static string Describe(GameObject g)
    {
        if (!g) return "(destroyed)";
        var t = g.transform;
        var s = $"{g.name}: active={g.activeInHierarchy} pos={t.position} local={t.localPosition} scale={t.localScale} rot={t.eulerAngles}";
        foreach (var c in g.GetComponents<Component>().Where(c => c is not Transform))
        {
            string off = c is Behaviour b && !b.enabled ? " off" : "";
            s += " | " + c switch
            {
                SpriteRenderer r => $"SpriteRenderer{off} sprite={r.sprite?.name} color=({r.color.r:0.##}, {r.color.g:0.##}, {r.color.b:0.##}, {r.color.a:0.##}) order={r.sortingOrder}",
                Image i => $"Image{off} sprite={i.sprite?.name} fill={i.fillAmount:0.###} origin={i.fillOrigin}",
                Text x => $"Text '{x.text}'",
                Button u => $"Button{off}{(u.interactable ? "" : " locked")}",
                AudioSource a => $"AudioSource{off} clip={a.clip?.name} playing={a.isPlaying}",
                Animator m => $"Animator{off} {m.state}",
                Canvas v => $"Canvas {v.renderMode} camera={v.worldCamera?.name}",
                Renderer r => $"Renderer offset={r.sharedMaterial?.GetTextureOffset("_MainTex").x:0.###}",
                BoxCollider x => $"BoxCollider{off}{(x.isTrigger ? " trigger" : "")}",
                _ => c.GetType().Name + off,
            };
        }
        return s;
    }
}
