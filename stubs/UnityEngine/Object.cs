// Stand-in for Unity's objects, components and transforms: only what the game and the start call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object, its children and their components, and puts it in the scene at that place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject copy = Copy(original, parent);
            copy.name = original.name + "(Clone)";
            copy.transform.SetPositionAndRotation(position, rotation);
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.layer = original.layer;
            copy.activeSelf = original.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        // Takes the object and its children out of the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // An inactive parent hides its children.
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Hiding an object stops the sounds on it and on its children.
        public void SetActive(bool value)
        {
            if (!value)
            {
                foreach (GameObject o in Engine.objects.Where(o => o.transform.IsChildOf(transform)))
                {
                    o.GetComponent<AudioSource>()?.Stop();
                }
            }
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Looks on this object first, then on its parents.
        public T GetComponentInParent<T>() where T : class
        {
            return GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
        }

        // An active object of the scene, or of those kept through scene loads.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // A copy of this component with the same field values, on another object.
        internal virtual Component CopyTo(GameObject other)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = other;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CopyTo(GameObject other)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(other);
            copy.started = false;
            return copy;
        }

        // Calls Awake, Start or Update where the script has it, private too.
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform root { get { return parent == null ? this : parent.root; } }

        // A child moves and turns with its parent.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 up { get { return rotation * Vector3.up; } }

        // Keeps the world position and rotation.
        public void SetParent(Transform p)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            SetPositionAndRotation(worldPosition, worldRotation);
        }

        public bool IsChildOf(Transform t)
        {
            return this == t || (parent != null && parent.IsChildOf(t));
        }

        // A direct child, inactive ones too.
        public Transform Find(string n)
        {
            return children.FirstOrDefault(c => c.gameObject.name == n);
        }

        // Degrees about the object's own axes.
        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void SetPositionAndRotation(Vector3 p, Quaternion r)
        {
            position = p;
            rotation = r;
        }
    }
}
