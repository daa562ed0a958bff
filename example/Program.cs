// The start: does the engine's part. It loads "MainMenu" with the PlayerPrefs file named by the
// first argument, then reads taps from standard input, one a line:
//   Type.Method [arg]   calls that public method on the loaded component, as a button's OnClick
//   Type.field value    sets that public field of the loaded component, as the shooter kit would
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
            FieldInfo field = target.GetType().GetField(methodName);
            if (methods.Length == 0 && field != null && arg != null)
            {
                // A public field set as the shooter kit sets it while playing.
                field.SetValue(target, Convert.ChangeType(arg, field.FieldType, CultureInfo.InvariantCulture));
                Engine.Frame();
                return;
            }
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
            else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float real) && methods.Any(m => Takes(m, typeof(float))))
            {
                method = methods.First(m => Takes(m, typeof(float)));
                argument = real;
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

    /// <summary>What changed since the last report: objects made, destroyed, shown, hidden or moved under
    /// another parent, texts, images, muting, cameras, the time scale, the render settings and saved values.</summary>
    class Changes
    {
        readonly Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Text, string> texts = new Dictionary<Text, string>();
        readonly Dictionary<(object, string), string> seen = new Dictionary<(object, string), string>();
        Dictionary<string, object> prefs = new Dictionary<string, object>(PlayerPrefs.All);
        int loads = -1;

        public void Report()
        {
            bool loaded = loads != Engine.SceneLoads;
            if (loaded)
            {
                loads = Engine.SceneLoads;
                shown.Clear();
                texts.Clear();
                foreach ((object, string) key in seen.Keys.Where(k => k.Item1 is UnityEngine.Object).ToArray())
                    seen.Remove(key);
                GameObject canvas = GameObject.Find("Canvas");
                IEnumerable<GameObject> onScreen = Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent == canvas?.transform)
                    .Concat(Engine.Objects.Where(o => o.activeSelf && o.transform.parent == null && o != canvas));
                Console.WriteLine("screen: " + string.Join(", ", onScreen.Select(o => o.name + (o.transform.position.magnitude > 0f ? " at " + o.transform.position : ""))));
            }
            HashSet<GameObject> known = new HashSet<GameObject>(shown.Keys, ReferenceEqualityComparer.Instance);
            known.ExceptWith(Engine.Objects);
            foreach (GameObject gone in known)
            {
                if (!known.Contains(gone.transform.parent?.gameObject))
                    Console.WriteLine("destroyed " + Path(gone));
                shown.Remove(gone);
            }
            known = new HashSet<GameObject>(shown.Keys, ReferenceEqualityComparer.Instance);
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (shown.TryGetValue(gameObject, out bool was))
                {
                    if (was != gameObject.activeSelf)
                        Console.WriteLine((gameObject.activeSelf ? "shown " : "hidden ") + Path(gameObject));
                }
                else if (!loaded && (gameObject.transform.parent == null || known.Contains(gameObject.transform.parent.gameObject)))
                    Console.WriteLine("made " + Path(gameObject));
                shown[gameObject] = gameObject.activeSelf;
                Transform parent = gameObject.transform.parent;
                Track(gameObject, "parent", parent == null ? "" : Path(parent.gameObject), "moved " + gameObject.name + " to " + (parent == null ? "the top" : Path(parent.gameObject)));
                foreach (Text text in gameObject.GetComponents<Text>())
                {
                    texts.TryGetValue(text, out string before);
                    if (before != text.text && (before != null || text.text.Length > 0))
                        Console.WriteLine("text " + text.name + ": " + text.text);
                    texts[text] = text.text;
                }
                foreach (Image image in gameObject.GetComponents<Image>())
                {
                    Track(image, "fill", Number(image.fillAmount), "image " + image.name + ": fill " + Number(image.fillAmount));
                    Track(image, "sprite", image.sprite?.name, "image " + image.name + ": sprite " + (image.sprite?.name ?? "none"));
                }
                foreach (AudioSource source in gameObject.GetComponents<AudioSource>())
                    Track(source, "mute", source.mute.ToString(), (source.mute ? "muted " : "unmuted ") + source.name);
                foreach (Camera camera in gameObject.GetComponents<Camera>())
                    Track(camera, "enabled", camera.enabled.ToString(), "camera " + camera.name + (camera.enabled ? ": on" : ": off"));
            }
            Track("world", "time", Number(Time.timeScale), "time scale: " + Number(Time.timeScale));
            string render = "fog " + (RenderSettings.fog ? "on" : "off") + ", colour " + Hex(RenderSettings.fogColor) + ", density "
                + Number(RenderSettings.fogDensity) + ", skybox " + (RenderSettings.skybox?.name ?? "none");
            Track("world", "render", render, "render settings: " + render);
            List<string> saved = PlayerPrefs.All.Where(p => !prefs.TryGetValue(p.Key, out object v) || !v.Equals(p.Value))
                .Select(p => p.Key + "=" + p.Value).ToList();
            saved.AddRange(prefs.Keys.Where(k => !PlayerPrefs.HasKey(k)).Select(k => k + " deleted"));
            if (saved.Count > 0)
                Console.WriteLine("saved: " + string.Join(", ", saved));
            prefs = new Dictionary<string, object>(PlayerPrefs.All);
        }

        /// <summary>Prints the line when the value differs from the one seen at the last report.</summary>
        void Track(object owner, string aspect, string value, string line)
        {
            if (seen.TryGetValue((owner, aspect), out string before) && before != value)
                Console.WriteLine(line);
            seen[(owner, aspect)] = value;
        }

        static string Number(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        static string Hex(Color c) => "#" + string.Concat(new[] { c.r, c.g, c.b, c.a }.Select(v => ((int)Math.Round(v * 255)).ToString("X2")));

        static string Path(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return parent == null ? gameObject.name : Path(parent.gameObject) + "/" + gameObject.name;
        }
    }
}
