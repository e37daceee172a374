// Stand-in for the plugin's hard dependency "assembly.cynerel" (plain): the two status effect types
// that the plugin loads from its bundle.
namespace CynerelAssembly
{
    public class SE_Passive_HS : StatusEffect
    {
    }

    public class SE_HoT_HS : StatusEffect
    {
    }
}
