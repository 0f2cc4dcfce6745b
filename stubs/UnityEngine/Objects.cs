// Stand-in for the Unity engine, which can't be had here: the scene's objects and components,
// with only the members that the game's scripts, example/ and tests/ call.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null, and for an object whose game object is destroyed.
        public static implicit operator bool(Object o) =>
            o != null && !(o is Component c ? c.gameObject : o).destroyed;

        // The object leaves the scene at the end of the frame, with no OnTriggerExit.
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes; unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Add(new T());
            if (component is MonoBehaviour)
                Engine.Call(component, "Awake");
            return component;
        }

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName) => Engine.Message(this, methodName);

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its first yield at once.
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Unlike Unity, a position does not follow the parent, so a character's camera stays where
        /// it was put when the character moves.
        /// </summary>
        public Vector3 position;
        /// <summary>
        /// Angles are kept as set, so a pitch of -30 stays -30, where Unity reports angles between
        /// 0 and 360.
        /// </summary>
        public Vector3 localEulerAngles;
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        static float Rad(float degrees) => degrees * MathF.PI / 180;

        public Vector3 forward
        {
            get
            {
                float pitch = Rad(localEulerAngles.x), yaw = Rad(localEulerAngles.y);
                return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
            }
        }

        public Vector3 right => new Vector3(MathF.Cos(Rad(localEulerAngles.y)), 0, -MathF.Sin(Rad(localEulerAngles.y)));

        public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);

        // A direct child, active or not.
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
        public bool useGravity = true;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public enum ForceMode { Impulse }

    // A box of the given size, centred on its object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>
        /// Unity keeps size on BoxCollider, not on Collider.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    // Stands in for the speaker: Play writes "play NAME" on standard output.
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play " + gameObject.name);
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioListener : Behaviour
    {
    }
}
