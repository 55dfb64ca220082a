/*
 * Runs the game without a display, driven by text commands. Main picks a data folder, builds the
 * scene, runs one frame and prints the screen, then reads lines until input ends or a line reads
 * "quit". Each line is echoed, run by Execute and followed by its output. Execute passes each
 * command to a helper that acts on the objects in GameObject.All. Most helpers then advance
 * PlayerLoop by a frame so the game can react; type does not, so its change shows after the next
 * frame.
 */
using System;
using System.IO;
using System.Reflection;
using QuadaNia;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Unity's part of starting the game: builds the scene, lets the loop start GameHandler, prints
    /// the screen, then reads commands, one a line, from standard input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The folder comes from the first argument, else the DRILL_DATA variable, else a
            // "drill-data" folder under the temp directory.
            string dataPath = args.Length > 0 ? args[0]
                : Environment.GetEnvironmentVariable("DRILL_DATA") ?? Path.Combine(Path.GetTempPath(), "drill-data");
            Scene.Build(dataPath);
            PlayerLoop.Frame();
            Console.Write(Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Echoing the command ahead of its output lets a transcript show which output each
                // command produced.
                Console.WriteLine("> " + line);
                string output = Execute(line);
                Console.Write(output);
                // The check comes after Execute, so OnApplicationQuit is sent before the loop
                // ends; Trim lets " quit " stop it too.
                if (line.Trim() == "quit")
                {
                    break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs one command and returns what it prints.
        /// </summary>
        public static string Execute(string line)
        {
            // Empty entries are dropped, so repeated spaces between words do no harm; a blank line
            // yields no words and prints nothing.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            switch (words[0])
            {
                case "press":
                    // An optional third word becomes one int argument, e.g. "press Drill.Dig 3"
                    // calls Dig(3).
                    return press(words[1], words.Length > 2 ? new object[] { int.Parse(words[2]) } : new object[0]);
                case "tap":
                    // Only the first active object with that name is tapped.
                    GameObject target = GameObject.All.Find(go => go.name == words[1] && go.activeInHierarchy);
                    if (target == null)
                    {
                        return "no active object " + words[1] + "\n";
                    }
                    // The object's world position is turned into a screen point by the game
                    // camera, and the click is made there before the frame runs.
                    Input.SetMouseButtonDown(GAME.CAMERA_CONTROL.Camera.WorldToScreenPoint(target.transform.position));
                    PlayerLoop.Frame();
                    return "";
                case "type":
                    // Splitting into at most three parts keeps the spaces in the text: "type Name
                    // hello world" sets "hello world".
                    string[] nameAndText = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    return type(words[1], nameAndText.Length > 2 ? nameAndText[2] : "");
                case "wait":
                    // The invariant culture means "0.5" parses with a dot on any locale.
                    PlayerLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                    return "";
                case "pause":
                case "resume":
                    // "pause" sends true and "resume" sends false.
                    PlayerLoop.SendToAll("OnApplicationPause", words[0] == "pause");
                    PlayerLoop.Frame();
                    return "";
                case "quit":
                    PlayerLoop.SendToAll("OnApplicationQuit");
                    return "";
                case "show":
                    return Screen();
            }
            return "unknown command " + words[0] + "\n";
        }

        /// <summary>
        /// Calls a public instance method as a button's onClick or an animation event does, in a
        /// frame: Component[#n].Method, where #n picks the n-th such component (from 0), counting
        /// only those on show when any is.
        /// </summary>
        private static string press(string target, object[] args)
        {
            // "Drill#1.Dig" gives the type Drill, index 1 and the method Dig; without "#n" the
            // index is 0.
            string[] parts = target.Split('.');
            string[] typeAndIndex = parts[0].Split('#');
            int index = typeAndIndex.Length > 1 ? int.Parse(typeAndIndex[1]) : 0;
            Component component = null;
            // When any active object has the type, only active objects are searched; otherwise
            // inactive ones count too.
            bool onShow = GameObject.All.Exists(o => o.activeInHierarchy && hasComponent(o, typeAndIndex[0]));
            foreach (GameObject go in GameObject.All.FindAll(o => o.activeInHierarchy || !onShow))
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    // The index counts down only on matching components and hits 0 exactly once,
                    // so the n-th match is kept even though the loops go on.
                    if (b.GetType().Name == typeAndIndex[0] && index-- == 0)
                    {
                        component = b;
                    }
                }
            }
            // Only instance methods with int parameters, as a button or an animation event calls;
            // DisableAd is the store's purchase step, not a button.
            MethodInfo method = component == null || component is GameHandler && parts[1] == "DisableAd" ? null
                : Array.Find(component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance), m => m.Name == parts[1]
                    && m.GetParameters().Length == args.Length && Array.TrueForAll(m.GetParameters(), p => p.ParameterType == typeof(int)));
            if (method == null)
            {
                return "nothing to press: " + target + "\n";
            }
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                // The error thrown inside the called method is logged, and the frame below still
                // runs.
                Debug.LogException(e.InnerException);
            }
            PlayerLoop.Frame();
            return "";
        }

        /// <summary>
        /// Sets the text of the object's InputField, or the value of its Slider, as typing or dragging does.
        /// </summary>
        private static string type(string name, string text)
        {
            GameObject target = GameObject.All.Find(go => go.name == name && (go.GetComponent<InputField>() != null || go.GetComponent<Slider>() != null));
            if (target == null)
            {
                return "no input field or slider " + name + "\n";
            }
            float value;
            // An object with both an InputField and a Slider gets its text set; the slider is left
            // alone.
            if (target.GetComponent<InputField>() != null)
            {
                target.GetComponent<InputField>().text = text;
            }
            else if (float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                target.GetComponent<Slider>().value = value;
            }
            else
            {
                return "not a number: " + text + "\n";
            }
            return "";
        }

        private static bool hasComponent(GameObject go, string typeName)
        {
            // Matches the short type name, without its namespace.
            return Array.Exists(go.GetComponents<MonoBehaviour>(), b => b.GetType().Name == typeName);
        }

        /// <summary>
        /// The game state and every active Text and TextMesh with its text.
        /// </summary>
        public static string Screen()
        {
            System.Text.StringBuilder screen = new System.Text.StringBuilder();
            screen.AppendLine("state: " + GameBase.CurrentState);
            foreach (GameObject go in GameObject.All)
            {
                Text text = go.GetComponent<Text>();
                TextMesh mesh = go.GetComponent<TextMesh>();
                // A Text is read first; a TextMesh on the same object is read only when it has no
                // Text.
                string value = text != null ? text.text : mesh != null ? mesh.text : null;
                if (value != null && go.activeInHierarchy)
                {
                    string path = go.name;
                    // Parent names are added in front, giving a path such as "Canvas/Panel/Coins".
                    for (Transform t = go.transform.parent; t != null; t = t.parent)
                    {
                        path = t.gameObject.name + "/" + path;
                    }
                    // Line breaks in the text become spaces, so each object takes one output line.
                    screen.AppendLine("  " + path + ": " + value.Replace("\n", " "));
                }
            }
            return screen.ToString();
        }
    }
}
