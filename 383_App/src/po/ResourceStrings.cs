// Stand-in for the string table that these files read through the accessors below. The table hides its text from
// a reader and is not in the tree: no text is put in its place, and every accessor gives an empty string.
namespace po
{
    internal static class ResourceStrings
    {
        internal static string ax() => string.Empty;

        internal static string aY() => string.Empty;

        internal static string ay() => string.Empty;

        internal static string e() => string.Empty;

        internal static string Eg() => string.Empty;

        internal static string fZ() => string.Empty;

        internal static string Gb() => string.Empty;

        internal static string GC() => string.Empty;
    }
}
