/*
 * Drives a scene from typed text. Start resets the engine, sets Scenes.Build as the scene builder
 * and runs one frame so that the load takes effect. Execute drops any # comment, splits the line
 * into words and hands them to Run, then advances one frame unless the command was wait, which
 * steps its own frames. Run turns each command into engine input (touch, drag, release, key), a
 * direct change to a UI control, a contact, a reflected call through Press or a listing through
 * Show. A malformed number or a missing field prints "bad command" instead of ending the run.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads a scene, then turns each typed command into what a person does with the
/// touch screen and buttons, and runs one frame of 1/60 s after it.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 60;

    /// <summary>
    /// A fresh run that begins in the named scene.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.BuildScene = Scenes.Build;
        // LoadScene only records the name; the frame that follows builds the scene, so it exists
        // once Start returns.
        SceneManager.LoadScene(scene);
        Engine.Frame(FrameTime);
    }

    public static void Execute(string line)
    {
        // Text after # is dropped and runs of spaces collapse, so "touch 1,2  # left" gives the
        // two words "touch" and "1,2".
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            Run(words, line);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // A number that does not parse, or a touch point with no comma (parts[1] is missing),
            // lands here; the frame below still runs.
            Console.WriteLine("bad command: " + line.Trim());
        }
        // wait has already advanced its own frames, so one more would overshoot the requested
        // time.
        if (words[0] != "wait")
        {
            Engine.Frame(FrameTime);
        }
    }

    static void Run(string[] words, string line)
    {
        switch (words[0])
        {
            // "press Type.Method" needs a dot; with "A.B.C" only A and B are used.
            case "press" when words.Length == 2 && words[1].Contains('.'):
                Press(words[1].Split('.')[0], words[1].Split('.')[1]);
                break;
            case "toggle" when words.Length == 3:
                Toggle toggle = Find(words[1])?.GetComponent<Toggle>();
                if (toggle != null)
                {
                    // Any word other than "on" turns the toggle off.
                    toggle.isOn = words[2] == "on";
                }
                break;
            case "slider" when words.Length == 3:
                Slider slider = Find(words[1])?.GetComponent<Slider>();
                if (slider != null)
                {
                    slider.value = Number(words[2]);
                }
                break;
            case "touch" when words.Length > 1:
                (Vector2, bool)[] fingers = new (Vector2, bool)[words.Length - 1];
                for (int i = 1; i < words.Length; i++)
                {
                    string[] parts = words[i].Split(',');
                    // Each point is x,y with an optional third field; only "ui" marks the finger
                    // as over the interface, so "3,4,ui" is over UI while "3,4" and "3,4,x" are
                    // not.
                    fingers[i - 1] = (new Vector2(Number(parts[0]), Number(parts[1])), parts.Length > 2 && parts[2] == "ui");
                }
                Engine.Touch(fingers);
                break;
            case "drag" when words.Length == 3:
                Engine.Drag(Number(words[1]), Number(words[2]));
                break;
            case "release":
                Engine.Release();
                break;
            case "key" when words.Length == 2:
                if (Enum.TryParse(words[1], out KeyCode key))
                {
                    Engine.Key(key);
                }
                else
                {
                    Console.WriteLine("no key " + words[1]);
                }
                break;
            case "hit" when words.Length == 3:
            case "trigger" when words.Length == 3:
                // Find prints a message for each name it cannot find, and the contact is sent only
                // if both objects exist.
                GameObject a = Find(words[1]), b = Find(words[2]);
                if (a != null && b != null)
                {
                    if (words[0] == "hit")
                    {
                        Engine.Hit(a, b);
                    }
                    else
                    {
                        Engine.Trigger(a, b);
                    }
                }
                break;
            case "wait" when words.Length == 2:
                // Seconds round to whole frames: "wait 0.5" gives 30 frames, and "wait 0.01" gives
                // 0.6, which rounds to 1. A negative time runs no frames, and a quit request stops
                // the loop early.
                for (int frames = (int)Math.Round(Number(words[1]) / FrameTime); frames > 0 && !Engine.QuitRequested; frames--)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    static void Press(string typeName, string methodName)
    {
        Component component = Engine.FindComponent(typeName);
        // Only public instance methods with no parameters match, so an overload that takes
        // arguments cannot be pressed.
        MethodInfo method = component?.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
        if (component == null)
        {
            Console.WriteLine("no active " + typeName);
        }
        else if (method == null)
        {
            Console.WriteLine("no method " + typeName + "." + methodName);
        }
        else
        {
            try
            {
                method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the pressed method is printed, and the run goes on.
                Console.WriteLine("exception " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no object " + name);
        }
        return found;
    }

    static float Number(string text)
    {
        // The invariant culture keeps "." as the decimal separator whatever the machine's locale.
        // Bad text throws FormatException, which Execute catches.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Engine.Objects holds only active objects, in creation order, so inactive ones are not
        // listed.
        foreach (GameObject gameObject in Engine.Objects)
        {
            Text text = gameObject.GetComponent<Text>();
            Toggle toggle = gameObject.GetComponent<Toggle>();
            Slider slider = gameObject.GetComponent<Slider>();
            Rigidbody body = gameObject.GetComponent<Rigidbody>();
            if (text != null && text.enabled)
            {
                Console.WriteLine("text " + gameObject.name + ": " + text.text);
            }
            if (toggle != null)
            {
                Console.WriteLine("toggle " + gameObject.name + ": " + (toggle.isOn ? "on" : "off"));
            }
            if (slider != null)
            {
                Console.WriteLine("slider " + gameObject.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture));
            }
            // Every listed object gets this line. A Rigidbody adds " kinematic", or else its
            // velocity.
            Console.WriteLine("object " + gameObject.name + " [" + gameObject.tag + "] at " + gameObject.transform.position + " scale " + gameObject.transform.localScale
                + (body == null ? "" : body.isKinematic ? " kinematic" : " velocity " + body.velocity));
        }
    }
}
