// A stand-in for the Unity engine, written for this project's calls: the frame loop that the host drives,
// with game time, input, coroutines, Invoke and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static (string name, Action build)[] Scenes;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool HasQuit;
        internal static int sceneToLoad = -1;
        internal static KeyCode? keyUp;
        static KeyCode? key;
        static Vector3? click;
        static double now;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

        // Drops every object of the scene and builds the scene of that build index.
        public static void Load(int index)
        {
            Objects.Clear();
            routines.Clear();
            invokes.Clear();
            SceneManager.active = new Scene { name = Scenes[index].name, buildIndex = index };
            Scenes[index].build();
            Wake();
        }

        public static void Click(float x, float y) => click = new Vector3(x, y, -1000);

        public static void KeyUp(KeyCode released) => key = released;

        // Input, then Start and Update on a snapshot of the behaviours on active objects, then due coroutines and
        // Invokes, then a requested scene load.
        public static void Frame()
        {
            now += FrameTime * Time.timeScale;
            if (click is Vector3 point && Physics.Raycast(point, Vector3.forward, out var hit, float.MaxValue))
                foreach (var behaviour in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Send(behaviour, "OnMouseUpAsButton");
            click = null;
            keyUp = key;
            key = null;
            var live = Active<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
            foreach (var behaviour in live.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in live) Send(behaviour, "Update");
            foreach (var due in routines.Where(r => r.due <= now + 1e-6).ToList())
                if (routines.Remove(due)) Step(due.owner, due.routine);
            foreach (var due in invokes.Where(i => i.due <= now + 1e-6).ToList())
                if (invokes.Remove(due)) Send(due.owner, due.method);
            keyUp = null;
            if (sceneToLoad < 0) return;
            var index = sceneToLoad;
            sceneToLoad = -1;
            Load(index);
        }

        // Calls the named method of a behaviour, private too; as in the engine, an exception is logged and play goes on.
        public static void Send(MonoBehaviour target, string method)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static IEnumerable<T> Active<T>() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Register(GameObject created)
        {
            if (SceneManager.active.name != null) Objects.Add(created);
        }

        // Awake, once, for each behaviour on an active object.
        internal static void Wake()
        {
            foreach (var behaviour in Active<MonoBehaviour>().Where(behaviour => !behaviour.awake))
            {
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        internal static void Later(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, now + delay));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape,
    }

    // A released key answers for the one frame that follows it.
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;

        public static bool GetKeyUp(string name) => Engine.keyUp?.ToString().ToLowerInvariant() == name;
    }

    public static class Application
    {
        public static void Quit() => Engine.HasQuit = true;
    }

    // The player's log is standard error; lines are not drawn.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }
}
