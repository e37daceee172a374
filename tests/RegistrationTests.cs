// Jobs 4 to 12: the English strings, the bundles and what the plugin registers from them, through
// the loader and the game's events as the example raises them.
using System.IO;
using System.Linq;
using System.Text;
using CynerelAssembly;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace DoDNPC.Tests
{
    /// <summary>
    /// Assert.Equal on two sequences compares them element by element, so most tests here pin both
    /// the number of registrations and their order against the plugin's own name lists.
    /// </summary>
    public class RegistrationTests
    {
        [Fact]
        public void The_English_strings_are_held_by_the_localization()
        {
            TestGame.Start();

            var english = LocalizationManager.Instance.GetLocalization().GetTranslations("English");
            // The count pins the whole English table at 42 keys. Adding or removing a key fails
            // this check even when the spot check below still holds.
            Assert.Equal(42, english.Count);
            Assert.Equal("Rylan's Altar", english["prop_rylanaltar_dod"]);
        }

        [Fact]
        public void Both_bundles_load_from_the_embedded_resources()
        {
            dodNPCBundle plugin = TestGame.Start();

            Assert.NotNull(plugin.npcAssets);
            // dungeonAssets is static and is reset to null before each start, so finding the rooms
            // asset here shows that this start loaded the bundle.
            Assert.NotNull(dodNPCBundle.dungeonAssets.LoadAsset<GameObject>("DungeonTemple_Rooms_DoD"));
            Assert.DoesNotContain(TestGame.LogLines, line => line.Contains("Exception caught"));
        }

        [Fact]
        public void Status_effects_are_registered_with_their_own_types()
        {
            dodNPCBundle plugin = TestGame.Start();

            var effects = ItemManager.Instance.StatusEffects;
            Assert.Equal(plugin.sePassiveList.Concat(plugin.seHoTList).Concat(plugin.seShieldList), effects.Select(e => e.Name));
            // The types are matched position by position: one SE_Passive_HS, then eight SE_HoT_HS,
            // then eight SE_Shield, 17 effects in all.
            Assert.Equal(new[] { typeof(SE_Passive_HS) }.Concat(Enumerable.Repeat(typeof(SE_HoT_HS), 8)).Concat(Enumerable.Repeat(typeof(SE_Shield), 8)),
                effects.Select(e => e.StatusEffect.GetType()));
            Assert.All(effects, e => Assert.True(e.FixReference));
        }

        [Fact]
        public void An_effect_missing_or_of_another_type_is_logged_and_the_loop_goes_on()
        {
            // A disabled start leaves the status effects empty (see the disabled start in
            // StartTests), so only this direct call to AddShieldEffects adds any.
            dodNPCBundle plugin = TestGame.StartWith("0 Do or Die NPCs", false);
            // Three lines make three assets. The middle one is named as a shield but is an
            // SE_HoT_HS, and the other names in seShieldList are not in this bundle at all.
            plugin.npcAssets = AssetBundle.LoadFromStream(new MemoryStream(Encoding.UTF8.GetBytes(
                "SE_Shield SE_SkuggaShield_BF_DoD\nSE_HoT_HS SE_SkuggaShield_DN_DoD\nSE_Shield SE_SkuggaShield_Swamp_DoD")));

            plugin.AddShieldEffects();

            Assert.Equal(new[] { "SE_SkuggaShield_BF_DoD", "SE_SkuggaShield_Swamp_DoD" }, ItemManager.Instance.StatusEffects.Select(e => e.Name));
            // Each name in seShieldList other than the two found gets one Failed to add line, in
            // list order, and no other line has that text. So the loop goes on past each failure.
            Assert.Equal(plugin.seShieldList.Except(new[] { "SE_SkuggaShield_BF_DoD", "SE_SkuggaShield_Swamp_DoD" })
                    .Select(name => $"[Message:Do or Die NPC's] Failed to add: {name} to the Status Effect database"),
                TestGame.LogLines.Where(line => line.Contains("Failed to add")));
        }

        [Fact]
        public void FX_sounds_take_the_arrow_hit_mixer_group_once()
        {
            dodNPCBundle plugin = TestGame.Start();

            // FX prefabs are told apart from the rest by being registered without FixReference.
            // Their names must match fxList in order.
            var fx = PrefabManager.Instance.Prefabs.Where(p => !p.FixReference).ToList();
            Assert.Equal(plugin.fxList, fx.Select(p => p.Name));
            // Assert.Same below requires the very group object from the game's sfx_arrow_hit, not
            // just an equal one.
            AudioMixerGroup arrowHit = PrefabManager.Cache.GetPrefab<AudioSource>("sfx_arrow_hit").outputAudioMixerGroup;
            Assert.All(fx, p => Assert.Same(arrowHit, p.Prefab.GetComponentInChildren<AudioSource>().outputAudioMixerGroup));

            AudioSource first = fx[0].Prefab.GetComponentInChildren<AudioSource>();
            first.outputAudioMixerGroup = null;
            // Raising OnPrefabsRegistered a second time must not set the cleared group again, so
            // the group is assigned on the first raise only.
            PrefabManager.InvokeOnPrefabsRegistered();
            Assert.Null(first.outputAudioMixerGroup);
        }

        [Fact]
        public void Prefabs_and_spawners_are_registered()
        {
            dodNPCBundle plugin = TestGame.Start();

            var prefabs = PrefabManager.Instance.Prefabs.Where(p => p.FixReference);
            Assert.Equal(plugin.prefabList.Concat(plugin.spawnerList), prefabs.Select(p => p.Name));
            // The 53 count covers every prefab, the FX ones included. With the FixReference ones
            // matched above, the FX list must make up the rest.
            Assert.Equal(53, PrefabManager.Instance.Prefabs.Count);
        }

        [Fact]
        public void Items_are_registered()
        {
            dodNPCBundle plugin = TestGame.Start();

            Assert.Equal(277, ItemManager.Instance.Items.Count);
            Assert.Equal(plugin.itemList, ItemManager.Instance.Items.Select(i => i.Name));
            Assert.All(ItemManager.Instance.Items, i => Assert.True(i.FixReference));
        }

        [Fact]
        public void Creatures_are_registered()
        {
            dodNPCBundle plugin = TestGame.Start();

            Assert.Equal(38, CreatureManager.Instance.Creatures.Count);
            Assert.Equal(plugin.npcList, CreatureManager.Instance.Creatures.Select(c => c.Name));
        }

        [Fact]
        public void Vegvisir_locations_are_added_with_their_biome_and_the_camp_music_group()
        {
            dodNPCBundle plugin = TestGame.Start();

            // The first 16 locations are the vegvisirs: two for each of the eight biome configs.
            CustomLocation[] vegvisirs = ZoneManager.Instance.Locations.Take(16).ToArray();
            Assert.All(vegvisirs, l => Assert.StartsWith("Loc_Vegvisir_", l.Name));
            Assert.All(vegvisirs, l => Assert.Equal(10, l.LocationConfig.Quantity));
            // SelectMany repeats each config twice, so each biome's two vegvisirs must come next
            // to each other and carry that config.
            Assert.Equal(new[] { plugin.meadowsVegvisir, plugin.blackForestVegvisir, plugin.swampVegvisir, plugin.mountainsVegvisir,
                    plugin.plainsVegvisir, plugin.mistlandsVegvisir, plugin.ashLandsVegvisir, plugin.deepNorthVegvisir }.SelectMany(c => new[] { c, c }),
                vegvisirs.Select(l => l.LocationConfig));
            AudioMixerGroup music = PrefabManager.Cache.GetPrefab<AudioSource>("Music_FulingCamp").outputAudioMixerGroup;
            Assert.All(vegvisirs, l => Assert.Same(music, l.Prefab.GetComponentInChildren<AudioSource>().outputAudioMixerGroup));
        }

        [Fact]
        public void Boss_locations_are_added_then_the_npc_bundle_is_unloaded()
        {
            dodNPCBundle plugin = TestGame.Start();

            // The locations after the 16 vegvisirs are the bosses, again two per config, which
            // gives 16.
            CustomLocation[] bosses = ZoneManager.Instance.Locations.Skip(16).ToArray();
            Assert.Equal(16, bosses.Length);
            Assert.All(bosses, l => Assert.DoesNotContain("Vegvisir", l.Name));
            Assert.Equal(new[] { plugin.meadowsBoss, plugin.blackForestBoss, plugin.swampBoss, plugin.mountainsBoss,
                    plugin.plainsBoss, plugin.mistlandsBoss, plugin.ashLandsBoss, plugin.deepNorthBoss }.SelectMany(c => new[] { c, c }),
                bosses.Select(l => l.LocationConfig));
            Assert.All(bosses, l => Assert.Equal(1, l.LocationConfig.Quantity));
            // Only the swamp bosses are checked for the 0.1 to 1 altitude range.
            Assert.All(bosses.Where(l => l.LocationConfig.Biome == Heightmap.Biome.Swamp),
                l => Assert.Equal((0.1f, 1f), (l.LocationConfig.MinAltitude, l.LocationConfig.MaxAltitude)));

            // The AssetBundle stub clears its assets on Unload, so a null here shows the npc
            // bundle was unloaded after its locations were added.
            Assert.Null(plugin.npcAssets.LoadAsset<GameObject>("Loc_UpirGrim_DoD"));
        }
    }
}
