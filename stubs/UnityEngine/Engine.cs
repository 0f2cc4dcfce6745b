// Stand-in for the Unity engine, which can't be had here: its frame loop, with simple box
// physics and coroutines. Frame runs one fixed step of 0.02 s, or as many as it is given.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider body, Collider other)> contacts = new HashSet<(Collider, Collider)>();
        internal static string loadedScene;

        public static int frameCount { get; private set; }
        public static string LoadedScene => loadedScene;
        static float time => frameCount * Time.deltaTime;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        // Begins a new, empty scene.
        public static void NewScene()
        {
            objects.Clear();
            toDestroy.Clear();
            started.Clear();
            routines.Clear();
            contacts.Clear();
            loadedScene = null;
            frameCount = 0;
            Cursor.visible = true;
            Input.Next(new KeyCode[0], 0, 0);
        }

        // One frame, with the keys held in it, the mouse movement and its fixed steps.
        public static void Frame(IEnumerable<KeyCode> held, float mouseX = 0, float mouseY = 0, int steps = 1)
        {
            frameCount++;
            Input.Next(held, mouseX, mouseY);
            foreach (var script in Scripts())
                if (Live(script) && started.Add(script))
                    Call(script, "Start");
            for (int i = 0; i < steps; i++)
            {
                foreach (var script in Scripts().Where(Running))
                    Call(script, "FixedUpdate");
                Physics();
            }
            foreach (var script in Scripts().Where(Running))
                Call(script, "Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner)
                    routines.Remove(routine);
                else if (routine.frame < frameCount && time + 1e-4f >= routine.resumeAt)
                    Step(routine);
            }
            foreach (var gameObject in toDestroy)
            {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            toDestroy.Clear();
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        static bool Running(MonoBehaviour script) => Live(script) && started.Contains(script);

        // Lifecycle methods and messages are found by name, private ones included.
        internal static void Call(Component target, string method, params object[] args)
        {
            var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // To every MonoBehaviour of the object, disabled ones too.
        internal static void Message(GameObject target, string method, params object[] args)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                Call(script, method, args);
        }

        internal static void Destroy(GameObject gameObject) => toDestroy.Add(gameObject);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.frame = frameCount;
            if (!routine.body.MoveNext())
                routines.Remove(routine);
            else
                routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        // Gravity and velocity move each body; its box is then tested against every collider
        // of an active object without a Rigidbody.
        static void Physics()
        {
            // Unlike Unity, two Rigidbody objects never collide, a solid contact always lifts the
            // body onto the top of the other box even when met from the side, and only
            // OnCollisionEnter is sent, never OnCollisionStay or OnCollisionExit.
            var now = new HashSet<(Collider, Collider)>();
            var active = objects.Where(o => o.activeInHierarchy).ToList();
            var still = active.Where(o => o.GetComponent<Rigidbody>() == null)
                .SelectMany(o => o.components.OfType<Collider>()).ToList();
            foreach (var rb in active.Select(o => o.GetComponent<Rigidbody>()).Where(rb => rb != null))
            {
                if (rb.useGravity)
                    rb.velocity.y -= 9.81f * Time.deltaTime;
                rb.transform.position += rb.velocity * Time.deltaTime;
                var body = rb.GetComponent<Collider>();
                if (body == null)
                    continue;
                foreach (var other in still)
                {
                    if (!Touch(body, other))
                        continue;
                    bool first = now.Add((body, other)) && !contacts.Contains((body, other));
                    if (other.isTrigger)
                        Send(body, other, first ? "OnTriggerEnter" : "OnTriggerStay", body, other);
                    else
                    {
                        var p = rb.transform.position;
                        rb.transform.position = new Vector3(p.x, other.transform.position.y + (other.size.y + body.size.y) / 2, p.z);
                        if (rb.velocity.y < 0)
                            rb.velocity.y = 0;
                        // The Collision passed is empty, unlike Unity's, which carries contact
                        // points and the other collider.
                        if (first)
                            Send(body, other, "OnCollisionEnter", new Collision(), new Collision());
                    }
                }
            }
            foreach (var (body, other) in contacts)
                if (!now.Contains((body, other)) && other.isTrigger && body && other)
                    Send(body, other, "OnTriggerExit", body, other);
            contacts = now;
        }

        static bool Touch(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
            return MathF.Abs(d.x) <= s.x + 1e-4f && MathF.Abs(d.y) <= s.y + 1e-4f && MathF.Abs(d.z) <= s.z + 1e-4f;
        }

        // To both objects; each is given the other's part.
        static void Send(Collider body, Collider other, string method, object toOther, object toBody)
        {
            Message(other.gameObject, method, toOther);
            Message(body.gameObject, method, toBody);
        }
    }
}
