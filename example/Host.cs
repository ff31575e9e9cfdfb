/*
 * Lets the game run with no engine or device. Start fills the plug-in's answer table and registers
 * the two scene builders with Engine, in an order that fixes their scene indexes. It then loads
 * Loading, which builds the gameConfigs object with its components and the ImageLoader. MenuScene
 * builds the guitar with its six strings, the buttons, the sound manager and the canvas. Run then
 * turns each typed line into frames, a key press, a click, a new plug-in answer, or a reflected
 * call on the components of a named active object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the two scenes as the engine would load them, what a device's plug-in answers,
/// and the typed commands that stand for frames, input, button events and plug-in callbacks.
/// </summary>
public static class Host
{
    /// <summary>
    /// Fills the plug-in's answers and loads the first scene; args are [xmlUrl] [backupUrl].
    /// </summary>
    public static void Start(params string[] args)
    {
        // Each answer is a string, so it serves only string-typed CallStatic calls of that method
        // name, because the stub casts the stored object to the asked type.
        AndroidJavaClass.answers["getVersionName"] = "1.0";
        AndroidJavaClass.answers["getReferrernow"] = "com.example.friend_invite";
        AndroidJavaClass.answers["isInstalled"] = "false";
        AndroidJavaClass.answers["SHOWADMOB"] = "shown";
        // The registration order fixes the scene index that kept components get in
        // OnLevelWasLoaded: Loading is 0 and MenuScene is 1.
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("MenuScene", MenuScene);
        Engine.LoadScene("Loading");
        // The URLs are applied after LoadScene, so the Loading scene's components have already run
        // Awake, but Engine runs Start only in the first Frame, so Start sees these values.
        if (args.Length > 0)
            gameConfigs.mee.xmlPaths3 = args[0];
        if (args.Length > 1)
            gameConfigs.mee.backupLink = args[1];
    }

    public static void Loading()
    {
        var configsObject = new GameObject("gameConfigs");
        var configs = configsObject.AddComponent<gameConfigs>();
        configsObject.AddComponent<GameConfigs2015>()._GPGSSpr = new[] { new Sprite { name = "signed out" }, new Sprite { name = "signed in" } };
        configsObject.AddComponent<InterstitialAds>();
        configsObject.AddComponent<PlusButtonsAPIExample>();
        configs.AsyncLoaderObj = new GameObject("AsyncLoaderObj");
        configs.AsyncLoaderObj.transform.parent = configsObject.transform;
        configs.updatePopup = new GameObject("UpdatePopup");
        configs.updatePopup.transform.parent = configsObject.transform;
        // GameObject.Find skips inactive objects, so the popup cannot be found by name until
        // something activates it.
        configs.updatePopup.SetActive(false);

        var loader = new GameObject("ImageLoader").AddComponent<ImageLoader>();
        loader.ProgressBar = new GameObject("ProgressBar");
        loader.ProgressStatus = new GameObject("ProgressStatus");
        loader.ProgressStatus.AddComponent<Text>();
        loader.menuLevelName = "MenuScene";
        loader.gamePackageName = "com.example.guitar";
        loader.closeBtn = new GUIStyle();
        loader.closeBtn.normal.background = new Texture2D();
    }

    public static void MenuScene()
    {
        var guitarObject = new GameObject("Guitar");
        for (int n = 1; n <= 6; n++)
        {
            var stringObject = new GameObject("String" + n);
            stringObject.transform.parent = guitarObject.transform;
            // The guitar sits at the origin, so String1 to String6 lie at y = -2.5, -1.5, and so
            // on up to 2.5, one unit apart.
            stringObject.transform.localPosition = new Vector3(0, n - 3.5f, 0);
        }
        var guitar = guitarObject.AddComponent<GuitarController_M>();
        guitar.myAudioClip = Clips("string");
        guitar.stringPref = new GameObject("stringPref");
        guitar.stringPrefSilver = new GameObject("stringPrefSilver");
        guitar.stringss = GameObject.Find("String1");
        guitar.songText = Enumerable.Range(1, 10).Select(k => Label("Song" + k, k + ") Empty")).ToArray();

        new GameObject("RecordBtn").AddComponent<Button>();
        var events = new GameObject("ButtonClickEvents").AddComponent<ButtonClickEvents>();
        events.playBtn = new GameObject("PlayBtn").AddComponent<Button>();
        var sound = new GameObject("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();

        var canvasObject = new GameObject("GuitarCanvas");
        var canvas = canvasObject.AddComponent<GuitarController_Canvas>();
        // All six sources sit on the same object, so a GetComponent<AudioSource> call there
        // returns the first of them.
        canvas.myAudioSource = Enumerable.Range(0, 6).Select(i => canvasObject.AddComponent<AudioSource>()).ToArray();
        canvas.myAudioClip = Clips("line");
        var gui = new GameObject("GuitarGUI").AddComponent<GuitarControllerGUI>();
        gui._gameobject = new GameObject("line");
        gui.lines = new List<GameObject>();
        new GameObject("MouseDown").AddComponent<MouseDown>();
        new GameObject("SignIn").AddComponent<Image>();
    }

    static AudioClip[] Clips(string name) => Enumerable.Range(1, 6).Select(n => new AudioClip { name = name + n }).ToArray();

    static Text Label(string name, string text)
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Runs one typed command: frames N, key KEY, click X Y, answer METHOD VALUE, or OBJECT METHOD [ARGS...].
    /// </summary>
    public static void Run(string line)
    {
        // Runs of spaces are dropped, so "click  640 400" still gives three words.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "frames":
                // A missing or non-numeric count throws out of Run, because only the reflected
                // calls below are inside a try.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Engine.Frame();
                return;
            case "key":
                // The name must be a KeyCode member, such as Escape. The frame that follows is the
                // only one that sees the key, since Frame clears it at its end.
                Engine.Key(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                return;
            case "click":
                // The coordinates are screen pixels counted from the bottom. The invariant culture
                // makes "640.5" parse with a dot on any system.
                Engine.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                Engine.Frame();
                return;
            case "answer":
                // The value is the rest of the line joined by single spaces, so "answer
                // isInstalled true" stores the string "true".
                AndroidJavaClass.answers[words[1]] = string.Join(" ", words.Skip(2));
                return;
        }
        var target = GameObject.Find(words[0]);
        // DeclaredOnly keeps just the methods declared on the component's own class, so inherited
        // ones such as MonoBehaviour.Invoke cannot be reached. Every overload with that name is
        // called.
        var calls = target == null || words.Length < 2 ? new (Component, MethodInfo)[0] : target.GetComponents<Component>()
            .SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(m => m.Name == words[1]).Select(m => (c, m))).ToArray();
        if (calls.Length == 0)
            Console.WriteLine("Unknown command: " + line);
        // Like SendMessage, every component of the object that has the method gets the call.
        foreach (var (component, method) in calls)
        {
            try
            {
                // Arguments is evaluated inside the try, so a word that fails to convert is
                // reported as an error too. For parameters (int, string) and words 3 x y, the call
                // gets 3 and "x y".
                var result = method.Invoke(method.IsStatic ? null : component, Arguments(method.GetParameters(), words.Skip(2).ToArray()));
                if (method.ReturnType != typeof(void))
                    Console.WriteLine(words[1] + " returned " + (result ?? "null"));
            }
            catch (Exception e)
            {
                // Reflection wraps what the method throws in a TargetInvocationException, so the
                // inner message is printed.
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    // The last parameter takes the rest of the words; a missing one takes its default.
    static object[] Arguments(ParameterInfo[] parameters, string[] words) => parameters.Select((p, i) =>
        i >= words.Length ? (p.HasDefaultValue ? p.DefaultValue : null)
        : Convert.ChangeType(i == parameters.Length - 1 ? string.Join(" ", words.Skip(i)) : words[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
}
