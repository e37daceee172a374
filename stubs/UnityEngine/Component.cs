// Stand-in for the Unity engine (plain): components, the transform hierarchy, behaviours, assets
// and audio.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Components here keep a settable link to their GameObject, unlike Unity, where
    /// Component.gameObject is read-only, and transforms hold only a parent and a child list, with
    /// no position.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>A component is named after its GameObject.</summary>
        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            loaded.Add(copy);
            return copy;
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parent;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class AudioSource : Component
    {
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Empty: the plugin imports this namespace and calls nothing in it.</summary>
    public static class RenderingNamespace
    {
    }
}
