// Stand-in for the Unity engine: the frame loop of one scene, with plain physics, devices and gizmos.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour behaviour, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool ending;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            ending = false;
            Time.time = Time.frameCount = 0;
            Input.horizontal = 0;
            Input.keysDown.Clear();
            Application.isPlaying = true;
            Application.loadedLevel = -1;
            Application.loadedLevelName = null;
            Gizmos.sphere = default;
        }

        public static void Frame()
        {
            if (!Application.isPlaying)
                return;
            Time.time = Time.frameCount++ * Time.deltaTime;
            var components = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
            var behaviours = components.OfType<MonoBehaviour>().ToList();
            var fresh = behaviours.FindAll(b => !b.started);
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => { b.started = true; Call(b, "Start"); });
            behaviours.ForEach(b => Call(b, "FixedUpdate"));
            // Unlike Unity, there is no gravity, mass or drag: a body moves only by its velocity.
            foreach (var body in components.OfType<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            Contacts(components.OfType<Collider2D>().ToList());
            behaviours.ForEach(b => Call(b, "Update"));
            var due = invokes.FindAll(i => i.time <= Time.time + 0.001f);
            invokes.RemoveAll(due.Contains);
            due.ForEach(i => Call(i.behaviour, i.methodName));
            // Unity would load the requested scene; here every object is removed and nothing
            // loads.
            foreach (var o in objects.FindAll(o => ending || o.dieAt <= Time.time + 0.001f))
            {
                objects.Remove(o);
                o.destroyed = true;
            }
            ending = false;
            Input.horizontal = 0;
            Input.keysDown.Clear();
        }

        static void Contacts(List<Collider2D> colliders)
        {
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    var d = a.transform.position - b.transform.position;
                    // Unlike Unity, overlapping solid colliders are never pushed apart and get
                    // only OnCollisionEnter2D, never Stay or Exit; box sizes ignore scale.
                    if (a.transform.root == b.transform.root || Math.Abs(d.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(d.y) >= (a.size.y + b.size.y) / 2)
                        continue;
                    now.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        var message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        a.gameObject.SendMessage(message, b);
                        b.gameObject.SendMessage(message, a);
                    }
                    else if (!touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            foreach (var (a, b) in touching.Except(now).Where(p => p.Item1.isTrigger || p.Item2.isTrigger))
            {
                a.gameObject.SendMessage("OnTriggerExit2D", b);
                b.gameObject.SendMessage("OnTriggerExit2D", a);
            }
            touching = now;
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && !behaviour.gameObject.destroyed)
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public static class Time
    {
        /// <summary>
        /// In Unity deltaTime varies with the frame rate; here every frame is one fixed 0.02 s
        /// step.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        Space = 32,
        X = 120
    }

    public static class Input
    {
        public static float horizontal;
        public static List<KeyCode> keysDown = new List<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>
        /// Unity smooths keyboard axes toward their target; here the set value is returned at once.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Scene.objects.Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components).OfType<Collider2D>()
                .FirstOrDefault(c =>
                {
                    Vector2 centre = c.transform.position;
                    float dx = Math.Max(Math.Abs(point.x - centre.x) - c.size.x / 2, 0), dy = Math.Max(Math.Abs(point.y - centre.y) - c.size.y / 2, 0);
                    return dx * dx + dy * dy <= radius * radius;
                });
    }

    public static class Application
    {
        public static bool isPlaying = true;
        public static int loadedLevel = -1;
        public static string loadedLevelName;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Scene.ending = true;
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Scene.ending = true;
        }

        public static void Quit() => isPlaying = false;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static (Vector3 center, float radius, Color color) sphere;

        /// <summary>
        /// Draws nothing; it only keeps the last sphere for callers to read.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) => sphere = (center, radius, color);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
