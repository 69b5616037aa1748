// Stand-in for the Unity engine: only the members the game's scripts call. Objects live in one
// scene list, Engine (Engine.cs) runs the frames; there is no rendering, and physics is raycasts
// over colliders' boxes. Parents move their children but do not rotate or scale them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        /// <summary>
        /// Equals is reference identity only. Unity's Equals treats a destroyed object as equal to
        /// null, as its == does.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied, and passing a component throws InvalidCastException
            // here. Unity copies a component's whole GameObject and returns the copy's component.
            GameObject copy = CloneTree((GameObject)(Object)original, null, map);
            copy.name = original.name + "(Clone)";
            // Fields are shallow-copied, private and non-serialized ones too, so a list of
            // non-Object values is shared by the original and the copy. Unity copies only
            // serialized fields and makes each list anew.
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            if (copy.activeInHierarchy) Engine.Wake(copy);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = ((GameObject)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = (GameObject)source.MemberwiseClone();
            go.asset = false;
            go.components = new List<Component>();
            GameObject.all.Add(go);
            map[source] = go;
            foreach (Component c in source.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                copy.awoken = copy.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            go.transform = (Transform)map[source.transform];
            go.transform.children = new List<Transform>();
            go.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(go.transform);
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // References inside the copy point at the copy; lists of objects are copied too.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object o) return map.TryGetValue(o, out mapped) ? mapped : o;
            Type type = value?.GetType();
            Type item = type == null ? null : type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
            if (item == null || !typeof(Object).IsAssignableFrom(item)) return value;
            IList list = type.IsArray ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(type, value);
            for (int i = 0; i < list.Count; i++) list[i] = Remap(list[i], map);
            return list;
        }

        public static void Destroy(Object o)
        {
            // Destruction is immediate, so the object equals null right after this call. Unity
            // waits until after the current Update loop and sends OnDestroy, which is never sent
            // here.
            if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
            var go = (GameObject)o;
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Component comp in go.components) comp.destroyed = true;
            go.destroyed = true;
            GameObject.all.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are found, so FindObjectsOfType<GameObject>() gives an empty array
            // here. Unity returns the active GameObjects.
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool asset;
        bool active = true;
        public int layer;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            all.Add(this);
            transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Engine.Wake(this);
        }

        public static GameObject Find(string name)
        {
            // A name containing '/' is compared as a whole name. Unity reads it as a path through
            // the hierarchy.
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (transform != null && activeInHierarchy) Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            // Every component receives the message even when the object is inactive. Unity sends
            // no messages to inactive objects.
            foreach (Component c in components.ToArray())
                received |= Engine.Call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.components.OfType<T>().ToArray(); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { target = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke(string methodName = null)
        {
            Engine.timers.RemoveAll(t => t.target == this && (methodName == null || t.method == methodName));
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
            if (gameObject.activeInHierarchy) Engine.Wake(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This is kept apart from localPosition, so setting one leaves the other and position
        /// unchanged. In Unity the anchored position and the local position move together.
        /// </summary>
        public Vector3 anchoredPosition3D;
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition
        {
            get { return anchoredPosition3D; }
            set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m < 1e-5f ? zero : this / m; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            if (d < 1e-15f) return 0;
            float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / d;
            return (float)(Math.Acos(Math.Max(-1, Math.Min(1, cos))) * 180 / Math.PI);
        }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    // Holds Euler angles; rotating a vector turns it about z, then x, then y.
    public struct Quaternion
    {
        Vector3 angles;
        public Vector3 eulerAngles { get { return angles; } set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
        static float Wrap(float a) { return (a % 360 + 360) % 360; }
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(Vector3 e) { var q = new Quaternion(); q.eulerAngles = e; return q; }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double r = Math.PI / 180, x = q.angles.x * r, y = q.angles.y * r, z = q.angles.z * r;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(-v.x * Math.Sin(y) + v.z * Math.Cos(y)));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color operator *(Color c, float d) { return new Color(c.r * d, c.g * d, c.b * d, c.a * d); }
        public override string ToString() { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            int i = Array.FindIndex(keys, k => k.time >= time);
            if (i <= 0) return keys[i < 0 ? keys.Length - 1 : 0].value;
            Keyframe a = keys[i - 1], b = keys[i];
            // Keys are joined by straight lines. Unity uses a cubic built from the keys' tangents,
            // which the two-argument Keyframe sets to zero, so with keys (0, 0) and (1, 1)
            // Evaluate(0.25) gives 0.25 here and about 0.16 in Unity.
            return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size / 2; } }
        public Vector3 max { get { return center + size / 2; } }
        public bool Contains(Vector3 p)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName) { }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class TextAsset : Object { public string text; }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Texture GetTexture(string propertyName) { Texture t; textures.TryGetValue(propertyName, out t); return t; }
        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
    }

    // Assets are files under Resources/ beside the program; art is a blank placeholder file.
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset)) return asset;
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            switch (Path.GetExtension(file))
            {
                // The prefab loads as a bare GameObject holding only a Transform. Unity loads the
                // components and children saved in the prefab.
                case ".prefab": asset = Engine.Prefab(Path.GetFileName(path)); break;
                case ".mat": asset = new Material(); break;
                case ".png": asset = new Sprite(); break;
                default: asset = new TextAsset { text = File.ReadAllText(file) }; break;
            }
            asset.name = Path.GetFileName(path);
            return loaded[path] = asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this process only, and Engine.Reset keeps them; only DeleteAll
        /// clears them. Unity's PlayerPrefs are saved to disk and last between runs.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            direction = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(direction[i]) < 1e-6f)
                    {
                        if (origin[i] < b.min[i] || origin[i] > b.max[i]) near = far + 1;
                        continue;
                    }
                    float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it at near = 0, which is the origin itself.
                // Unity's raycasts do not detect a collider that contains the origin.
                if (near <= far) hits.Add(new RaycastHit { point = origin + direction * near, collider = c });
            }
            return hits.ToArray();
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// The box ignores the object's scale and rotation. Unity's bounds grow with scale and
        /// enclose the rotated collider.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    /// <summary>
    /// velocity is only stored, and nothing moves the object by it as Unity's physics step would
    /// each fixed update.
    /// </summary>
    public class Rigidbody : Component { public Vector3 velocity; }
    public class Renderer : Component { public Material[] sharedMaterials = new Material[0]; }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class ParticleSystem : Component { public bool isPlaying; public void Play() { isPlaying = true; } }

    public class Light : Behaviour
    {
        public float intensity = 1, shadowStrength = 1;
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static float ambientIntensity = 1;
        public static Color ambientSkyColor = Color.white;
        public static Material skybox;
        public static bool fog;
    }

    // Records the states and triggers it is asked to play.
    public class Animator : Behaviour
    {
        public List<string> played = new List<string>();
        public void SetTrigger(string name) { played.Add(name); }
        public void CrossFade(string stateName, float transitionDuration) { played.Add(stateName); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// playOnAwake is only stored, and waking the object does not start play. Unity plays the
        /// clip on awake.
        /// </summary>
        public bool loop, playOnAwake = true, isPlaying;
        public void Play() { isPlaying = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    // The host registers a builder for each scene; a load replaces the objects at the end of the frame.
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string active = "", pending;
        /// <summary>
        /// An unregistered scene still clears the current objects and builds nothing. Unity logs an
        /// error for a scene it cannot load and keeps the current one.
        /// </summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = active }; }
    }
}
