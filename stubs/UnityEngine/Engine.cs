// Stands in for the Unity engine's player loop, time, input, debug lines and scene loading. Engine
// is the host's handle: Step runs frames of 0.02 s, Reset empties the scene. There is no scene
// file: loading a scene only prints and records its name in Engine.LoadedScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static int frame;

        public static string LoadedScene { get; private set; }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            frame = 0;
            Time.time = 0;
            Input.Reset();
            LoadedScene = null;
        }

        // Each frame: Start on new scripts, FixedUpdate, the physics step, Update, coroutines,
        // then destroyed objects leave the scene.
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.time = frame * Time.deltaTime;
                Input.NextFrame();
                foreach (Component part in Live().Where(c => !c.started))
                {
                    part.started = true;
                    Send(part, "Start");
                }
                Broadcast("FixedUpdate");
                Physics();
                Broadcast("Update");
                foreach (Routine routine in routines.ToList())
                {
                    if (!Alive(routine.owner) || Time.time >= routine.resumeAt && !Advance(routine))
                    {
                        routines.Remove(routine);
                    }
                }
                foreach (GameObject g in objects.ToList())
                {
                    g.components.RemoveAll(c => c.destroyed && !ReferenceEquals(c, g.transform));
                    if (g.destroyed)
                    {
                        objects.Remove(g);
                        g.transform.parent?.children.Remove(g.transform);
                    }
                }
            }
        }

        static bool Alive(Component c) => !c.destroyed && c.gameObject && c.gameObject.activeInHierarchy;
        static List<Component> Live() => objects.ToList().SelectMany(g => g.components).Where(Alive).ToList();

        static void Broadcast(string message)
        {
            foreach (Component part in Live().Where(c => c.started))
            {
                Send(part, message);
            }
        }

        // Messages are found by name, private ones too; one taking an argument gets arg. An
        // exception is printed and the frame goes on.
        internal static void Send(Component part, string message, object arg = null)
        {
            if (!Alive(part))
            {
                return;
            }
            if (!methods.TryGetValue((part.GetType(), message), out MethodInfo method))
            {
                for (Type type = part.GetType(); method == null && type != typeof(Component); type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                methods[(part.GetType(), message)] = method;
            }
            try
            {
                method?.Invoke(part, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, part.GetType().Name + "." + message);
            }
        }

        static void Report(Exception e, string where) => Console.WriteLine(e.GetType().Name + ": " + e.Message + " in " + where);

        // Every pair of colliders on different objects, one of them with a Rigidbody, whose boxes
        // overlap, after each Rigidbody has moved by its velocity. Nothing is pushed apart.
        static void Physics()
        {
            List<Component> live = Live();
            foreach (Rigidbody body in live.OfType<Rigidbody>())
            {
                // Velocity is applied with no gravity, unlike a Unity Rigidbody, which falls by
                // default unless useGravity is turned off.
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> colliders = live.OfType<Collider>().ToList();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && a.Overlaps(b))
                    {
                        touching.Add((a, b));
                        Contact(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
                    }
                }
            }
            // A collider destroyed or deactivated while touching leaves without an Exit.
            foreach ((Collider a, Collider b) in contacts.Where(p => !touching.Contains(p) && Alive(p.Item1) && Alive(p.Item2)).ToList())
            {
                Contact(a, b, "Exit");
            }
            contacts = touching;
        }

        static void Contact(Collider a, Collider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            a.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? b : new Collision(b.gameObject));
            b.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? a : new Collision(a.gameObject));
        }

        // A coroutine runs to its first yield at once; WaitForSeconds resumes it by Time.time,
        // anything else on the next frame.
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Report(e, routine.owner.GetType().Name + " coroutine");
                return false;
            }
            routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds - 0.001f : 0.01f);
            return true;
        }

        internal static void LoadScene(string sceneName)
        {
            Console.WriteLine("Loading scene " + sceneName);
            LoadedScene = sceneName;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// This is fixed at 0.02 s, whereas Unity's deltaTime is the measured time of the last
        /// frame. Step likewise calls FixedUpdate exactly once per frame, where Unity runs it as
        /// many times as the fixed timestep fits into the elapsed time.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Keypad5, Keypad6 }

    // Keys go by Unity's names ("a", "space", "left", "[5]"). The host holds and lets go of them
    // with SetKey; GetKeyDown and GetKeyUp are true in the first frame after the change.
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static HashSet<string> nextDown = new HashSet<string>(), nextUp = new HashSet<string>();

        public static void SetKey(string name, bool isHeld)
        {
            if (isHeld ? held.Add(name) : held.Remove(name))
            {
                (isHeld ? nextDown : nextUp).Add(name);
            }
        }

        internal static void NextFrame()
        {
            (down, up, nextDown, nextUp) = (nextDown, nextUp, new HashSet<string>(), new HashSet<string>());
        }

        internal static void Reset()
        {
            held.Clear();
            NextFrame();
            NextFrame();
        }

        static string Name(KeyCode key) => key switch
        {
            KeyCode.LeftArrow => "left",
            KeyCode.RightArrow => "right",
            KeyCode.UpArrow => "up",
            KeyCode.DownArrow => "down",
            KeyCode.Keypad5 => "[5]",
            _ => "[6]",
        };

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));
    }

    public static class Debug
    {
        /// <summary>
        /// Draws nothing; Unity shows the line in the Scene view for duration seconds.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.LoadScene(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>
        /// The mode is ignored here; in Unity, Additive keeps the scenes already loaded instead of
        /// replacing them.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.LoadScene(sceneName);
    }
}
