// Starts the plugin as the example does, each time on a fresh game: the stand-ins' registries,
// events and loaded objects from an earlier start are cleared first, and the console is captured.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DoDNPC;
using HarmonyLib;
using Jotunn.Managers;
using SpawnThat.Spawners;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DoDNPC.Tests
{
    internal static class TestGame
    {
        public static StringWriter Log { get; private set; }

        public static string NewConfigFolder() => Directory.CreateTempSubdirectory("dodnpc").FullName;

        public static dodNPCBundle Start(string configFolder = null)
        {
            new Harmony("tests").UnpatchAll(dodNPCBundle.PluginGUID);
            foreach (UnityEngine.Object loaded in Resources.FindObjectsOfTypeAll<UnityEngine.Object>())
            {
                UnityEngine.Object.Destroy(loaded);
            }
            ItemManager.Instance.StatusEffects.Clear();
            ItemManager.Instance.Items.Clear();
            PrefabManager.Instance.Prefabs.Clear();
            CreatureManager.Instance.Creatures.Clear();
            ZoneManager.Instance.Locations.Clear();
            ClearEvent(typeof(PrefabManager), nameof(PrefabManager.OnPrefabsRegistered));
            ClearEvent(typeof(ZoneManager), nameof(ZoneManager.OnVanillaLocationsAvailable));
            ClearEvent(typeof(SynchronizationManager), nameof(SynchronizationManager.OnConfigurationSynchronized));
            ClearEvent(typeof(SpawnerConfigurationManager), nameof(SpawnerConfigurationManager.OnConfigure));
            dodNPCBundle.dungeonAssets = null;

            Log = new StringWriter();
            Console.SetOut(Log);
            return (dodNPCBundle)Game.Start(configFolder ?? NewConfigFolder()).Single();
        }

        /// <summary>Starts once to write the settings file, sets Enable in that section and starts again.</summary>
        public static dodNPCBundle StartWith(string section, bool enable)
        {
            string configFolder = NewConfigFolder();
            Start(configFolder);
            EditSetting(configFolder, section, enable);
            return Start(configFolder);
        }

        /// <summary>Sets Enable in that section of the written settings file, as a user edits it.</summary>
        public static void EditSetting(string configFolder, string section, bool enable)
        {
            string path = Path.Combine(configFolder, "cynerel.DoDNPC.cfg");
            string edited = Regex.Replace(File.ReadAllText(path), @"(\[" + Regex.Escape(section) + @"\][^\[]*?Enable = )\w+", "${1}" + (enable ? "true" : "false"));
            File.WriteAllText(path, edited);
        }

        public static string[] LogLines => Log.ToString().Split(Environment.NewLine);

        private static void ClearEvent(Type type, string name)
        {
            type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }
}
