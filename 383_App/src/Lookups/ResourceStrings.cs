// Stand-in for the string table that these files read through the accessors below. The table hides its text from
// a reader and is not in the tree: no text is put in its place, and every accessor gives an empty string.
namespace Lookups
{
    internal static class ResourceStrings
    {
        internal static string d() => string.Empty;

        internal static string E() => string.Empty;

        internal static string GroupFeature() => string.Empty;

        internal static string GroupProduct() => string.Empty;

        internal static string GroupVersion() => string.Empty;

        internal static string GroupVersionMajor() => string.Empty;

        internal static string GroupVersionMinor() => string.Empty;

        internal static string GroupVersionTiny() => string.Empty;

        internal static string KeyFormat() => string.Empty;

        internal static string KeyNotValid() => string.Empty;

        internal static string KeySeparator() => string.Empty;

        internal static string VersionFormat() => string.Empty;
    }
}
