// Stands in for Unity's scene objects (Object, GameObject, Component, MonoBehaviour, Transform,
// RectTransform): only what the scripts, the example and the tests call. A destroyed object is
// false and == null at once, as Unity's is after the frame; Engine drops it at the frame's end.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Gone(Object o) => (object)o == null || o.destroyed;
        public static implicit operator bool(Object o) => !Gone(o);
        /// <summary>
        /// Two distinct objects that are both destroyed compare equal here, whereas Unity compares
        /// their instance IDs and gives false.
        /// </summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Gone(a) && Gone(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                foreach (Transform child in g.transform)
                {
                    Destroy(child.gameObject);
                }
            }
            else if (obj)
            {
                obj.destroyed = true;
            }
        }

        // Copies the object, its components with their field values and its children; fields that
        // point into the original point at the copy's own parts. The copy is active.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // An original that is a Component becomes null here, so Copy throws on it, whereas
            // Unity clones that component's whole GameObject and returns the copy's matching
            // component.
            GameObject copy = Copy(original as GameObject, null, map);
            foreach (Component part in map.Values.OfType<Component>())
            {
                for (var type = part.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(part) is Object value && map.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(part, mapped);
                        }
                    }
                }
            }
            // Unity gives the copy the original's active state; this stub turns the root copy on
            // whatever the original's state was, while children keep theirs from Copy.
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component part in original.components.Skip(1))
            {
                // A memberwise clone shares lists, arrays and other fields that are not Objects
                // with the original, whereas Unity gives the copy its own copies of serialized
                // fields and leaves non-serialized ones at their initial values.
                var clone = (Component)part.MemberwiseClone();
                clone.go = copy;
                clone.started = false;
                copy.components.Add(clone);
                map[part] = clone;
            }
            foreach (Transform child in original.transform)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g && g.activeInHierarchy && g.name == name);

        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        // A RectTransform takes the place of the object's Transform, where it stands.
        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { go = this };
            if (part is Transform replacement && components.Count > 0)
            {
                replacement.parent = transform.parent;
                replacement.localPosition = transform.localPosition;
                replacement.localRotation = transform.localRotation;
                replacement.localScale = transform.localScale;
                components[0] = replacement;
            }
            else
            {
                components.Add(part);
            }
            return part;
        }

        // Every script on the object with a method of that name gets it, with the value or bare.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component part in components.ToList())
            {
                Engine.Send(part, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public override string name { get => go.name; set => go.name = value; }

        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Writes straight to the console, which Scene captures as Output; Unity's print goes
        /// through Debug.Log instead.
        /// </summary>
        public static void print(object message) => System.Console.WriteLine(message);
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    // Children move and turn with their parent; scale is only read by the colliders.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        // Keeps the world position and rotation, as Unity's SetParent does by default.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }
}
