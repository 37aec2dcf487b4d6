// Stand-in for the Unity engine, not Unity itself: the objects, the components and the frame loop
// that the scripts in src/ run on. The host, example/, builds the scenes and drives the frames
// through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal readonly int order = ++Engine.created;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopRoutine(routine);

        public static void print(object message) => Debug.Log(message);
    }

    // The host's side of the engine: the loaded objects, the settings the host gives (layers,
    // scene builder, mouse position) and one frame at a time.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        public static Action<string> sceneBuilder;
        public static Vector2 mouse;
        public static bool quit;
        internal static int created;
        internal static string nextScene;
        private static int frame;
        private static Collider2D hovered;
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(float time, Action call)> clipEvents = new List<(float, Action)>();
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        private class Routine
        {
            public IEnumerator body;
            public object wait;
            public int frame;
            public float until;
        }

        public static void Load(string scene)
        {
            objects.Clear();
            started.Clear();
            routines.Clear();
            clipEvents.Clear();
            touching.Clear();
            hovered = null;
            nextScene = null;
            sceneBuilder(scene);
        }

        public static void Step()
        {
            frame++;
            foreach (var behaviour in Behaviours().Where(b => started.Add(b)))
            {
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours())
            {
                Send(behaviour, "Update");
            }
            foreach (var routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.frame < frame && Ready(routine))
                {
                    Advance(routine);
                }
            }
            Physics();
            Hover();
            foreach (var clipEvent in clipEvents.Where(e => e.time <= Time.time).ToList())
            {
                clipEvents.Remove(clipEvent);
                try
                {
                    clipEvent.call();
                }
                catch (Exception e)
                {
                    Log(e);
                }
            }
            Time.time += Time.deltaTime;
            if (nextScene != null)
            {
                Load(nextScene);
            }
        }

        internal static void StartRoutine(IEnumerator body)
        {
            var routine = new Routine { body = body, frame = frame };
            routines.Add(routine);
            Advance(routine);
        }

        internal static void StopRoutine(IEnumerator body) => routines.RemoveAll(r => r.body == body);

        internal static void PlayClip(Action call) => clipEvents.Add((Time.time + 1f, call));

        internal static Collider2D Pick(Vector2 point) => Colliders()
            .Where(c => Math.Abs(c.transform.position.x - point.x) <= c.size.x / 2 && Math.Abs(c.transform.position.y - point.y) <= c.size.y / 2)
            .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.order).FirstOrDefault();

        private static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

        private static List<Collider2D> Colliders() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();

        private static bool Ready(Routine routine) => routine.wait switch
        {
            WaitUntil waitUntil => waitUntil.predicate(),
            WaitForSeconds => Time.time >= routine.until,
            _ => true
        };

        private static void Advance(Routine routine)
        {
            try
            {
                if (routine.body.MoveNext())
                {
                    routine.wait = routine.body.Current;
                    routine.frame = frame;
                    if (routine.wait is WaitForSeconds wait)
                    {
                        routine.until = Time.time + wait.seconds;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                Log(e);
            }
            routines.Remove(routine);
        }

        private static void Physics()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i].transform.position;
                    var b = colliders[j].transform.position;
                    if (Math.Abs(a.x - b.x) < (colliders[i].size.x + colliders[j].size.x) / 2 && Math.Abs(a.y - b.y) < (colliders[i].size.y + colliders[j].size.y) / 2)
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var (a, b) in touching.Except(now).ToList())
            {
                touching.Remove((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerExit2D", b);
                    Send(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                touching.Add((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
        }

        private static void Hover()
        {
            var camera = Camera.main;
            var over = camera == null ? null : Pick(camera.ScreenToWorldPoint(mouse));
            if (over != hovered)
            {
                if (hovered != null)
                {
                    Send(hovered.gameObject, "OnMouseExit");
                }
                if (over != null)
                {
                    Send(over.gameObject, "OnMouseEnter");
                }
                hovered = over;
            }
        }

        private static void Send(GameObject target, string message, object argument = null)
        {
            foreach (var behaviour in target.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, message, argument);
            }
        }

        // Messages are private methods called by name, as Unity does; one that throws is logged.
        private static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        private static void Log(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);
    }
}
