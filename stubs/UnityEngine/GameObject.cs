// Stand-in for the Unity engine (plain): a GameObject, its components and its place in a hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>As the engine does, a MonoBehaviour's Awake runs as soon as it is added.</summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour)
            {
                // Unity runs Awake on add only when the GameObject is active; this stub has no
                // active state, so Awake always runs here.
                type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>This object first, then its children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity's default skips inactive children, while this stub has no active state and
        /// collects from every child.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found) where T : Component
        {
            found.AddRange(components.OfType<T>());
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Collect(found);
            }
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>Copies the components (their fields as they are) and the children.</summary>
        internal GameObject CopyWith(string copyName)
        {
            GameObject copy = new GameObject(copyName);
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    copy.Attach(component.Copy());
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                child.CopyWith(child.name).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }
}
