// Stands in for the Unity engine: the one host-side piece Unity has no public call for. It keeps the
// scene's objects, loads scenes from the host's build list and runs frames as Unity 4 does: Start,
// Update, running coroutines, due Invokes, the end of destroyed objects, then a pending LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The build list: each scene's name and the code that builds its objects.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;

        internal static int frames;
        internal static int? pendingLevel;
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static double time => frames / 60.0;

        internal class Routine
        {
            public readonly MonoBehaviour owner;
            public readonly string name;
            public readonly IEnumerator steps;
            public readonly int frame = frames;
            public Routine(MonoBehaviour owner, string name, IEnumerator steps) { this.owner = owner; this.name = name; this.steps = steps; }
        }

        /// <summary>Unloads the scene and builds the one at that index of the build list.</summary>
        public static void Load(int level)
        {
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
                o.SendMessage("OnDisable", null);
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroyed.Clear();
            pendingLevel = null;
            Application.loadedLevel = level;
            scenes[level].build();
        }

        /// <summary>Takes a built object and its children out of the scene, to be held as a prefab.</summary>
        public static GameObject Prefab(GameObject original)
        {
            objects.RemoveAll(o => original.Tree().Contains(o));
            return original;
        }

        /// <summary>Runs one frame with these keys pressed; returns the name of the scene loaded at its end, or null.</summary>
        public static string Step(params KeyCode[] keys)
        {
            Input.keys = keys;
            var live = objects.ToList();
            foreach (var behaviour in Behaviours(live).Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (var behaviour in Behaviours(live).Where(b => b.started))
                Call(behaviour, "Update", null);
            foreach (var routine in routines.Where(r => r.frame < frames).ToList())
                if (routines.Contains(routine) && (!InScene(routine.owner.gameObject) || !Resume(routine)))
                    routines.Remove(routine);
            frames++;
            foreach (var invoke in invokes.Where(i => i.due <= time + 1e-9).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.owner, invoke.method, null);
            }
            foreach (var gone in destroyed.SelectMany(o => o.Tree()).Distinct().ToList())
            {
                if (InScene(gone))
                    gone.SendMessage("OnDisable", null);
                objects.Remove(gone);
                routines.RemoveAll(r => r.owner.gameObject == gone);
                invokes.RemoveAll(i => i.owner.gameObject == gone);
            }
            destroyed.Clear();
            Input.keys = new KeyCode[0];
            if (pendingLevel is not int level)
                return null;
            Load(level);
            return scenes[level].name;
        }

        static bool InScene(GameObject o) => o.activeInHierarchy && objects.Contains(o);

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> live) =>
            live.Where(InScene).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        internal static bool Resume(Routine routine)
        {
            try { return routine.steps.MoveNext(); }
            catch (Exception e) { Report(e); return false; }
        }

        /// <summary>Calls a script's method by name, private too; as in Unity, an error is logged and play goes on.</summary>
        internal static object Call(object target, string name, object arg)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
