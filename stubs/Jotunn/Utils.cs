// Stand-in for the Jotunn library (a small working replacement): network compatibility and loading
// an asset bundle embedded in a plugin's assembly.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        Minor
    }

    /// <summary>Declared only: no peer connects here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        public NetworkCompatibilityAttribute(CompatibilityLevel enforce, VersionStrictness strictness)
        {
        }
    }

    public static class AssetUtils
    {
        /// <summary>The bundle in the embedded resource whose name ends with bundleName; none: null.</summary>
        public static AssetBundle LoadAssetBundleFromResources(string bundleName, Assembly resourceAssembly)
        {
            string resourceName = resourceAssembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(bundleName));
            if (resourceName == null)
            {
                Logger.LogError($"AssetBundle {bundleName} not found in the resources of {resourceAssembly.GetName().Name}");
                return null;
            }
            using (Stream stream = resourceAssembly.GetManifestResourceStream(resourceName))
            {
                return AssetBundle.LoadFromStream(stream);
            }
        }
    }
}
