// Stand-in for the Unity engine (plain): the base of every engine object. Each object made is kept
// as loaded until Destroy, so that Resources.FindObjectsOfTypeAll can find it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> loaded = new List<Object>();

        private string objectName;

        public Object()
        {
            loaded.Add(this);
        }

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        /// <summary>A copy of the GameObject with its components and children, named "(Clone)".</summary>
        public static GameObject Instantiate(GameObject original)
        {
            return original.CopyWith(original.name + "(Clone)");
        }

        public static void Destroy(Object obj)
        {
            loaded.Remove(obj);
        }
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.loaded.OfType<T>().ToArray();
        }
    }
}
