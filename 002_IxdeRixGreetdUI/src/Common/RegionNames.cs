/*
 * Region name constants; each value equals its constant's name.
 */
namespace IxdeRix.Greetd.UI.Common
{
    public static class RegionNames
    {
        public const string MainRegion = nameof(MainRegion);
    }
}
