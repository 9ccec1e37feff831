// A stand-in for the Unity engine: the running scene, its frames, time and input, driven by the host program.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int pendingScene = -1;
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        public static int Scene { get; private set; }

        // The builder of the scene with that build index.
        public static void Register(int index, Action build) => builders[index] = build;

        // Takes a built object out of the scene, to serve as a prefab.
        public static GameObject Prefab(GameObject obj)
        {
            Objects.Remove(obj);
            return obj;
        }

        // The program starts: the clock at zero and the scene with that index loaded.
        public static void Start(int index)
        {
            Time.frameCount = 0;
            Load(index);
        }

        static void Load(int index)
        {
            Objects.Clear();
            coroutines.Clear();
            Physics2D.contacts.Clear();
            Scene = index;
            Time.levelFrame = Time.frameCount;
            builders[index]();
        }

        // One frame; true when a scene loaded at its end.
        public static bool Frame()
        {
            Time.frameCount++;
            // Awake runs at the start of the next frame, whereas Unity calls it during
            // Instantiate.
            foreach (var behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            var running = Behaviours();
            // FixedUpdate runs exactly once per frame, whereas Unity may run it several times or
            // not at all.
            running.ForEach(b => Send(b, "FixedUpdate"));
            Physics2D.Step();
            running.ForEach(b => Send(b, "Update"));
            foreach (var coroutine in coroutines.Where(c => c.due <= Time.time).ToList())
            {
                if (!coroutine.Next())
                {
                    coroutines.Remove(coroutine);
                }
            }
            running.ForEach(b => Send(b, "LateUpdate"));
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
            Objects.RemoveAll(o => o.destroyed);
            Input.down.Clear();
            if (pendingScene < 0)
            {
                return false;
            }
            Load(pendingScene);
            pendingScene = -1;
            return true;
        }

        static List<MonoBehaviour> Behaviours() => Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Calls a message by name, private methods included, as Unity does.
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Fixed at 0.02, whereas Unity's deltaTime varies with the frame rate.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static float time => frameCount * fixedDeltaTime;
        internal static int levelFrame;
        public static float timeSinceLevelLoad => (frameCount - levelFrame) * fixedDeltaTime;
    }

    public enum KeyCode
    {
        Space,
        R,
        Alpha1
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        // Set by the host: a key that goes down in the next frame, and the value of an axis held.
        public static void Press(KeyCode key) => down.Add(key);

        public static void Hold(string axisName, float value) => axes[axisName] = value;
    }
}
