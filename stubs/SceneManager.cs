// Stand-in for what the Unity engine runs behind the scripts: the build list, scene loading at the
// end of a frame, and the frame itself (Start once, Update, coroutines). The example drives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string[] buildList;
        internal static int current, frameCount;
        static Action<int> fill;
        static int pending;

        // Clears everything a run left, then loads scene 0; fill builds the objects of a scene.
        internal static void Boot(string[] scenes, Action<int> filler)
        {
            foreach (GameObject g in objects.ToArray())
                g.Remove();
            PlayerPrefs.values.Clear();
            Input.released.Clear();
            Time.timeScale = 1;
            Time.now = 0;
            Screen.sleepTimeout = 0;
            Application.quit = false;
            frameCount = 0;
            buildList = scenes;
            fill = filler;
            Load(0);
        }

        internal static void Request(int index, object scene)
        {
            // An index or name missing from the build list throws here; Unity logs an error and
            // loads nothing.
            if (index < 0 || index >= buildList.Length)
                throw new ArgumentException("no scene " + scene + " in the build list");
            pending = index;
        }

        static void Load(int index)
        {
            pending = -1;
            foreach (GameObject g in objects.Where(g => !g.kept).ToArray())
                g.Remove();
            current = index;
            fill(index);
        }

        internal static void Frame(float seconds)
        {
            frameCount++;
            Time.now += seconds * Time.timeScale;
            foreach (MonoBehaviour script in Scripts())
                if (Runs(script) && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (MonoBehaviour script in Scripts())
                if (Runs(script) && script.started)
                    script.Call("Update");
            foreach (MonoBehaviour script in Scripts())
                if (script.gameObject.activeSelf)
                    script.ResumeCoroutines();
            Input.released.Clear();
            if (pending >= 0)
                Load(pending);
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.SelectMany(g => g.Scripts).ToArray();
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeSelf && !script.destroyed;
        }
    }
}
