// Job 13: the world spawner entries that the plugin configures on SpawnThat's configure event.
using System.Linq;
using Jotunn.Managers;
using SpawnThat.Spawners.Builders;
using Xunit;

namespace DoDNPC.Tests
{
    /// <summary>
    /// Both tests start fresh through TestGame, so the spawner entries and creatures counted are
    /// those of that start only.
    /// </summary>
    public class WorldSpawnTests
    {
        [Fact]
        public void The_27_world_spawner_entries_carry_their_settings()
        {
            TestGame.Start();

            WorldSpawnerBuilder[] entries = Game.WorldSpawners.WorldSpawners.Values.ToArray();
            // The ids run from 22700 through 22726, and the entries must come in that order.
            Assert.Equal(Enumerable.Range(22700, 27).Select(id => (uint)id), entries.Select(e => e.Id));
            Assert.All(entries, e =>
            {
                // Each entry has one biome, and its prefab name must contain that biome's name.
                Assert.Contains(e.ConditionBiomes.Single().ToString(), e.PrefabName);
                // Every entry shares these values: a 360-second interval, packs of 1 to 2, at most
                // 1 spawned, at least 75 from another, and a minimum altitude of 0.1.
                Assert.Equal((360d, 1, 2, 1, 75f, 0.1f), (e.SpawnInterval.TotalSeconds, e.PackSizeMin, e.PackSizeMax, e.MaxSpawned, e.MinDistanceToOther, e.ConditionAltitudeMin));
            });

            // The first 8 entries are nomads, which spawn only near a player carrying
            // SkullToken_DoD within 15 and then hunt the player.
            WorldSpawnerBuilder[] nomads = entries.Take(8).ToArray();
            Assert.All(nomads, e => Assert.Equal(("Nomad", 750f, null, 15, "SkullToken_DoD", true, (float?)null),
                (e.TemplateName, e.ConditionDistanceToCenter, e.ConditionRequiredGlobalKey, e.ConditionNearbyPlayersCarryItemDistance,
                    e.ConditionNearbyPlayersCarryItems.Single(), e.ModifierHuntPlayer, e.SpawnAtDistanceToPlayerMin)));
            // The nomads' spawn chance rises by 5 per entry, from 25 up to 60.
            Assert.Equal(new[] { 25f, 30f, 35f, 40f, 45f, 50f, 55f, 60f }, nomads.Select(e => e.SpawnChance));

            // Entries 9 to 11 are the three guardians, with spawn distances from the player of 45
            // to 65 and no item condition.
            WorldSpawnerBuilder[] guardians = entries.Skip(8).Take(3).ToArray();
            Assert.Equal(new[] { "Njord", "Einherjar", "Vidar" }, guardians.Select(e => e.TemplateName));
            Assert.All(guardians, e => Assert.Equal((16f, 1000f, null, 45f, 65f, null), (e.SpawnChance, e.ConditionDistanceToCenter,
                e.ConditionRequiredGlobalKey, e.SpawnAtDistanceToPlayerMin, e.SpawnAtDistanceToPlayerMax, e.ConditionNearbyPlayersCarryItems)));

            // The remaining 16 entries are skuggas, which do not hunt the player.
            WorldSpawnerBuilder[] skuggas = entries.Skip(11).ToArray();
            Assert.All(skuggas, e => Assert.Equal(("Skugga", 10f, 750f, 45f, 65f, false), (e.TemplateName, e.SpawnChance, e.ConditionDistanceToCenter,
                e.SpawnAtDistanceToPlayerMin, e.SpawnAtDistanceToPlayerMax, e.ModifierHuntPlayer)));
            Assert.All(skuggas, e => Assert.Matches("^(discover|defeated)_[a-z]+$", e.ConditionRequiredGlobalKey));
            // Each skugga needs a different global key: 16 distinct discover_ or defeated_ keys
            // for 16 entries.
            Assert.Equal(16, skuggas.Select(e => e.ConditionRequiredGlobalKey).Distinct().Count());
        }

        [Fact]
        public void With_spawning_disabled_no_entry_is_configured()
        {
            TestGame.StartWith("1 Spawning", false);

            Assert.Empty(Game.WorldSpawners.WorldSpawners);
            // With spawning off, all 38 creatures are still registered, so this setting only gates
            // the spawner entries.
            Assert.Equal(38, CreatureManager.Instance.Creatures.Count);
        }
    }
}
