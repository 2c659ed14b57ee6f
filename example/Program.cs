using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: registers the scenes, loads scene 0, then runs the commands read from
/// standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        // Input is reset and the list cleared first. So a repeated Start, as each test makes,
        // begins with no held keys and exactly three scenes.
        Input.ResetInputAxes();
        SceneManager.buildSettings.Clear();
        for (int i = 0; i < 3; i++)
        {
            SceneManager.buildSettings.Add(Level.Build);
        }
        // No frame is running at this point, so the load happens at once rather than at a frame's
        // end.
        SceneManager.LoadScene(0);
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // A key is read only from a two-word line. TryParse ignores case and also accepts numbers,
        // so "press space" works and "hold 7" gives Escape. IsDefined then rejects a number with
        // no member, such as "hold 9".
        bool done = Enum.TryParse(words.Length == 2 ? words[1] : "", true, out KeyCode key) && Enum.IsDefined(key);
        if (done && words[0] == "hold")
        {
            Input.Hold(key);
        }
        else if (done && words[0] == "release")
        {
            Input.Release(key);
        }
        else if (done && words[0] == "press")
        {
            Input.Press(key);
        }
        else if (words[0] == "mouse" && words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y))
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }
        else if (line.Trim() == "click")
        {
            Input.Click();
        }
        else if (words[0] == "send" && words.Length == 3)
        {
            Send(words[1], words[2]);
        }
        else if (words[0] == "step" && words.Length == 2 && int.TryParse(words[1], out int frames) && frames > 0)
        {
            for (int i = 0; i < frames; i++)
            {
                Engine.Step();
            }
        }
        else if (line.Trim() == "show")
        {
            Show();
        }
        else
        {
            Console.WriteLine("unknown command: " + line.Trim());
        }
    }

    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Calls a public method with no parameters on the named object, as a UI button would.
    /// </summary>
    static void Send(string objectName, string method)
    {
        GameObject target = GameObject.Find(objectName);
        // The first behaviour whose type has a parameterless method of that name is chosen.
        // GetMethod with no flags finds public instance and static methods. A missing object and a
        // missing method give the same message.
        MonoBehaviour behaviour = target?.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (behaviour is null)
        {
            Console.WriteLine("no public method " + method + " on " + objectName);
            return;
        }
        try
        {
            behaviour.GetType().GetMethod(method, Type.EmptyTypes).Invoke(behaviour, null);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the called method is printed as its type and message, and
            // reading goes on.
            Debug.LogException(e.InnerException);
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        // Prefabs never enter Engine.scene, so only placed and instantiated objects are listed, in
        // the order they joined the scene.
        foreach (GameObject gameObject in Engine.scene)
        {
            Transform transform = gameObject.transform;
            // Pair takes a Vector2, so the position loses its z. The camera at (0, 0, -10) prints
            // as (0, 0).
            string line = gameObject.name + " " + Pair(transform.position) + " rot=" + Format(transform.rotation.eulerAngles.z) + " scale=" + Format(transform.localScale.x);
            Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
            Animator animator = gameObject.GetComponent<Animator>();
            Text text = gameObject.GetComponent<Text>();
            FixedJoint2D joint = gameObject.GetComponent<FixedJoint2D>();
            line += body is object ? " v=" + Pair(body.velocity) : "";
            line += animator is object ? " state=" + animator.GetInteger("AnimationSta") : "";
            line += text is object ? " text=" + text.text : "";
            line += joint is object ? " joint=" + (joint.enabled ? "on" : "off") : "";
            Console.WriteLine(line);
        }
    }

    static string Pair(Vector2 v) => "(" + Format(v.x) + ", " + Format(v.y) + ")";

    /// <summary>
    /// Prints at most two decimals and drops trailing zeros: 7.5 prints 7.5, 0.333 prints 0.33 and
    /// 2.0 prints 2.
    /// </summary>
    static string Format(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
