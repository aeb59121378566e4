// A plain stand-in of the Unity engine, which is not rebuilt here: the members of UnityEngine and
// UnityEngine.UI that GameManager calls, and the host's part that the Unity player plays around the
// scripts (Engine): Awake once, then Update each frame, and Invoke after scaled game time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        /// <summary>
        /// Adds the offset straight to position and ignores eulerAngles, unlike Unity, whose
        /// Translate moves in the object's local space by default.
        /// </summary>
        public void Translate(float x, float y, float z) { position = new Vector3(position.x + x, position.y + y, position.z + z); }
        public void Rotate(float x, float y, float z) { eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z); }
    }

    public class MonoBehaviour : Component
    {
        List<KeyValuePair<float, string>> invoked = new List<KeyValuePair<float, string>>();

        public void Invoke(string methodName, float time) { invoked.Add(new KeyValuePair<float, string>(Time.time + time, methodName)); }

        // The engine calls a script's methods by name, private ones included.
        internal void Call(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, null);
        }

        internal void CallInvoked()
        {
            foreach (var call in invoked.Where(c => c.Key <= Time.time).OrderBy(c => c.Key).ToList())
            {
                invoked.Remove(call);
                Call(call.Value);
            }
        }
    }

    // The host's part: a scene's scripts woken, then run frame by frame.
    public static class Engine
    {
        static List<MonoBehaviour> scripts = new List<MonoBehaviour>();

        public static void Load(params MonoBehaviour[] scene)
        {
            scripts = scene.ToList();
            foreach (var script in scene) script.Call("Awake");
        }

        public static void Frame(float seconds)
        {
            Time.time += seconds * Time.timeScale;
            foreach (var script in scripts)
            {
                script.Call("Update");
                script.CallInvoked();
            }
        }
    }

    public class Animator : Component
    {
        public bool playing = true;
        public void Stop() { playing = false; }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// A settable field here, advanced only by Engine.Frame; Unity's Time.time is read-only and
        /// kept by the engine.
        /// </summary>
        public static float time;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static int loads;

        /// <summary>
        /// Only records the index and counts the load; Unity replaces the scene's objects, which
        /// the example does itself by rebuilding in Game.Build.
        /// </summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loads++;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public class RangeAttribute : System.Attribute
    {
        /// <summary>
        /// min and max are ignored; Unity's RangeAttribute keeps them for the Inspector.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
