// The start: does the engine's part. It loads "MainMenu" with the PlayerPrefs file named by the
// first argument, then reads taps from standard input, one a line:
//   Type.Method [arg]   calls that public method on the loaded component, as a button's OnClick
//   press Name          selects the Button on that object and fires its onClick
//   wait S              runs S real seconds of frames
// and after each line prints what changed. It ends at the end of input or when the app quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Reset();
        PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
        Changes changes = new Changes();
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
        Engine.Frame();
        changes.Report();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            try
            {
                Tap(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            changes.Report();
        }
    }

    static void Tap(string line)
    {
        int loads = Engine.SceneLoads;
        Play(line);
        // A loaded scene's scripts start in the frame after the load, as the player shows it.
        if (loads != Engine.SceneLoads)
            Engine.Frame();
    }

    static void Play(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : null;
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "press")
            Scenes.Press(arg);
        else
        {
            int dot = words[0].IndexOf('.');
            string typeName = words[0].Substring(0, Math.Max(dot, 0)), methodName = words[0].Substring(dot + 1);
            Component target = Engine.Objects.OrderBy(o => !o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>())
                .FirstOrDefault(c => c.GetType().Name == typeName) ?? throw new ArgumentException("no loaded " + typeName);
            MethodInfo[] methods = target.GetType().GetMethods().Where(m => m.Name == methodName).ToArray();
            object argument = null;
            GameObject named = arg == null ? null : Scenes.FindAny(arg);
            MethodInfo method;
            if (arg == null)
                method = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            else if (int.TryParse(arg, out int number) && methods.Any(m => Takes(m, typeof(int))))
            {
                method = methods.First(m => Takes(m, typeof(int)));
                argument = number;
            }
            else if (named != null && methods.Any(m => Takes(m, typeof(GameObject))))
            {
                method = methods.First(m => Takes(m, typeof(GameObject)));
                argument = named;
            }
            else
            {
                method = methods.FirstOrDefault(m => Takes(m, typeof(string)));
                argument = arg;
            }
            if (method == null)
                throw new ArgumentException("no public " + typeName + "." + methodName + " for that argument");
            object result = method.Invoke(target, argument == null ? null : new[] { argument });
            if (result is IEnumerator routine)
                ((MonoBehaviour)target).StartCoroutine(routine);
        }
        Engine.Frame();
    }

    static bool Takes(MethodInfo method, Type type)
    {
        ParameterInfo[] parameters = method.GetParameters();
        return parameters.Length == 1 && parameters[0].ParameterType == type;
    }

    /// <summary>What changed since the last report: objects shown or hidden, texts, saved values.</summary>
    class Changes
    {
        readonly Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
        readonly Dictionary<Text, string> texts = new Dictionary<Text, string>();
        Dictionary<string, object> prefs = new Dictionary<string, object>(PlayerPrefs.All);
        int loads = -1;

        public void Report()
        {
            if (loads != Engine.SceneLoads)
            {
                loads = Engine.SceneLoads;
                shown.Clear();
                texts.Clear();
                GameObject canvas = GameObject.Find("Canvas");
                Console.WriteLine("screen: " + string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent == canvas?.transform).Select(o => o.name)));
            }
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (shown.TryGetValue(gameObject, out bool was) && was != gameObject.activeSelf)
                    Console.WriteLine((gameObject.activeSelf ? "shown " : "hidden ") + Path(gameObject));
                shown[gameObject] = gameObject.activeSelf;
                foreach (Text text in gameObject.GetComponents<Text>())
                {
                    texts.TryGetValue(text, out string before);
                    if (before != text.text && (before != null || text.text.Length > 0))
                        Console.WriteLine("text " + text.name + ": " + text.text);
                    texts[text] = text.text;
                }
            }
            List<string> saved = PlayerPrefs.All.Where(p => !prefs.TryGetValue(p.Key, out object v) || !v.Equals(p.Value))
                .Select(p => p.Key + "=" + p.Value).ToList();
            saved.AddRange(prefs.Keys.Where(k => !PlayerPrefs.HasKey(k)).Select(k => k + " deleted"));
            if (saved.Count > 0)
                Console.WriteLine("saved: " + string.Join(", ", saved));
            prefs = new Dictionary<string, object>(PlayerPrefs.All);
        }

        static string Path(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return parent == null ? gameObject.name : Path(parent.gameObject) + "/" + gameObject.name;
        }
    }
}
