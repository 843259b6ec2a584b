// The host: it plays Unity's part. It loads the scene, runs Awake and the first frame, then reads
// commands from standard input, one a line, and turns them into the scene's button presses, slider
// moves, typing, clicks, keys and frames (the README lists them).
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loads the scene once, then runs each line of standard input as one command until input ends;
    /// a failing command prints its message after "! " and the loop goes on with the next line.
    /// </summary>
    public static void Main()
    {
        Scene.Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // Splitting into at most three words keeps the spaces inside the last one, so "set
                // Case_all.x a b" gives set, Case_all.x and "a b"; repeated spaces between words
                // are dropped.
                Run(line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // When the exception carries an inner exception, that message is printed instead
                // of the wrapper's.
                Console.WriteLine("! " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Run(string[] words)
    {
        // A blank or all-space line splits into no words and is ignored.
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "frames":
                // "frames 3" runs three frames; zero or a negative count runs none, and a missing
                // count throws, which Main reports.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    PlayerLoop.Frame();
                }
                break;
            case "pause":
                PlayerLoop.Pause();
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "show":
                // With a path only that value is shown; without one, every active object under the
                // canvas is listed, then the money field of Case_all.
                if (words.Length > 1)
                {
                    Show(Resolve(words[1]));
                }
                else
                {
                    Show(Scene.canvas, "");
                    Console.WriteLine("Money: " + Scene.main.GetComponent<Case_all>().money);
                }
                break;
            case "set":
                // Everything after the path is the value; with no value the field gets the empty
                // string.
                Set(words[1], string.Join(" ", words, 2, words.Length - 2));
                break;
            case "click":
                object target = Resolve(words[1]);
                GameObject clicked = target as GameObject ?? ((Component)target).gameObject;
                // The mouse is put on the object's world position before OnMouseDown is sent to
                // the script named by the third word, so the handler can read where the click was.
                Input.mousePosition = clicked.transform.position;
                PlayerLoop.Send(Script(words[2]), "OnMouseDown");
                break;
            default:
                // Any other first word is a handler in Script.Method form, with the rest of the
                // line as its argument.
                Call(words[0], string.Join(" ", words, 1, words.Length - 1));
                break;
        }
    }

    /// <summary>
    /// A script on the main object, by its class name.
    /// </summary>
    static MonoBehaviour Script(string name)
    {
        // Assembly.GetType wants the full name, so only a script outside any namespace is found
        // under its plain class name.
        Type type = typeof(Case_all).Assembly.GetType(name) ?? throw new ArgumentException("no script " + name);
        return (MonoBehaviour)Scene.main.GetComponent(type) ?? throw new ArgumentException("no script " + name + " on the main object");
    }

    /// <summary>
    /// Calls a handler as its button, slider or input field does, with the argument converted to
    /// the parameter's type.
    /// </summary>
    static void Call(string handler, string argument)
    {
        string[] parts = handler.Split('.');
        if (parts.Length != 2)
        {
            throw new ArgumentException("unknown command " + handler);
        }
        MonoBehaviour script = Script(parts[0]);
        // GetMethod with no binding flags finds public methods only.
        MethodInfo method = script.GetType().GetMethod(parts[1]) ?? throw new ArgumentException("no handler " + handler);
        ParameterInfo[] parameters = method.GetParameters();
        // A parameterless handler gets an empty argument list; otherwise the text is converted to
        // the first parameter's type with the invariant culture, so "0.5" becomes the float 0.5
        // whatever the machine's locale, and text that doesn't parse throws.
        object[] arguments = parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        PlayerLoop.Send(script, parts[1], arguments ?? new object[0]);
    }

    /// <summary>
    /// Matches Script.field or Script.field[index]: "Case_all._Case_Ruletka[3]" gives the groups
    /// Case_all, _Case_Ruletka and 3.
    /// </summary>
    static readonly Regex path = new Regex(@"^(\w+)\.(\w+)(?:\[(\d+)\])?$");

    /// <summary>
    /// The value at script.field or script.field[index].
    /// </summary>
    static object Resolve(string text)
    {
        Resolve(text, out object owner, out FieldInfo field, out int index);
        object value = field.GetValue(owner);
        // An index of -1 means the whole field; otherwise the field must be an array or list, and
        // an index past its end throws.
        return index < 0 ? value : ((IList)value)[index];
    }

    static void Resolve(string text, out object owner, out FieldInfo field, out int index)
    {
        Match match = path.Match(text);
        if (!match.Success)
        {
            throw new ArgumentException("not a path: " + text);
        }
        owner = Script(match.Groups[1].Value);
        field = owner.GetType().GetField(match.Groups[2].Value, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            ?? throw new ArgumentException("no field " + text);
        index = match.Groups[3].Success ? int.Parse(match.Groups[3].Value) : -1;
    }

    /// <summary>
    /// Types into a Text or InputField, or sets a field as the scene's animations do.
    /// </summary>
    static void Set(string text, string value)
    {
        Resolve(text, out object owner, out FieldInfo field, out int index);
        IList list = index < 0 ? null : (IList)field.GetValue(owner);
        object target = list == null ? field.GetValue(owner) : list[index];
        Text label = target as Text ?? (target as GameObject)?.GetComponent<Text>();
        InputField input = target as InputField ?? (target as GameObject)?.GetComponent<InputField>();
        // A Text wins over an InputField, and both win over conversion, so setting a field that
        // holds a GameObject with a Text types into that Text instead of replacing the field.
        if (label != null)
        {
            label.text = value;
        }
        else if (input != null)
        {
            input.text = value;
        }
        else if (list == null)
        {
            field.SetValue(owner, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
        }
        else
        {
            // The element is converted to the type of the value it replaces, so a null element
            // throws here.
            list[index] = Convert.ChangeType(value, target.GetType(), CultureInfo.InvariantCulture);
        }
    }

    static void Show(object value)
    {
        GameObject obj = value as GameObject ?? (value as Component)?.gameObject;
        if (obj == null)
        {
            Console.WriteLine(value);
            return;
        }
        Console.WriteLine(obj.name + (obj.activeInHierarchy ? " (active)" : " (inactive)") + Content(obj));
    }

    /// <summary>
    /// Every active object under the transform that shows a text, a slider or a picture.
    /// </summary>
    static void Show(Transform transform, string indent)
    {
        // An inactive object hides its whole subtree, as on screen.
        if (!transform.gameObject.activeInHierarchy)
        {
            return;
        }
        string content = Content(transform.gameObject);
        // Objects with nothing to show are skipped but their children are still walked, each level
        // indented two more spaces.
        if (content != "")
        {
            Console.WriteLine(indent + transform.name + content);
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ");
        }
    }

    static string Content(GameObject obj)
    {
        // Text comes before InputField, then a Slider as "value of max", then an Image, whose
        // missing sprite prints as empty brackets.
        string text = obj.GetComponent<Text>()?.text ?? obj.GetComponent<InputField>()?.text;
        if (text != null)
        {
            return ": \"" + text + "\"";
        }
        Slider slider = obj.GetComponent<Slider>();
        if (slider != null)
        {
            return ": " + slider.value + " of " + slider.maxValue;
        }
        Image image = obj.GetComponent<Image>();
        return image == null ? "" : ": [" + image.sprite?.name + "]";
    }
}
