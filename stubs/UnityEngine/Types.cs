// Stand-in for the Unity engine, not Unity itself: the value types, attributes and components that
// the scripts in src/ use, with the read-backs (ToString, GetInteger, GetBool) that the example's
// show command and the tests need.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##})");
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here, unlike Unity, where it is the length of the last frame and varies.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only sets Engine.quit here, where Unity closes the running player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mouse;
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) => Engine.layers.TryGetValue(layerName, out int layer) ? layer : -1;
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Returns the collider that Engine.Pick finds at the ray's origin, with no direction or
        /// distance, where Unity casts along the ray.
        /// </summary>
        public static RaycastHit2D GetRayIntersection(Ray ray) => new RaycastHit2D { collider = Engine.Pick(ray.origin) };
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Checks only that the object is active and tagged, not that its Camera component is
        /// enabled, which Unity also requires.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // A screen point is the world point less the camera's x and y.
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x + transform.position.x, position.y + transform.position.y, transform.position.z);

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = ScreenToWorldPoint(position) };
    }

    // A box of the given size around its object's position.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        public override string ToString() => $"enabled={enabled}, trigger={isTrigger}, size={size}";
    }

    public class Collision2D
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
    }

    public class Material : Object
    {
        public override string ToString() => name;
    }

    public class SpriteRenderer : Behaviour
    {
        public Material material;
        public int sortingOrder;

        public override string ToString() => $"enabled={enabled}, material={material}, sortingOrder={sortingOrder}";
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true once set here, while in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public override string ToString() => $"played={isPlaying}";
    }

    // Keeps its parameters; the host binds clip events: when a parameter changes to a value, the
    // bound calls run one clip (1 s of game time) later.
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private readonly List<(string parameter, object value, Action call)> clipEvents = new List<(string, object, Action)>();

        public void SetInteger(string name, int value) => Set(name, value);

        public void SetBool(string name, bool value) => Set(name, value);

        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) ? (int)value : 0;

        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;

        public void AddEvent(string parameter, object value, Action call) => clipEvents.Add((parameter, value, call));

        public override string ToString() => string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));

        private void Set(string name, object value)
        {
            object old = parameters.TryGetValue(name, out object current) ? current : value is bool ? false : 0;
            if (old.Equals(value))
            {
                return;
            }
            parameters[name] = value;
            foreach (var clipEvent in clipEvents.Where(e => e.parameter == name && e.value.Equals(value)))
            {
                Engine.PlayClip(clipEvent.call);
            }
        }
    }
}
