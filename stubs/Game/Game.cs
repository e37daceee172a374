// Stand-in for the game's own types (plain), in the global namespace as the plugin uses them.
using System.Collections.Generic;
using UnityEngine;

public class Heightmap : MonoBehaviour
{
    public enum Biome
    {
        Meadows = 1,
        BlackForest = 2,
        Swamp = 4,
        Mountain = 8,
        Plains = 16,
        Mistlands = 32,
        AshLands = 64,
        DeepNorth = 128
    }
}

public static class Utils
{
    /// <summary>The name of the prefab that an instance was made from: its name less "(Clone)".</summary>
    public static string GetPrefabName(string name)
    {
        return name.EndsWith("(Clone)") ? name.Substring(0, name.Length - "(Clone)".Length) : name;
    }
}

public class StatusEffect : ScriptableObject
{
}

public class SE_Shield : StatusEffect
{
}

public class Room : MonoBehaviour
{
    public bool m_enabled = true;
}

public class ZNetView : MonoBehaviour
{
}

public class RandomSpawn : MonoBehaviour
{
}

public class ZoneSystem : MonoBehaviour
{
    /// <summary>Adds the ZNetView components of the object and its children to the list.</summary>
    public static void PrepareNetViews(GameObject root, List<ZNetView> views)
    {
        views.AddRange(root.GetComponentsInChildren<ZNetView>());
    }

    /// <summary>Adds the RandomSpawn components of the object and its children to the list.</summary>
    public static void PrepareRandomSpawns(GameObject root, List<RandomSpawn> randomSpawns)
    {
        randomSpawns.AddRange(root.GetComponentsInChildren<RandomSpawn>());
    }
}
