// Jobs 1 to 3: the plugin's start through the mod loader, its settings file and the sync log.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Jotunn.Configs;
using Jotunn.Managers;
using Xunit;

namespace DoDNPC.Tests
{
    public class StartTests
    {
        [Fact]
        public void The_loader_starts_the_plugin_with_its_guid_name_and_version()
        {
            dodNPCBundle plugin = TestGame.Start();

            // The loader's line carries the plugin's name and version in brackets, followed by its
            // guid.
            Assert.Contains("[Message:BepInEx] Loading [Do or Die NPC's 1.0.1] cynerel.DoDNPC", TestGame.LogLines);
            // The config folder is new, so this true is ModEnable's default.
            Assert.True(plugin.ModEnable.Value);
        }

        [Fact]
        public void The_settings_file_holds_the_three_admin_only_entries()
        {
            string folder = TestGame.NewConfigFolder();
            dodNPCBundle plugin = TestGame.Start(folder);

            string[] lines = File.ReadAllLines(Path.Combine(folder, "cynerel.DoDNPC.cfg"));
            // Only section headers and Enable lines are kept, so descriptions can change freely.
            // The expected list pins the sections 0, 1 and 99 in that order, with defaults of
            // true, true and false.
            Assert.Equal(new[] { "[0 Do or Die NPCs]", "Enable = true", "[1 Spawning]", "Enable = true", "[99 Logging]", "Enable = false" },
                lines.Where(line => line.StartsWith("[") || line.StartsWith("Enable")));
            // Single requires each entry to carry exactly one ConfigurationManagerAttributes tag.
            Assert.All(new[] { plugin.ModEnable, plugin.SpawnsEnable, plugin.LoggingEnable },
                entry => Assert.True(entry.Description.Tags.OfType<ConfigurationManagerAttributes>().Single().IsAdminOnly));
            // Logging is off by default, so a fresh start writes no Added lines.
            Assert.DoesNotContain(TestGame.LogLines, line => line.Contains("Added"));
        }

        [Fact]
        public void An_edited_value_is_read_at_the_next_start()
        {
            string folder = TestGame.NewConfigFolder();
            dodNPCBundle plugin = TestGame.Start(folder);
            // The edit is made after the first start has written the file, so only the second
            // start on the same folder can read it.
            TestGame.EditSetting(folder, "99 Logging", true);

            plugin = TestGame.Start(folder);
            Assert.Contains("[Warning:Do or Die NPC's] Logging is enabled in the config.", TestGame.LogLines);
            Assert.Contains("[Message:Do or Die NPC's] English localization added.", TestGame.LogLines);
            // The pattern takes the first run of non-space characters after "Added: " or "Added
            // Skugga: " in the plugin's message lines.
            string[] added = TestGame.LogLines.Select(line => Regex.Match(line, @"^\[Message:Do or Die NPC's\] Added(?: Skugga)?: (\S+)"))
                .Where(match => match.Success).Select(match => match.Groups[1].Value).ToArray();
            // With logging on, the names must appear in this order: FX, then passive, HoT and
            // shield effects, then prefabs, items, NPCs and spawners.
            Assert.Equal(plugin.fxList.Concat(plugin.sePassiveList).Concat(plugin.seHoTList).Concat(plugin.seShieldList)
                .Concat(plugin.prefabList).Concat(plugin.itemList).Concat(plugin.npcList).Concat(plugin.spawnerList), added);

            // The third start on the same folder has the mod disabled, and every registry, the
            // world spawners included, must then be empty.
            TestGame.EditSetting(folder, "0 Do or Die NPCs", false);
            TestGame.Start(folder);
            Assert.Empty(ItemManager.Instance.StatusEffects);
            Assert.Empty(ItemManager.Instance.Items);
            Assert.Empty(PrefabManager.Instance.Prefabs);
            Assert.Empty(CreatureManager.Instance.Creatures);
            Assert.Empty(ZoneManager.Instance.Locations);
            Assert.Empty(Game.WorldSpawners.WorldSpawners);
            Assert.DoesNotContain(TestGame.LogLines, line => line.Contains("Added"));
        }

        [Fact]
        public void The_sync_handler_logs_the_initial_and_the_later_sync()
        {
            TestGame.Start();
            // The test raises one sync, with false. The expected lines put an Initial sync message
            // before the one for this call.
            SynchronizationManager.InvokeOnConfigurationSynchronized(false);

            Assert.Equal(new[] { "[Message:Jotunn] Initial Config sync event received for Do or Die NPC", "[Message:Jotunn] Config sync event received for Do or Die NPC" },
                TestGame.LogLines.Where(line => line.Contains("sync event")));
        }
    }
}
