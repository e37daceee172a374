// Stand-in for the SpawnThat mod (a small working replacement): the configure event, the collection
// of world spawner configurations and the builder that records what a plugin sets for one entry.
using System;
using System.Collections.Generic;
using SpawnThat.Spawners.Builders;

namespace SpawnThat.Spawners
{
    public static class SpawnerConfigurationManager
    {
        public static event Action<ISpawnerConfigurationCollection> OnConfigure;

        /// <summary>Builds the spawner set: each handler configures its entries in one collection.</summary>
        public static SpawnerConfigurationCollection Configure()
        {
            SpawnerConfigurationCollection collection = new SpawnerConfigurationCollection();
            OnConfigure?.Invoke(collection);
            return collection;
        }
    }

    public interface ISpawnerConfigurationCollection
    {
        WorldSpawnerBuilder ConfigureWorldSpawner(uint id);
    }

    public class SpawnerConfigurationCollection : ISpawnerConfigurationCollection
    {
        public SortedDictionary<uint, WorldSpawnerBuilder> WorldSpawners { get; } = new SortedDictionary<uint, WorldSpawnerBuilder>();

        /// <summary>The builder of that id: the same one again for the same id.</summary>
        public WorldSpawnerBuilder ConfigureWorldSpawner(uint id)
        {
            if (!WorldSpawners.TryGetValue(id, out WorldSpawnerBuilder builder))
            {
                builder = WorldSpawners[id] = new WorldSpawnerBuilder(id);
            }
            return builder;
        }
    }
}

namespace SpawnThat.Spawners.Builders
{
    /// <summary>
    /// This stub only records each value that is set. SpawnThat itself applies the configured
    /// entries to the game's world spawners.
    /// </summary>
    public class WorldSpawnerBuilder
    {
        internal WorldSpawnerBuilder(uint id)
        {
            Id = id;
        }

        public uint Id { get; }
        public string PrefabName { get; private set; }
        public string TemplateName { get; private set; }
        public Heightmap.Biome[] ConditionBiomes { get; private set; }
        public float SpawnChance { get; private set; }
        public TimeSpan SpawnInterval { get; private set; }
        public int PackSizeMin { get; private set; }
        public int PackSizeMax { get; private set; }
        public int MaxSpawned { get; private set; }
        public float? SpawnAtDistanceToPlayerMin { get; private set; }
        public float? SpawnAtDistanceToPlayerMax { get; private set; }
        public float ConditionDistanceToCenter { get; private set; }
        public float MinDistanceToOther { get; private set; }
        public float ConditionAltitudeMin { get; private set; }
        public string ConditionRequiredGlobalKey { get; private set; }
        public int ConditionNearbyPlayersCarryItemDistance { get; private set; }
        public string[] ConditionNearbyPlayersCarryItems { get; private set; }
        public bool ModifierHuntPlayer { get; private set; }

        public WorldSpawnerBuilder SetPrefabName(string prefabName) => Set(() => PrefabName = prefabName);

        public WorldSpawnerBuilder SetTemplateName(string templateName) => Set(() => TemplateName = templateName);

        public WorldSpawnerBuilder SetConditionBiomes(params Heightmap.Biome[] biomes) => Set(() => ConditionBiomes = biomes);

        public WorldSpawnerBuilder SetSpawnChance(float spawnChance) => Set(() => SpawnChance = spawnChance);

        public WorldSpawnerBuilder SetSpawnInterval(TimeSpan spawnInterval) => Set(() => SpawnInterval = spawnInterval);

        public WorldSpawnerBuilder SetPackSizeMin(int packSizeMin) => Set(() => PackSizeMin = packSizeMin);

        public WorldSpawnerBuilder SetPackSizeMax(int packSizeMax) => Set(() => PackSizeMax = packSizeMax);

        public WorldSpawnerBuilder SetMaxSpawned(int maxSpawned) => Set(() => MaxSpawned = maxSpawned);

        public WorldSpawnerBuilder SetSpawnAtDistanceToPlayerMin(float distance) => Set(() => SpawnAtDistanceToPlayerMin = distance);

        public WorldSpawnerBuilder SetSpawnAtDistanceToPlayerMax(float distance) => Set(() => SpawnAtDistanceToPlayerMax = distance);

        public WorldSpawnerBuilder SetConditionDistanceToCenter(float minDistance) => Set(() => ConditionDistanceToCenter = minDistance);

        public WorldSpawnerBuilder SetMinDistanceToOther(float distance) => Set(() => MinDistanceToOther = distance);

        public WorldSpawnerBuilder SetConditionAltitudeMin(float altitude) => Set(() => ConditionAltitudeMin = altitude);

        public WorldSpawnerBuilder SetConditionRequiredGlobalKey(string globalKey) => Set(() => ConditionRequiredGlobalKey = globalKey);

        public WorldSpawnerBuilder SetConditionNearbyPlayersCarryItem(int distance, params string[] itemPrefabNames) =>
            Set(() =>
            {
                ConditionNearbyPlayersCarryItemDistance = distance;
                ConditionNearbyPlayersCarryItems = itemPrefabNames;
            });

        public WorldSpawnerBuilder SetModifierHuntPlayer(bool huntPlayer) => Set(() => ModifierHuntPlayer = huntPlayer);

        private WorldSpawnerBuilder Set(Action record)
        {
            record();
            return this;
        }
    }
}
