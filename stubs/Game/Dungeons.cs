// Stand-in for the game's own types (plain): the room database and the dungeon generator's room
// pick. Harmony patches SetupRooms and SetupAvailableRooms by name, so neither may be inlined.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DungeonDB : MonoBehaviour
{
    public class RoomData
    {
        public Room m_room;
        public List<ZNetView> m_netViews = new List<ZNetView>();
        public List<RandomSpawn> m_randomSpawns = new List<RandomSpawn>();
    }

    private static DungeonDB m_instance;
    private List<RoomData> m_rooms;

    private void Awake()
    {
        m_instance = this;
        m_rooms = SetupRooms();
    }

    public static List<RoomData> GetRooms()
    {
        return m_instance.m_rooms;
    }

    /// <summary>The game's own rooms: each Room under the object that holds the database.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private List<RoomData> SetupRooms()
    {
        return gameObject.GetComponentsInChildren<Room>().Select(room =>
        {
            RoomData roomData = new RoomData { m_room = room };
            ZoneSystem.PrepareNetViews(room.gameObject, roomData.m_netViews);
            ZoneSystem.PrepareRandomSpawns(room.gameObject, roomData.m_randomSpawns);
            return roomData;
        }).ToList();
    }
}

public class DungeonGenerator : MonoBehaviour
{
    public static List<DungeonDB.RoomData> m_availableRooms = new List<DungeonDB.RoomData>();

    /// <summary>The game's own pick made plain: every enabled room of the database.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupAvailableRooms()
    {
        m_availableRooms.Clear();
        m_availableRooms.AddRange(DungeonDB.GetRooms().Where(roomData => roomData.m_room.m_enabled));
    }
}
