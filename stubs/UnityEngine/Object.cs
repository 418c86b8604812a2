// A stand-in for the Unity engine, written for this project's calls: objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object and its components (fields copied, references to assets kept), placed in world space.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var clone = new GameObject(original.name) { activeSelf = original.activeSelf };
            foreach (var component in original.components)
                if (!(component is Transform)) clone.Add(component.Copy());
            clone.transform.parent = parent;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Wake();
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (var found in Engine.Active<T>()) return found;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Made while no scene is loaded, the object is an asset (a prefab); else it belongs to the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.Register(this);
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // A subclass answers for its base, as BoxCollider for Collider.
        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        public Transform parent;

        // Kept relative to the parent, so children move with their parent.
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

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awake = copy.started = false;
            return copy;
        }

        // Runs to the first yield at once; a WaitForSeconds resumes it after that much game time.
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        // Calls the named method, private too, after the delay.
        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);
    }
}
