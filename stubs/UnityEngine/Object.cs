// Stand-in for the game engine, which can't be had here: the scene's objects and components, written
// from the scripts' calls. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>A destroyed object counts as null, as the scripts' "if (myTarget)" expects.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => a && b ? ReferenceEquals(a, b) : (bool)a == (bool)b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Takes effect at the end of the frame, or once t seconds have passed.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t) => PlayerLoop.destroys.Add((obj, PlayerLoop.time + t));

        /// <summary>
        /// Copies a game object and its children with each component's public fields and each renderer's
        /// material; references into the copied hierarchy point at the copies. The copy is a root, so it is
        /// active when its original was, wakes at once and starts at the next step.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, position - source.transform.position, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in copies)
                if (pair.Key is Component component && !(component is Transform))
                    foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        field.SetValue(pair.Value, Remap(field.GetValue(component), copies));
            foreach (var pair in copies)
                if (pair.Key is Renderer renderer)
                    ((Renderer)pair.Value).shared = renderer.shared;
            PlayerLoop.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Vector3 offset, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = source.transform.position + offset;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                copies[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform, offset, copies);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy))
                return copy;
            if (value is Object[] array)
            {
                var remapped = (Object[])array.Clone();
                for (int i = 0; i < array.Length; i++)
                    remapped[i] = (Object)Remap(array[i], copies);
                return remapped;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }

        /// <summary>Host: whether the object itself is switched on.</summary>
        public bool activeSelf { get; internal set; } = true;

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Switching off stops the coroutines of the object and its children.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
                PlayerLoop.StopInactive();
        }

        public GameObject gameObject => this;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>Host: the scene's fields are set after this, so the component wakes at the next step.</summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.components.FirstOrDefault(type.IsInstanceOfType);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>Runs the routine to its first yield at once; the loop resumes it when it is due.</summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine);

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)PlayerLoop.Message(GetType(), methodName).Invoke(this, null));
    }

    /// <summary>
    /// Positions and rotations are kept in world space: a child keeps its own position, and the parent
    /// only groups it for activity, copies and destroys.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles => rotation.EulerAngles();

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

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>Turns about an axis of the object's own space.</summary>
        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }
}
