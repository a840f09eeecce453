// Stand-in for the Unity engine: only what the game's scripts and the example call. No rendering and
// no physics simulation; Engine (not Unity's API) is the host's side: the loaded scene and its fixed step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene, pending;
        public static Action<string> loader;

        public static void Step()
        {
            if (pending != null)
            {
                foreach (var o in objects.ToArray()) Object.Destroy(o);
                scene = pending;
                pending = null;
                loader(scene);
            }
            foreach (var o in objects.ToArray())
                foreach (var m in o.components.OfType<MonoBehaviour>().ToArray())
                    if (o.activeSelf && !m.started) { m.started = true; Call(m, "Start"); }
            foreach (var o in objects.ToArray())
                foreach (var m in o.components.OfType<MonoBehaviour>().ToArray())
                    if (o.activeSelf) { Call(m, "FixedUpdate"); Call(m, "Update"); }
        }

        public static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }

    public class Object
    {
        public string name;
        bool destroyed;

        public static implicit operator bool(Object exists) => exists is not null && !exists.destroyed;

        public static GameObject Instantiate(GameObject original)
        {
            // The clone starts active even if the original is inactive, unlike Unity, where a copy
            // keeps the original's active state.
            var clone = new GameObject(original.name + "(Clone)") { layer = original.layer };
            clone.components.Clear();
            foreach (var c in original.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Removal happens at once, unlike Unity, which destroys the object after the current
            // update loop.
            obj.destroyed = true;
            Engine.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public int layer;
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName)
        {
            // A message that no component handles is ignored without a word, unlike Unity, whose
            // default SendMessage logs an error when there is no receiver.
            foreach (var c in components.ToArray()) Engine.Call(c, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class BoxCollider2D : Component
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        public static BoxCollider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask)
        {
            foreach (var o in Engine.objects)
            {
                var box = o.GetComponent<BoxCollider2D>();
                if (!o.activeSelf || box == null || (layerMask.value >> o.layer & 1) == 0) continue;
                float dx = Math.Max(Math.Abs(point.x - o.transform.position.x - box.offset.x) - box.size.x / 2, 0);
                float dy = Math.Max(Math.Abs(point.y - o.transform.position.y - box.offset.y) - box.size.y / 2, 0);
                if (dx * dx + dy * dy <= radius * radius) return box;
            }
            return null;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Velocity changes at once and no mass or gravity applies, unlike Unity, which applies the
        /// force during the next physics step, divided by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("som " + gameObject.name);
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here, unlike Unity, where deltaTime varies from frame to frame outside
        /// FixedUpdate.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live only in memory, unlike Unity, which saves them between runs.
        /// </summary>
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public bool isLoaded;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static Scene GetSceneByName(string name) => new Scene { isLoaded = name == Engine.scene };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
