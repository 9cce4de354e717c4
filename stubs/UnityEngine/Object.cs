// Stand-in for the Unity engine: objects, components and behaviours, without rendering or physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool destroyed;

        // Like Unity's, an object is true only while it exists and has not been destroyed.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>
        /// This compares references only, unlike Unity, where a destroyed object compares equal to
        /// null. Here, test a destroyed object with the bool conversion.
        /// </summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);

        public static void Destroy(Object obj, float t = 0f) => StandIn.Destroy(obj, t);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in original.components)
            {
                copy.Add((Component)c.Copy());
            }
            return copy;
        }

        internal object Copy() => MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        // Stand-in's own: a live object in the scene, with its components.
        public GameObject(string name, params Component[] components)
        {
            this.name = name;
            foreach (var c in components)
            {
                Add(c);
            }
            StandIn.scene.Add(this);
        }

        internal void Add(Component c)
        {
            c.gameObject = this;
            c.started = false;
            components.Add(c);
        }

        public GameObject gameObject => this;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that no object has gives null here without error, unlike Unity, which throws for a
        /// tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => StandIn.scene.FirstOrDefault(o => o && o.tag == tag);

        // As the engine delivers OnTriggerEnter2D and the like: calls the method on each behaviour.
        public void SendMessage(string methodName, object value)
        {
            if (!this)
            {
                return;
            }
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => StandIn.StartCoroutine(this, routine);

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }
}
