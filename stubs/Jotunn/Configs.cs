// Stand-in for the Jotunn library (a small working replacement): setting attributes and the
// placement rules of a location.
namespace Jotunn.Configs
{
    public class ConfigurationManagerAttributes
    {
        /// <summary>The server's value is synced to clients and only admins may change it.</summary>
        public bool IsAdminOnly { get; set; }
    }

    public class LocationConfig
    {
        public Heightmap.Biome Biome { get; set; }
        public int Quantity { get; set; }
        public bool Priotized { get; set; }
        public float ExteriorRadius { get; set; }
        public float MinAltitude { get; set; }
        public float MaxAltitude { get; set; }
        public bool ClearArea { get; set; }
        public float MinDistance { get; set; }
        public float MinDistanceFromSimilar { get; set; }
    }
}
