// Stands in for the Unity engine: objects, components and transforms of the scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a prefab with its children and components into the scene as "Name(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy((GameObject)original, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => c is not Transform))
            {
                // This is a shallow copy: fields of a cloned script that point at objects of the
                // prefab still point at them, whereas Unity's Instantiate repoints such references
                // to the matching copies.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public Collider2D collider2D => GetComponent<Collider2D>();
        public Renderer renderer => GetComponent<Renderer>();

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Active scene objects only.</summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // Neither Awake nor OnEnable is called here, unlike Unity, which runs them at once on
            // an active object. Start waits for the next Host.Step.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// Inactive children are searched too, unlike Unity, which returns only components on
        /// active objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component =>
            Tree().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>Deactivating gives OnDisable to the behaviours that were active.</summary>
        public void SetActive(bool value)
        {
            // Activating sends no OnEnable, unlike Unity.
            var wereActive = Tree().Where(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            if (!value)
                foreach (var o in wereActive)
                    o.SendMessage("OnDisable", null);
        }

        /// <summary>Calls the method of that name, private too, on each behaviour of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A missing method is skipped silently, whereas Unity's default SendMessage logs an
            // error when nothing receives it.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Host.Call(behaviour, methodName, value);
        }

        /// <summary>This object, then its children and theirs.</summary>
        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
    }

    /// <summary>Position and rotation are kept relative to the parent, as in Unity; scale is not inherited.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keptPosition = position;
                var keptRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 right => rotation * Vector3.right;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the named IEnumerator method at once, up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            var routine = new Host.Routine(this, methodName, (System.Collections.IEnumerator)Host.Call(this, methodName, null));
            if (Host.Resume(routine))
                Host.routines.Add(routine);
        }

        public void StopCoroutine(string methodName) => Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));
    }
}
