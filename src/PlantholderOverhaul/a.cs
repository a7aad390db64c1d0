// The text that the code keeps hidden here (the menu title's prefix) is not part of these
// sources, and it stays undecoded: the title shows only the version.
namespace PlantholderOverhaul
{
    internal static class a
    {
        internal static class ao
        {
            internal static readonly string s = "";
        }
    }
}
