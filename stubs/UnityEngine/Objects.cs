// A plain stand-in for the Unity engine, not Unity itself: only what the scripts, the example and
// the tests call. Every object lives in one static scene, and Engine.Frame runs one frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        static readonly List<Object> pending = new List<Object>();

        // Unity's null rule: a destroyed object compares equal to null.
        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b && this == b;
        public override int GetHashCode() => base.GetHashCode();

        // Destroy takes effect when the frame ends.
        public static void Destroy(Object o) => pending.Add(o);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.all.SelectMany(g => g.components).OfType<T>().ToArray();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            // The transform is skipped, so the clone starts at scale 1 with no rotation, and child
            // objects are not copied; Unity copies the original's transform and children.
            // Components here are memberwise copies, so lists are shared with the original.
            foreach (var c in original.components.Skip(1)) copy.Add((Component)c.MemberwiseClone());
            copy.transform.position = position;
            return copy;
        }

        internal virtual void Kill() => destroyed = true;
        internal static void Flush()
        {
            foreach (var o in pending.ToList()) o.Kill();
            pending.Clear();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag).ToArray();
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script receives is silently ignored here, while Unity's default
            // logs an error when nothing receives it.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }
        // A destroyed object takes its components and children with it.
        internal override void Kill()
        {
            base.Kill();
            all.Remove(this);
            foreach (var c in components) c.Kill();
            foreach (var child in all.Where(g => (object)g.transform.parent == transform).ToList()) child.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        // Calls the named method, private ones too, as Unity's messages do.
        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        float angle;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get => parentTransform; set { var p = position; parentTransform = value; position = p; } }
        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale to a child's world position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
        float worldAngle => angle + (parentTransform == null ? 0 : parentTransform.worldAngle);
        public void Rotate(Vector3 eulers) => angle += eulers.z;
        // Moves along the object's own axes, or the world's.
        public void Translate(Vector3 v, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.World)
            {
                position += v;
                return;
            }
            float r = worldAngle * System.MathF.PI / 180, c = System.MathF.Cos(r), s = System.MathF.Sin(r);
            position += new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }
    public class Sprite : Object { }
    // plays counts how often the clip was started, so a run can see what sounded.
    public class AudioClip : Object { public int plays; }
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) clip.plays++;
        }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => c.plays++;
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
        // A fixed 800 x 600 screen at 100 pixels a unit, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x / 100 - 4, p.y / 100 - 3, p.z);
    }

    // A box centred on its object.
    public class Collider2D : Component { public Vector2 size = new Vector2(1, 1); }
    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 p) => Object.FindObjectsOfType<Collider2D>().Where(c =>
            System.Math.Abs(p.x - c.transform.position.x) <= c.size.x / 2 && System.Math.Abs(p.y - c.transform.position.y) <= c.size.y / 2).ToArray();
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public static float GetFloat(string key, float defaultValue) => floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetFloat(string key, float value) => floats[key] = value;
    }

    public static class Time { public static float deltaTime { get; internal set; } }

    // The stand-in's own player loop.
    public static class Engine
    {
        // One frame: Start once on each new script, Update on every live one, then that frame's Destroys.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                s.Call("Start");
            }
            foreach (var s in scripts) s.Call("Update");
            Object.Flush();
        }
        // A fresh scene: every object goes, kept ones too, and so do the saved prefs.
        public static void Reset()
        {
            foreach (var g in GameObject.all.ToList()) Object.Destroy(g);
            Object.Flush();
            PlayerPrefs.floats.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;
        // Loading a scene removes every object that DontDestroyOnLoad did not keep.
        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            // Objects are removed at once and the name changes now, whereas Unity completes a
            // LoadScene during the next frame.
            foreach (var g in GameObject.all.Where(g => !g.kept && g.transform.parent == null).ToList()) g.Kill();
        }
    }
}
