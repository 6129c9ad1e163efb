// A plain stand-in for the Unity engine, written for this project from what src/ calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Object
    {
        public static T FindObjectOfType<T>() => Engine.Live<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        /// <summary>
        /// This stub returns nothing and runs the first step at once; Unity's StartCoroutine
        /// returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
        public Transform parent;
        /// <summary>
        /// These are always world forward and right, whatever eulerAngles holds, unlike Unity,
        /// where both turn with the object's rotation.
        /// </summary>
        public Vector3 forward => new Vector3(0, 0, 1);
        public Vector3 right => new Vector3(1, 0, 0);
        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
        public Transform GetChild(int index) => GameObject.All.Select(g => g.transform).Where(t => t.parent == this).ElementAt(index);
    }

    public class GameObject : Object
    {
        public static List<GameObject> All = new();
        internal List<Component> components = new();
        public string name;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            All.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets the flag; Unity also calls OnEnable or OnDisable on the object's enabled
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Rigidbody : Component
    {
        internal float fallSpeed;
        public Vector3 position => transform.position;
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        /// <summary>
        /// An axis that was never set gives 0 in this stub, unlike Unity, which throws for a name
        /// not in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time
    {
        /// <summary>
        /// Both values are fixed here; in Unity, deltaTime varies from frame to frame and
        /// fixedDeltaTime can be changed.
        /// </summary>
        public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
    }

    public static class Engine
    {
        static double now;
        static List<(IEnumerator routine, double due)> waiting = new();
        static HashSet<(Collider, Collider)> contacts = new();

        public static List<T> Live<T>() => GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        public static void Play(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
            {
                Each("Start");
                Each("FixedUpdate");
                Physics();
                foreach (var wait in waiting.Where(w => w.due <= now + 1e-6).ToList())
                {
                    waiting.Remove(wait);
                    Resume(wait.routine);
                }
                Each("Update");
                now += Time.deltaTime;
            }
        }

        static void Each(string method)
        {
            foreach (var script in Live<MonoBehaviour>().Where(s => s.enabled && s.gameObject.activeInHierarchy && s.started != (method == "Start")))
            {
                script.started = true;
                Call(script, method);
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(script, args);
        }

        static bool Touching(Transform a, Transform b)
        {
            Vector3 gap = a.position - b.position, size = (a.localScale + b.localScale) * 0.5f;
            return Math.Abs(gap.x) <= size.x && Math.Abs(gap.y) <= size.y && Math.Abs(gap.z) <= size.z;
        }

        static void Touch(Collider own, Collider other)
        {
            bool trigger = own.isTrigger || other.isTrigger;
            foreach (var script in own.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)other : new Collision { gameObject = other.gameObject });
            }
        }

        static void Physics()
        {
            var colliders = Live<Collider>();
            foreach (var body in Live<Rigidbody>())
            {
                bool resting = colliders.Any(c => !c.isTrigger && c.transform.position.y < body.position.y && Touching(body.transform, c.transform));
                body.fallSpeed = resting ? 0 : body.fallSpeed + 9.81f * Time.fixedDeltaTime;
                body.transform.position -= new Vector3(0, body.fallSpeed * Time.fixedDeltaTime, 0);
            }
            HashSet<(Collider, Collider)> touching = new();
            foreach (var a in colliders)
            {
                foreach (var b in colliders.SkipWhile(c => c != a).Skip(1))
                {
                    if ((a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Touching(a.transform, b.transform) && touching.Add((a, b)) && !contacts.Contains((a, b)))
                    {
                        Touch(a, b);
                        Touch(b, a);
                    }
                }
            }
            contacts = touching;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<(string name, Action layout)> scenes = new();
        static int active;

        public static (string name, Action layout) GetActiveScene() => scenes[active];
        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        /// <summary>
        /// The old objects are dropped and the new scene is laid out at once, while Unity finishes
        /// a non-async LoadScene at the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.All.Clear();
            active = sceneBuildIndex;
            scenes[active].layout();
        }
    }
}
