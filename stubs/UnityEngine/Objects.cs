// A stand-in for the Unity engine: objects, components and the parts that the scripts call on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        // A copy of the prefab in the running scene, each component copied with its field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                // All fields are copied, the awoken and started flags too, so a clone of a running
                // object gets no Awake or Start, unlike in Unity.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        // The object goes at the end of the frame.
        public static void Destroy(GameObject obj) => obj.destroyed = true;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        // A new object stands in the running scene.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike in Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // No hierarchy here: an object's own components are all that it holds.
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        // The scripts only translate objects that are not rotated, so self and world space agree.
        public void Translate(Vector3 translation) => position += translation;

        public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// These keep running while the object is inactive, whereas Unity stops them on
        /// deactivation.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Next())
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float due;

        // Runs the routine to its next yield; false once it has ended.
        internal bool Next()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            due = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
        // The state that plays, for the host to show.
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;

        // FNV-1a: the same hash for the same name on every run.
        public static int StringToHash(string name) => name.Aggregate(unchecked((int)2166136261), (hash, c) => unchecked((hash ^ c) * 16777619));
    }

    // A plain rectangular grid.
    public class GridLayout : Component
    {
        public Vector3 cellSize = new Vector3(1, 1, 0);

        public Vector3Int WorldToCell(Vector3 position) => new Vector3Int { x = Mathf.FloorToInt(position.x / cellSize.x), y = Mathf.FloorToInt(position.y / cellSize.y) };

        public Vector3 CellToWorld(Vector3Int cell) => new Vector3(cell.x * cellSize.x, cell.y * cellSize.y, 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
