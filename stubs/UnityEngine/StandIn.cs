// Stand-in for the Unity engine: the stand-in's own scene, clock and frame step, playing the
// engine's loop for the example and the tests.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class StandIn
    {
        public const double step = 0.02;
        public static double time;
        internal static List<GameObject> scene = new List<GameObject>();
        static int frame;
        static List<(MonoBehaviour owner, IEnumerator routine, double until, int frame)> routines = new();
        static List<(Object obj, double at)> destroys = new();

        public static IReadOnlyList<GameObject> Scene => scene;

        // A fresh run: empty scene, nothing saved, clock at zero.
        public static void Reset()
        {
            scene.Clear();
            routines.Clear();
            destroys.Clear();
            PlayerPrefs.ints.Clear();
            SceneManager.loadedScene = null;
            time = 0;
            frame = 0;
        }

        // One frame: Start where due, FixedUpdate and Update, then coroutines and delayed Destroys.
        public static void Step()
        {
            frame++;
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            // Each frame runs FixedUpdate exactly once while the clock advances 0.02 s. Unity may
            // run FixedUpdate zero or several times per frame, depending on frame time.
            foreach (var name in new[] { "FixedUpdate", "Update" })
            {
                foreach (var b in live.Where(b => b.gameObject))
                {
                    b.Call(name);
                }
            }
            time += step;
            routines.RemoveAll(r => !r.owner.gameObject);
            var due = routines.Where(r => r.frame < frame && time + 1e-9 >= r.until).ToList();
            routines.RemoveAll(due.Contains);
            foreach (var r in due)
            {
                Resume(r.owner, r.routine);
            }
            foreach (var d in destroys.Where(d => time + 1e-9 >= d.at).ToList())
            {
                destroys.Remove(d);
                d.obj.destroyed = true;
                scene.Remove(d.obj as GameObject);
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            scene.Where(o => o).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                double until = routine.Current is WaitForSeconds w ? time + w.seconds : 0;
                routines.Add((owner, routine, until, frame));
            }
        }

        internal static void Destroy(Object obj, float t) => destroys.Add((obj, time + t));

        internal static void Unload()
        {
            foreach (var o in scene)
            {
                o.destroyed = true;
            }
            scene.Clear();
        }
    }
}
