/*
 * Runs one line of a text script against the host: the first word picks a command and the rest are
 * its arguments. Most commands step the host a frame or more so their effect is visible before the
 * next line. Only show, prefs and unknown words return text, and everything else returns an empty
 * string. A missing argument or unknown object name throws rather than being skipped.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The typed commands of the host: what a player does (keys, axes, touches, buttons, walking) and what the host shows.
public static class Commands
{
    /// <summary>
    /// Numbers parse and print with a dot whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static string Run(string line)
    {
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing.
        if (a.Length == 0 || a[0].StartsWith("#")) return "";
        switch (a[0])
        {
            case "load": Host.Load(a[1]); Host.Wait(0.04f); break; // its first frames: the Starts, and what they put off a frame
            case "wait": Host.Wait(F(a[1])); break;
            case "key":
                // The name is matched ignoring case. The key is held for one frame and released on
                // the next, so a press and a release land on separate frames.
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
                Input.PressKey(key); Host.Frame(); Input.ReleaseKey(key); Host.Frame();
                break;
            case "axis": Input.SetAxis(a[1], F(a[2])); break;
            case "touch": Input.BeginTouch(new Vector2(F(a[1]), F(a[2]))); Host.Frame(); Input.EndTouch(); Host.Frame(); break;
            // Words after the method are rejoined with single spaces, so a line ending "Say hello
            // world" calls Say with "hello world".
            case "click": Click(Get(a[1]), a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : null); break;
            case "set": Set(Get(a[1]), a[2]); break;
            // Any word but on counts as off.
            case "ads": Host.AdsReady = a[1] == "on"; break;
            case "network": Host.NetworkReachable = a[1] == "on"; break;
            case "move": Move(Get(a[1]).transform, new Vector3(F(a[2]), F(a[3]), F(a[4]))); break;
            case "face": Get(a[1]).transform.LookAt(Get(a[2]).transform.position); Host.Frame(); break;
            case "show": return Show(Get(a[1]));
            case "prefs": return string.Concat(PlayerPrefs.All.Select(p => p.Key + " = " + Value(p.Value) + "\n"));
            default: return "unknown command: " + a[0] + "\n";
        }
        return "";
    }

    static float F(string s) { return float.Parse(s, Inv); }

    static GameObject Get(string name)
    {
        GameObject go = Host.FindAny(name);
        if (go == null) throw new ArgumentException("no object " + name);
        return go;
    }

    static void Click(GameObject go, string method, string arg)
    {
        // SetActive without an argument deactivates, and with one it parses true or false.
        if (method == "SetActive") go.SetActive(arg != null && bool.Parse(arg));
        else if (arg == null) go.SendMessage(method);
        else
        {
            // Finds the first one-parameter method of that name on any MonoBehaviour, public or
            // not, to learn the type to convert to. With none found the text goes as a string. For
            // an int parameter, "3" becomes 3.
            MethodInfo m = go.GetComponents<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1);
            Type t = m == null ? typeof(string) : m.GetParameters()[0].ParameterType;
            go.SendMessage(method, t.IsEnum ? Enum.Parse(t, arg) : Convert.ChangeType(arg, t, Inv));
        }
        Host.Frame();
    }

    static void Set(GameObject go, string value)
    {
        // With no Slider, the object must carry a Toggle.
        Slider slider = go.GetComponent<Slider>();
        if (slider) slider.value = F(value);
        else go.GetComponent<Toggle>().isOn = bool.Parse(value);
        Host.Frame();
    }

    static void Move(Transform t, Vector3 target)
    {
        // Steps one unit per frame until within one unit, then snaps. From 3.5 away it steps to
        // 2.5, 1.5 and 0.5, then snaps, taking four frames.
        while ((target - t.position).magnitude > 1f)
        {
            t.position += (target - t.position).normalized;
            Host.Frame();
        }
        t.position = target;
        Host.Frame();
    }

    public static string Show(GameObject go)
    {
        var s = new StringBuilder();
        Vector3 p = go.transform.position;
        // Reports active, active under an inactive parent, or inactive.
        s.Append(go.name + (go.activeInHierarchy ? " active" : go.activeSelf ? " active (parent inactive)" : " inactive"))
            .Append(string.Format(Inv, " at ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z))
            .Append(go.tag != "Untagged" ? " tag " + go.tag : "").Append('\n');
        Vector3 turn = go.transform.rotation.eulerAngles;
        if (turn != Vector3.zero) s.Append(string.Format(Inv, "  turned ({0:0.#}, {1:0.#}, {2:0.#})\n", turn.x, turn.y, turn.z));
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform) continue;
            s.Append("  " + c.GetType().Name);
            if (c is Text text) s.Append(" \"" + text.text + "\" " + Value(text.color));
            if (c is AudioSource audio) s.Append(" clip " + Value(audio.clip) + " volume " + Value(audio.volume) + (audio.isPlaying ? " playing" : ""));
            if (c is SpriteRenderer sr) s.Append(" " + Value(sr.color));
            if (c is Image image) s.Append(" sprite " + Value(image.sprite) + " " + Value(image.color));
            if (c is Toggle toggle) s.Append(" isOn " + toggle.isOn);
            if (c is Animator anim) s.Append(" " + anim.State());
            if (c is Renderer r && r.sharedMaterial) s.Append(" " + Value(r.sharedMaterial) + " " + Value(r.sharedMaterial.color) + " texture " + Value(r.sharedMaterial.mainTexture));
            if (c is Behaviour b && !b.enabled) s.Append(" (disabled)");
            // Public instance fields of scripts are listed one per line.
            if (c is MonoBehaviour)
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    s.Append("\n    " + f.Name + " = " + Value(f.GetValue(c)));
            s.Append('\n');
        }
        return s.ToString();
    }

    static string Value(object v)
    {
        // This is checked first because a destroyed Unity object is not C# null yet tests false,
        // and so prints null.
        if (v is UnityEngine.Object o) return o ? o.name : "null";
        if (v == null) return "null";
        // Strings are handled before IEnumerable, which they also implement, so they print quoted
        // instead of as characters.
        if (v is string str) return "\"" + str + "\"";
        if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
        if (v is IFormattable fmt) return fmt.ToString(null, Inv);
        return v.ToString();
    }
}
