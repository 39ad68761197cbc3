// Stand-in for the Unity engine, not the engine itself: objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Unity's ToString adds the type in parentheses after the name; this stub gives the name
        /// alone.
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A component without the named method is skipped silently; Unity's SendMessage by
            // default requires a receiver and logs an error when there is none.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool wasEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public static void print(object message) => Debug.Log(message);
    }

    // A 2D transform: a child keeps its place and turn relative to its parent; scale is kept, not applied.
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform GetChild(int index) => children[index];

        float angle => localRotation.raw.z + (parentTransform?.angle ?? 0);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(localRotation.raw.x, localRotation.raw.y, angle);
            set => localRotation = Quaternion.Euler(value.raw.x, value.raw.y, value.raw.z - (parentTransform?.angle ?? 0));
        }

        /// <summary>
        /// Only the z angle turns points, whereas Unity applies the full rotation and the scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + Turn(point, angle);

        public Vector3 InverseTransformPoint(Vector3 point) => Turn(point - position, -angle);

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float r = degrees / Mathf.Rad2Deg;
            return new Vector3(v.x * System.MathF.Cos(r) - v.y * System.MathF.Sin(r), v.x * System.MathF.Sin(r) + v.y * System.MathF.Cos(r), v.z);
        }
    }
}
