// Stand-in for the Unity engine (not Unity's code): objects, components and transforms, with
// Unity's rules for creation, activation, cloning and deferred destruction. See Engine.cs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Unity's rule: a destroyed object compares equal to null.
        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == (object)b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj)
        {
            if (!Dead(obj)) Engine.doomed.Add(obj);
        }

        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be cloned here, and a component passed in fails the cast,
            // whereas Unity clones the component's object and returns the new component.
            var g = (GameObject)original;
            return g.Clone(g.transform.position, g.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ((GameObject)original).Clone(position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Active scene objects only, as in Unity.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.active && g.name == name);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value && inScene && !Engine.building) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (active && inScene && !Engine.building) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.OfType<T>().ToArray();
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var g = new GameObject(name + "(Clone)") { tag = tag, active = false };
            foreach (var c in components.Where(c => !(c is Transform)))
                g.components.Add(c.CloneTo(g));
            g.transform.position = position;
            g.transform.rotation = rotation;
            g.SetActive(active);
            return g;
        }
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal Component CloneTo(GameObject g)
        {
            // A shallow copy: array fields and references to other objects are shared with the
            // original, whereas Unity copies serialized arrays and points references within the
            // cloned object at the clone.
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            c.awake = c.started = c.destroyed = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        // A reference only: moving a parent does not move its children here.
        public Transform parent;

        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }
}
