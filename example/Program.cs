// The game's part, played on the stand-ins in stubs/: it makes the game's own objects that the
// plugin looks up, loads the plugin through the mod loader, raises the game's events in the game's
// order, sets up the dungeon rooms and prints what the plugin registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using BepInEx.Bootstrap;
using DoDNPC;
using Jotunn.Entities;
using Jotunn.Managers;
using SpawnThat.Spawners;
using SpawnThat.Spawners.Builders;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// WorldSpawners is the only state kept here. Everything else that Main prints comes from the
/// static manager instances and DungeonDB that Start and SetupDungeons fill.
/// </summary>
public static class Game
{
    /// <summary>What SpawnThat's configure event gathered in the last start.</summary>
    public static SpawnerConfigurationCollection WorldSpawners { get; private set; }

    /// <summary>Loads the plugin with its settings in configFolder, then raises the game's events.</summary>
    public static List<BaseUnityPlugin> Start(string configFolder)
    {
        // The sounds are made before the plugin loads, so they already exist as named objects with
        // their mixer groups when the plugin's Awake and its event handlers run.
        MakeSound("Music_FulingCamp", "Music");
        MakeSound("sfx_arrow_hit", "SFX");
        // This is set before LoadPlugins, because each plugin's constructor builds its settings
        // path from Paths.ConfigPath.
        Paths.ConfigPath = configFolder;
        List<BaseUnityPlugin> plugins = Chainloader.LoadPlugins(Assembly.Load("DoDNPC"));
        // The events fire in this order: prefabs registered, vanilla locations, SpawnThat's
        // configure, then the first config sync. Handlers that the plugin subscribed in Awake run
        // here. The two Jotunn events go through SafeInvoke, so a handler that throws is logged
        // and the others still run.
        PrefabManager.InvokeOnPrefabsRegistered();
        ZoneManager.InvokeOnVanillaLocationsAvailable();
        // Configure builds a new collection on each call, so a second Start replaces the earlier
        // WorldSpawners.
        WorldSpawners = SpawnerConfigurationManager.Configure();
        SynchronizationManager.InvokeOnConfigurationSynchronized(true);
        return plugins;
    }

    private static void MakeSound(string name, string mixerGroup)
    {
        new GameObject(name).AddComponent<AudioSource>().outputAudioMixerGroup = new AudioMixerGroup { name = mixerGroup };
    }

    /// <summary>
    /// Sets up the game's room database with the game's own rooms, then lets a temple generator
    /// and another one pick their rooms. Gives each generator's rooms by its name.
    /// </summary>
    public static Dictionary<string, List<DungeonDB.RoomData>> SetupDungeons(params (string name, bool enabled)[] gameRooms)
    {
        // The rooms are parented under this object before DungeonDB is added, because DungeonDB's
        // Awake builds its room list from the Room children it finds when it runs.
        GameObject database = new GameObject("_DungeonDB");
        foreach ((string name, bool enabled) in gameRooms)
        {
            GameObject room = new GameObject(name);
            room.AddComponent<Room>().m_enabled = enabled;
            room.AddComponent<ZNetView>();
            room.transform.SetParent(database.transform);
        }
        database.AddComponent<DungeonDB>();

        Dictionary<string, List<DungeonDB.RoomData>> picks = new Dictionary<string, List<DungeonDB.RoomData>>();
        // Each generator's pick is copied right after it is made. m_availableRooms is one static
        // list that the next generator's SetupAvailableRooms clears and refills.
        foreach (string generator in new[] { "DG_DungeonTemple_DoD(Clone)", "DG_Crypt(Clone)" })
        {
            new GameObject(generator).AddComponent<DungeonGenerator>().SetupAvailableRooms();
            picks[generator] = new List<DungeonDB.RoomData>(DungeonGenerator.m_availableRooms);
        }
        return picks;
    }

    public static void Main(string[] args)
    {
        // The first argument, if given, is the config folder. Otherwise it is BepInEx/config,
        // relative to the working directory.
        List<BaseUnityPlugin> plugins = Start(args.Length > 0 ? args[0] : Path.Combine("BepInEx", "config"));
        // One enabled and one disabled room are set up, so the printout shows whether each
        // generator's pick takes or leaves out a disabled room.
        Dictionary<string, List<DungeonDB.RoomData>> picks = SetupDungeons(("Crypt_Hall", true), ("Crypt_Stairs", false));

        Console.WriteLine();
        Print("Status effects", ItemManager.Instance.StatusEffects.Select(e => $"{e.Name} ({e.StatusEffect.GetType().Name})"));
        // Prefabs registered with fixReference false are flagged here. They are listed again below
        // with the mixer group of their first AudioSource.
        Print("Prefabs", PrefabManager.Instance.Prefabs.Select(p => p.FixReference ? p.Name : p.Name + " (fixReference false)"));
        Print("FX sounds", PrefabManager.Instance.Prefabs.Where(p => !p.FixReference)
            .Select(p => $"{p.Name} on {p.Prefab.GetComponentInChildren<AudioSource>()?.outputAudioMixerGroup?.name}"));
        Print("Items", ItemManager.Instance.Items.Select(i => i.Name));
        Print("Creatures", CreatureManager.Instance.Creatures.Select(c => c.Name));
        // The upper altitude is printed only when MaxAltitude is above zero. For example,
        // MinAltitude 10 and MaxAltitude 0 give "altitude from 10, sound on ...".
        Print("Locations", ZoneManager.Instance.Locations.Select(l =>
            $"{l.Name}: {l.LocationConfig.Biome}, quantity {l.LocationConfig.Quantity}, altitude from {l.LocationConfig.MinAltitude}" +
            (l.LocationConfig.MaxAltitude > 0 ? $" to {l.LocationConfig.MaxAltitude}, " : ", ") +
            $"sound on {l.Prefab.GetComponentInChildren<AudioSource>()?.outputAudioMixerGroup?.name}"), "\n  ");
        foreach (dodNPCBundle plugin in plugins.OfType<dodNPCBundle>())
        {
            // The bundle reads as loaded only when npcAssets is non-null and the first name in
            // npcList loads as a GameObject. npcList needs at least one entry for the index to
            // succeed.
            Console.WriteLine($"dodnpc bundle: {(plugin.npcAssets?.LoadAsset<GameObject>(plugin.npcList[0]) == null ? "unloaded" : "loaded")}");
        }
        // WorldSpawners is a SortedDictionary, so the spawners print in ascending id order.
        Print("World spawners", WorldSpawners.WorldSpawners.Values.Select(Describe), "\n  ");
        Print("Rooms", DungeonDB.GetRooms().Select(r =>
            $"{r.m_room.name}{(r.m_room.m_enabled ? "" : " (disabled)")}: {r.m_netViews.Count} net views, {r.m_randomSpawns.Count} random spawns"), "\n  ");
        foreach (KeyValuePair<string, List<DungeonDB.RoomData>> pick in picks)
        {
            Print("Generator " + pick.Key, pick.Value.Select(r => r.m_room.name));
        }
    }

    private static string Describe(WorldSpawnerBuilder spawner)
    {
        // Only one condition is shown, chosen in order: a required global key wins; otherwise the
        // carried items with their distance, plus hunting if it is set; otherwise "no key". For
        // example, key null, items X and Y at 30 with hunting on gives "carrying X, Y within 30,
        // hunts the player".
        string condition = spawner.ConditionRequiredGlobalKey != null
            ? "global key " + spawner.ConditionRequiredGlobalKey
            : spawner.ConditionNearbyPlayersCarryItems != null
                ? $"carrying {string.Join(", ", spawner.ConditionNearbyPlayersCarryItems)} within {spawner.ConditionNearbyPlayersCarryItemDistance}" +
                  (spawner.ModifierHuntPlayer ? ", hunts the player" : "")
                : "no key";
        return $"{spawner.Id} {spawner.PrefabName}: {string.Join(", ", spawner.ConditionBiomes)}, {spawner.SpawnChance} %, " +
               $"distance to center {spawner.ConditionDistanceToCenter}, {condition}";
    }

    private static void Print(string kind, IEnumerable<string> names, string separator = ", ")
    {
        List<string> list = names.ToList();
        // With the default separator, the list follows the colon on the same line after one space.
        // Any other separator, such as a newline plus indent, is also put before the first name,
        // so each entry starts its own indented line. For example, Items with a and b prints
        // "Items (2): a, b".
        Console.WriteLine($"{kind} ({list.Count}):{(separator == ", " ? " " : separator)}{string.Join(separator, list)}");
    }
}
