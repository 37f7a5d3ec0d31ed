// The host: plays the engine's part so the game runs without it. It builds the scenes, loads
// MainMenu and turns each typed command into frames, trigger events or button presses, as the
// engine would deliver them, printing what the game logs. End of input ends it.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Scenes.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    try
    {
        Run(words[0], words.Length > 1 ? words[1] : "");
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}

static void Run(string command, string rest)
{
    string[] names = rest.Split(' ');
    switch (command)
    {
        case "":
            break;
        case "wait":
            Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
            break;
        case "enter":
        case "stay":
        case "leave":
            string message = command == "enter" ? "OnTriggerEnter" : command == "stay" ? "OnTriggerStay" : "OnTriggerExit";
            Find(names[0]).SendMessage(message, Find(names[1]).GetComponent<Collider>());
            break;
        case "press":
            Button button = Find(rest).GetComponent<Button>();
            if (button == null || !button.gameObject.activeInHierarchy || !button.interactable)
                throw new Exception(rest + " is not a shown button");
            button.onClick.Invoke();
            break;
        case "show":
            GameObject shown = Find(rest);
            Console.WriteLine(shown.name + " (tag " + shown.tag + (shown.activeInHierarchy ? ")" : ", hidden)"));
            foreach (Component c in shown.GetComponents<Component>())
                Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Select(f => f.Name + "=" + Format(f.GetValue(c)))));
            break;
        default:
            if (!command.StartsWith("#"))
                throw new Exception("unknown command " + command);
            break;
    }
}

// A name, or a path of names from a root in which a number picks a child by its index.
static GameObject Find(string path)
{
    string[] parts = path.Split('/');
    GameObject found = Engine.Objects.Where(g => g.name == parts[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
    Transform t = found == null ? null : found.transform;
    foreach (string part in parts.Skip(1))
        t = t == null ? null : int.TryParse(part, out int i) ? (i < t.childCount ? t.GetChild(i) : null) : t.FindChild(part);
    if (t == null)
        throw new Exception("no object " + path);
    return t.gameObject;
}

static string Format(object value)
{
    switch (value)
    {
        case null:
            return "null";
        case Text text:
            return text ? "\"" + text.text + "\"" : "null";
        case Image image:
            return image ? image.name + "(" + Format(image.fillAmount) + ")" : "null";
        case UnityEngine.Object o:
            return o ? o.name : "null";
        case string s:
            return "\"" + s + "\"";
        case float f:
            return f.ToString("0.###", CultureInfo.InvariantCulture);
        case IEnumerable list:
            return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        default:
            return value.GetType().IsNested && !value.GetType().IsEnum ? "{" + string.Join(", ", value.GetType().GetFields()
                .Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}" : value.ToString();
    }
}
