// Jobs 14 and 15: the Harmony postfixes on the game's room setup and on a generator's room pick.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace DoDNPC.Tests
{
    public class DungeonTests
    {
        [Fact]
        public void The_temple_rooms_are_added_to_the_games_rooms()
        {
            TestGame.Start();
            Game.SetupDungeons(("Crypt_Hall", true));

            // Each tuple is a room's name, its net view count and its random spawn count. The
            // expected order puts the game's own Crypt_Hall first and the two temple rooms after
            // it.
            Assert.Equal(new[] { ("Crypt_Hall", 1, 0), ("TempleRoom_Entrance_DoD", 1, 0), ("TempleRoom_Hall_DoD", 1, 1) },
                DungeonDB.GetRooms().Select(r => (r.m_room.name, r.m_netViews.Count, r.m_randomSpawns.Count)));
        }

        [Fact]
        public void With_the_mod_disabled_no_room_is_added()
        {
            TestGame.StartWith("0 Do or Die NPCs", false);
            Game.SetupDungeons(("Crypt_Hall", true));

            Assert.Equal(new[] { "Crypt_Hall" }, DungeonDB.GetRooms().Select(r => r.m_room.name));
            // TestGame.Start sets dungeonAssets to null before each start. With the mod disabled,
            // the test expects this warning in the log and no temple room.
            Assert.Contains("[Warning:Do or Die NPC's] Asset bundle not found", TestGame.LogLines);
        }

        [Fact]
        public void A_child_with_no_Room_stops_the_loop()
        {
            TestGame.Start();
            // Following the AssetBundle stub's format, this makes one GameObject,
            // DungeonTemple_Rooms_DoD, with three children: Room_A with a Room, Not_A_Room with
            // only a ZNetView, and Room_C with a Room. Setting it after Start makes the room setup
            // read this bundle.
            dodNPCBundle.dungeonAssets = AssetBundle.LoadFromStream(new MemoryStream(Encoding.UTF8.GetBytes(
                "GameObject DungeonTemple_Rooms_DoD > Room_A Room > Not_A_Room ZNetView > Room_C Room")));
            Game.SetupDungeons(("Crypt_Hall", true));

            // Room_C has a Room but is still absent, so the loop must stop at the first child
            // without one rather than skip that child.
            Assert.Equal(new[] { "Crypt_Hall", "Room_A" }, DungeonDB.GetRooms().Select(r => r.m_room.name));
            Assert.Contains("[Warning:Do or Die NPC's] Room component not found", TestGame.LogLines);
        }

        [Fact]
        public void The_temple_generator_gets_only_the_enabled_rooms_its_set_lists_and_others_keep_the_games_pick()
        {
            TestGame.Start();
            Dictionary<string, List<DungeonDB.RoomData>> picks = Game.SetupDungeons(("Crypt_Hall", true), ("TempleRoom_Hall_DoD", false));

            // The picks are keyed by generator name, and these names end in (Clone), the suffix
            // that the stub's Instantiate appends.
            Assert.Equal(new[] { ("TempleRoom_Entrance_DoD", true), ("TempleRoom_Hall_DoD", true) },
                picks["DG_DungeonTemple_DoD(Clone)"].Select(r => (r.m_room.name, r.m_room.m_enabled)));
            // The crypt generator's pick holds all three rooms in setup order, so the postfix
            // leaves that generator's pick as the game made it.
            Assert.Equal(new[] { "Crypt_Hall", "TempleRoom_Entrance_DoD", "TempleRoom_Hall_DoD" },
                picks["DG_Crypt(Clone)"].Select(r => r.m_room.name));
        }
    }
}
