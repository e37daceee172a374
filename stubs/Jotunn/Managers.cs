// Stand-in for the Jotunn library (a small working replacement): the registries that keep what a
// plugin adds, to be read back, and the events that the game raises (here: the example) when its
// prefabs are registered, its locations are set up and the server's settings arrive.
using System;
using System.Collections.Generic;
using System.Linq;
using Jotunn.Entities;
using Jotunn.Extensions;
using UnityEngine;

namespace Jotunn.Managers
{
    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();

        public List<CustomStatusEffect> StatusEffects { get; } = new List<CustomStatusEffect>();
        public List<CustomItem> Items { get; } = new List<CustomItem>();

        public bool AddStatusEffect(CustomStatusEffect customStatusEffect) => customStatusEffect.AddTo(StatusEffects);

        public bool AddItem(CustomItem customItem) => customItem.AddTo(Items);
    }

    public class PrefabManager
    {
        public static PrefabManager Instance { get; } = new PrefabManager();

        public static event Action OnPrefabsRegistered;

        public static void InvokeOnPrefabsRegistered() => OnPrefabsRegistered.SafeInvoke();

        public List<CustomPrefab> Prefabs { get; } = new List<CustomPrefab>();

        public bool AddPrefab(CustomPrefab customPrefab) => customPrefab.AddTo(Prefabs);

        public static class Cache
        {
            /// <summary>
            /// The loaded object of type T with that name: what the plugin loaded or registered, or
            /// one of the game's own. For a component type, the component on the GameObject of
            /// that name.
            /// </summary>
            public static T GetPrefab<T>(string name) where T : UnityEngine.Object
            {
                return Resources.FindObjectsOfTypeAll<T>().FirstOrDefault(found => found.name == name);
            }
        }
    }

    public class CreatureManager
    {
        public static CreatureManager Instance { get; } = new CreatureManager();

        public List<CustomCreature> Creatures { get; } = new List<CustomCreature>();

        public bool AddCreature(CustomCreature customCreature) => customCreature.AddTo(Creatures);
    }

    public class ZoneManager
    {
        public static ZoneManager Instance { get; } = new ZoneManager();

        public static event Action OnVanillaLocationsAvailable;

        public static void InvokeOnVanillaLocationsAvailable() => OnVanillaLocationsAvailable.SafeInvoke();

        public List<CustomLocation> Locations { get; } = new List<CustomLocation>();

        /// <summary>A copy of the prefab under the same name, so that changes to it leave the prefab as it was.</summary>
        public GameObject CreateLocationContainer(GameObject gameObject)
        {
            GameObject container = UnityEngine.Object.Instantiate(gameObject);
            container.name = gameObject.name;
            return container;
        }

        public bool AddCustomLocation(CustomLocation customLocation) => customLocation.AddTo(Locations);
    }

    public class LocalizationManager
    {
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        private readonly CustomLocalization localization = new CustomLocalization();

        public CustomLocalization GetLocalization() => localization;
    }

    public class ConfigurationSynchronizationEventArgs : EventArgs
    {
        public ConfigurationSynchronizationEventArgs(bool initialSynchronization)
        {
            InitialSynchronization = initialSynchronization;
        }

        /// <summary>True for the first sync after joining a server, false for later ones.</summary>
        public bool InitialSynchronization { get; }
    }

    public static class SynchronizationManager
    {
        public static event EventHandler<ConfigurationSynchronizationEventArgs> OnConfigurationSynchronized;

        /// <summary>The server's settings have arrived.</summary>
        public static void InvokeOnConfigurationSynchronized(bool initialSynchronization) =>
            OnConfigurationSynchronized.SafeInvoke(null, new ConfigurationSynchronizationEventArgs(initialSynchronization));
    }
}
