// Stand-in for the Unity engine (see README): objects, components and their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, kept;

        // False when null or destroyed, as in "if (!target)".
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        public static void Destroy(Object o) { Player.destroying.Add(o); }

        /// <summary>
        /// Only this object is marked, so a child of it is still destroyed by the next non-additive
        /// load; Unity keeps a kept root's children too.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { o.kept = true; }

        /// <summary>
        /// Only a GameObject can be copied, and its children are left out, where Unity copies the
        /// whole hierarchy. Components are copied member by member, so they share whatever they
        /// refer to with the source.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b)
                {
                    // Awake and Start wait for the next Player.Step; Unity calls Awake during
                    // Instantiate.
                    b.awoken = b.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Only sets the flag; no OnEnable or OnDisable message is sent, as Unity would send.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

        public Component AddComponent(string type)
        {
            Type t = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(type) ?? a.GetType("UnityEngine." + type)).First(x => x != null);
            return Add((Component)Activator.CreateInstance(t));
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return gameObject.audio; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Player.Resume(new Player.Routine { owner = this, body = routine }); }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        // Both turn and move in the object's own axes.
        public void Rotate(Vector3 eulerAngles) { rotation = Quaternion.Multiply(rotation, Quaternion.Euler(eulerAngles)); }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = Quaternion.Multiply(q, rotation);
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
