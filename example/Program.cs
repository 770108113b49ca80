// The host: Unity's part and no more. It names the PlayerPrefs file, says whether ad videos are
// ready, puts the start on a GameObject, runs frames and reads typed commands:
//   click NAME [N]   taps the Nth object (1 by default) whose path is NAME or ends with /NAME
//   wait SECONDS     runs frames for that long
//   show             each shown text, image, button and plain leaf, and the player
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using jalvoLia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame lasts 1/64 of a second. This is exact in binary, so "wait 1" runs exactly 64
    /// frames, and every wait is converted to a frame count from this value.
    /// </summary>
    public const float FRAME = 1f / 64;

    public static void Main(string[] args)
    {
        string prefs = null;
        bool ads = false;
        // Arguments are read in pairs of flag and value. A final flag with no value is ignored,
        // and an unknown flag is skipped along with the word after it. Only the exact value
        // "ready" turns ads on.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--ads") ads = args[i + 1] == "ready";
        }
        // The game starts and its first frame runs before any command is read, so the first "show"
        // already sees the screens that GameMain opened.
        Start(prefs, ads);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // When input comes from a file or a pipe, each command is echoed so the output reads
            // as a transcript.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            // The loop ends on "quit" or at the end of input.
            if (!Execute(line)) break;
        }
    }

    /// <summary>Starts the game as Unity would: the start on a GameObject, then its first frame.</summary>
    public static void Start(string prefsFile, bool adsReady)
    {
        // The prefs file must be chosen before the first frame, because GameMain's start loads
        // saved progress from PlayerPrefs then. Without a file, PlayerPrefs is left unchanged.
        if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
        AdManager.VideoReady = adsReady;
        // Adding the component only queues GameMain's start; the RunFrame call below is what runs
        // it.
        new GameObject("GameMain").AddComponent<GameMain>();
        Engine.RunFrame(FRAME);
    }

    /// <summary>Runs one typed command; false once it is quit.</summary>
    public static bool Execute(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm and a blank line does nothing.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "click":
                // A command with a missing argument breaks out of the switch and falls through to
                // the usage line.
                if (words.Length < 2) break;
                Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                return true;
            case "wait":
                if (words.Length < 2) break;
                // The frame count is rounded from seconds divided by FRAME, and the number is
                // parsed with the invariant culture. So "wait 0.5" gives 32 frames, and "wait
                // 0.01" gives 0.64, which rounds to 1. Math.Round rounds halves to even, so "wait
                // 0.0078125" gives 0.5 and runs no frames.
                int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FRAME);
                for (int i = 0; i < frames; i++) Engine.RunFrame(FRAME);
                return true;
            case "show":
                Show();
                return true;
            case "quit":
                return false;
        }
        Console.WriteLine("commands: click NAME [N], wait SECONDS, show, quit");
        return true;
    }

    /// <summary>
    /// Matches are counted in All() order, which is depth first with parents before children. A
    /// name matches a full path or the part after a slash, so "BtnClaim" matches "X/BtnClaim" but
    /// not "X/MyBtnClaim".
    /// </summary>
    private static void Click(string name, int index)
    {
        var matches = new List<Transform>();
        foreach (Transform transform in All())
        {
            string path = PathOf(transform);
            if (path == name || path.EndsWith("/" + name)) matches.Add(transform);
        }
        // N starts at 1, so 0, a negative N, or an N past the last match only prints a message.
        if (index < 1 || index > matches.Count)
        {
            Console.WriteLine("no object " + name + " " + index);
            return;
        }
        Transform target = matches[index - 1];
        bool tapped = false;
        // An inactive object takes no tap. On an active one, every enabled Button and every
        // enabled pointer-down handler on that object fires, so an object with both gets both.
        if (target.gameObject.activeInHierarchy)
        {
            foreach (Component component in target.gameObject.components)
            {
                Button button = component as Button;
                if (button != null && button.enabled)
                {
                    button.onClick.Invoke();
                    tapped = true;
                }
                IPointerDownHandler handler = component as IPointerDownHandler;
                if (handler != null && ((Behaviour)component).enabled)
                {
                    var data = new PointerEventData();
                    // The pointer's screen position is taken from the object's world position.
                    data.pointerCurrentRaycast.screenPosition = target.position;
                    handler.OnPointerDown(data);
                    tapped = true;
                }
            }
        }
        if (!tapped) Console.WriteLine("(" + PathOf(target) + " takes no tap)");
    }

    private static void Show()
    {
        foreach (Transform transform in All())
        {
            if (!transform.gameObject.activeInHierarchy) continue;
            string line = string.Empty;
            foreach (Component component in transform.gameObject.components)
            {
                if (component is Text) line += string.Format(" text \"{0}\"", ((Text)component).text);
                if (component is Image)
                {
                    Image image = (Image)component;
                    // The invariant culture keeps the fill as "0.5" under any locale, and a
                    // missing sprite prints "-".
                    line += string.Format(CultureInfo.InvariantCulture, " sprite {0} fill {1}", image.sprite == null ? "-" : image.sprite.name, image.fillAmount);
                }
                if (component is Button) line += ((Button)component).enabled ? " button on" : " button off";
                if (component is IPointerDownHandler) line += " tap";
            }
            // An object with nothing to show is printed only if it is a leaf. Its children are
            // still printed, and their paths name it.
            if (line.Length > 0 || transform.childCount == 0) Console.WriteLine(PathOf(transform) + line);
        }
        // Only root objects named "Player" are reported, and the name of every child is listed as
        // a weapon.
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name != "Player") continue;
            string weapons = string.Empty;
            for (int i = 0; i < root.transform.childCount; i++) weapons += " " + root.transform.GetChild(i).gameObject.name;
            Console.WriteLine("player at " + root.transform.position + " with" + weapons);
        }
    }

    /// <summary>Every object, parents before their children.</summary>
    private static IEnumerable<Transform> All()
    {
        var stack = new Stack<Transform>();
        List<GameObject> roots = Engine.Roots();
        // Roots are pushed in reverse, so the first root is popped first. For roots A and B, B is
        // pushed, then A.
        for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
        while (stack.Count > 0)
        {
            Transform transform = stack.Pop();
            yield return transform;
            // Children are pushed in reverse for the same reason, which gives a pre-order walk: a
            // parent, then each child's whole subtree in child order.
            for (int i = transform.childCount - 1; i >= 0; i--) stack.Push(transform.GetChild(i));
        }
    }

    private static string PathOf(Transform transform)
    {
        // The path joins names from the root down with "/", for example "UIRoot/Layer1/...".
        return transform.parent == null ? transform.gameObject.name : PathOf(transform.parent) + "/" + transform.gameObject.name;
    }
}
