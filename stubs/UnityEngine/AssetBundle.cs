// Stand-in for the Unity engine (plain): an asset bundle. A bundle here is text, one asset a line:
//   <type> <name> [<component> ...] [> <child name> [<component> ...]] ...
// A GameObject gets the components named and one child for each "> " part; a ScriptableObject type
// is made with that name. Types are the stand-ins' own, named without their namespace. Blank lines
// and lines that start with # are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private static readonly Dictionary<string, Type> types =
            typeof(AssetBundle).Assembly.GetTypes().Where(t => t.IsPublic).ToDictionary(t => t.Name);

        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0 && !line.StartsWith("#"))
                    {
                        Object asset = ReadAsset(line);
                        bundle.assets.Add(asset.name, asset);
                    }
                }
            }
            return bundle;
        }

        private static Object ReadAsset(string line)
        {
            string[] parts = line.Split('>');
            string[] words = parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Type type = types[words[0]];
            if (type != typeof(GameObject))
            {
                Object asset = (Object)Activator.CreateInstance(type);
                asset.name = words[1];
                return asset;
            }

            GameObject root = MakeGameObject(words.Skip(1));
            foreach (string child in parts.Skip(1))
            {
                MakeGameObject(child.Split(' ', StringSplitOptions.RemoveEmptyEntries)).transform.SetParent(root.transform);
            }
            return root;
        }

        private static GameObject MakeGameObject(IEnumerable<string> nameAndComponents)
        {
            GameObject gameObject = new GameObject(nameAndComponents.First());
            foreach (string component in nameAndComponents.Skip(1))
            {
                gameObject.AddComponent(types[component]);
            }
            return gameObject;
        }

        /// <summary>The asset of that name when it is a T, the same object at each call; else null.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            return assets.TryGetValue(name, out Object asset) ? asset as T : null;
        }

        /// <summary>
        /// After Unload the bundle gives no assets. Those loaded before stay as they are (the plugin
        /// unloads with false only).
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            assets.Clear();
        }
    }
}
