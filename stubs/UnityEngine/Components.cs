// Stands in for the Unity components the scripts use (physics, animation, rendering, UI,
// navigation, visual effects): only the members that the scripts, the example and the tests call.
// Nothing is drawn; the navigation agent walks straight, as there is no navmesh.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    // Engine tests colliders as axis-aligned boxes around their object's position.
    public abstract class Collider : Component
    {
        public bool isTrigger { get; set; }

        internal abstract Vector3 Extents { get; }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position, e = Extents + other.Extents;
            return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
        }
    }

    // A unit box, sized by its object's scale.
    public class BoxCollider : Collider
    {
        internal override Vector3 Extents => transform.localScale / 2;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override Vector3 Extents => transform.localScale * radius;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;

        internal Collision(GameObject other) { gameObject = other; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class Material : Object
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1;

        // Kept in 0-1, as Unity keeps it.
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : MonoBehaviour
    {
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        Vector3? destination;

        public float speed { get; set; } = 3.5f;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination.HasValue)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
            }
        }
    }
}

namespace UnityEngine.Experimental.VFX
{
    public class VisualEffect : Component
    {
        public void SendEvent(string eventName) => Console.WriteLine(name + " effect: " + eventName);
        public void SetFloat(string name, float value) => Console.WriteLine(this.name + " effect: " + name + " = " + value);
    }
}
