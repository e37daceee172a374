// Stand-in for the BepInEx mod loader (plain): the plugin base class, the config folder setting and
// the loader that starts the plugins of an assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public static class Paths
    {
        /// <summary>The folder that holds each plugin's &lt;GUID&gt;.cfg.</summary>
        public static string ConfigPath { get; set; } = Path.Combine("BepInEx", "config");
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Logger = new ManualLogSource(info.Name);
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"), false);
        }

        public ConfigFile Config { get; }

        protected ManualLogSource Logger { get; }
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        private static readonly ManualLogSource log = new ManualLogSource("BepInEx");

        /// <summary>Adds each [BepInPlugin] class of the assembly to one GameObject, which runs its Awake.</summary>
        public static List<BaseUnityPlugin> LoadPlugins(Assembly assembly)
        {
            GameObject manager = new GameObject("BepInEx_Manager");
            List<BaseUnityPlugin> plugins = new List<BaseUnityPlugin>();
            foreach (Type type in assembly.GetTypes())
            {
                BepInPlugin info = type.GetCustomAttribute<BepInPlugin>();
                if (info != null && typeof(BaseUnityPlugin).IsAssignableFrom(type))
                {
                    log.LogMessage($"Loading [{info.Name} {info.Version}] {info.GUID}");
                    plugins.Add((BaseUnityPlugin)manager.AddComponent(type));
                }
            }
            return plugins;
        }
    }
}
