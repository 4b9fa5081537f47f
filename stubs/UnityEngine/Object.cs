// A stand-in for the Unity engine: objects, components and the messages the engine sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation, null);

        /// <summary>Copies the object with fresh components holding the original's serialized fields, as the engine does.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            // Children are not copied, unlike Unity, which clones the whole hierarchy.
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                // Field values are copied as they are, so arrays and serializable classes end up
                // shared; Unity copies serialized data and points references within the copy at
                // its own parts.
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(GameObject.Members | BindingFlags.DeclaredOnly))
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                            field.SetValue(clone, field.GetValue(component));
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.SetParent(parent);
            copy.transform.SetPositionAndRotation(position, rotation);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // This takes effect at once and leaves children in the scene; Unity destroys after the
            // frame's updates, children included.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
                GameObject.scene.Remove(gameObject);
        }

        /// <summary>A destroyed object equals null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// This sends no Awake, which Unity's CreateInstance does.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        [SerializeField] private Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent { get; private set; }

        /// <summary>The world position, which follows the parent's.</summary>
        public Vector3 position
        {
            // This adds only the parent's position; Unity also applies the parent's rotation and
            // scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            parent = newParent;
            position = worldPosition;
        }

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }
    }

    public enum PrimitiveType { Sphere }

    public sealed class GameObject : Object
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal static IEnumerable<Component> ActiveComponents => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components);

        public static GameObject FindWithTag(string tag) => scene.Find(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>
        /// This gives only a Transform; Unity's primitive also gets a mesh, renderer and collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) => new GameObject(type.ToString());

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy) Awaken();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;

        public void SetActive(bool value)
        {
            activeSelf = value;
            // This wakes only this object's own components, not its children's, and sends no
            // OnEnable, unlike Unity.
            if (activeInHierarchy) Awaken();
        }

        /// <summary>Awake, once, to each component not yet awake.</summary>
        private void Awaken()
        {
            foreach (Component component in components.Where(c => !c.awoken).ToArray())
            {
                component.awoken = true;
                Send(component, "Awake");
            }
        }

        /// <summary>Calls the message method, private or not, that the component's class chain declares.</summary>
        internal static void Send(Component component, string message)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, Members | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public abstract class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName, fileName;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
