// Stand-in for the engine's player loop, the host's part: Awake, Start, Update, Invoke timers,
// tweens and scene loads, run one frame per RunFrame call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public float at, rate;
        }

        internal static List<Timer> timers = new List<Timer>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void RunFrame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            // Only Update is called each frame. Unity also calls FixedUpdate and LateUpdate, which
            // never run here.
            foreach (MonoBehaviour b in Running())
                if (Runs(b)) Call(b, "Update", null);
            foreach (Timer t in timers.ToArray())
            {
                if (t.at > Time.time || !timers.Contains(t)) continue;
                if (t.rate > 0 && t.target) t.at += t.rate; else timers.Remove(t);
                if (t.target) Call(t.target, t.method, null);
            }
            DG.Tweening.DOTween.Update(deltaTime);
            if (SceneManager.pending != null) LoadPendingScene();
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) RunFrame(deltaTime);
        }

        // An asset outside the scene, as a prefab is: not found, not updated, copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.asset = true;
            return go;
        }

        // Starts the engine afresh, as a new run of the program would.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
            timers.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Time.time = 0;
            SceneManager.pending = null;
            SceneManager.active = "";
        }

        static List<MonoBehaviour> Running()
        {
            return GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList();
        }

        // A frame may disable or destroy what it has not reached yet.
        static bool Runs(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void LoadPendingScene()
        {
            string scene = SceneManager.pending;
            SceneManager.pending = null;
            foreach (GameObject g in GameObject.all.ToArray())
                if (g && g.transform.parent == null && !g.asset) Object.Destroy(g);
            SceneManager.active = scene;
            Action build;
            if (SceneManager.builders.TryGetValue(scene, out build)) build();
        }

        internal static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (!c.awoken && go.activeInHierarchy)
                {
                    c.awoken = true;
                    // Only Awake is sent. Unity also sends OnEnable when an object becomes active
                    // and OnDisable when it stops, and this stub sends neither.
                    Call(c, "Awake", null);
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        // Calls a method by name, private ones too; one without parameters also takes a sent value.
        internal static bool Call(object target, string name, object value)
        {
            MethodInfo m;
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // The exception leaves RunFrame and skips the rest of the frame. Unity logs an
                // exception from Start, Update or an Invoke and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
