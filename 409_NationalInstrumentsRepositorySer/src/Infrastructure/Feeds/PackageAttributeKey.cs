/*
 * Defines the string keys that name package attributes. Each constant's value is exactly its
 * member name, with the same casing, so a key matches only text spelled identically. These are
 * const fields, so the compiler copies their values into every assembly that references them.
 * Changing a value therefore takes effect elsewhere only after those assemblies are rebuilt.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    ///  A list of key values for the attributes of a package along with their
    ///  operators and values supported by the FeedDataStore.
    /// </summary>
    public static class PackageAttributeKey
    {
        /// <summary>
        /// Keys are single PascalCase words with no separators. For example, "PreDepends" and
        /// "InstalledSize" must be written exactly as they appear here wherever they are matched.
        /// </summary>
        public const string Package = "Package";
        public const string Version = "Version";
        public const string DisplayName = "DisplayName";
        public const string DisplayVersion = "DisplayVersion";
        public const string Architecture = "Architecture";
        public const string Breaks = "Breaks";
        public const string Conflicts = "Conflicts";
        public const string Depends = "Depends";
        public const string Description = "Description";
        public const string Enhances = "Enhances";
        public const string Essential = "Essential";
        public const string Filename = "Filename";
        public const string HardwareSupport = "HardwareSupport";
        public const string Homepage = "Homepage";
        public const string InstalledSize = "InstalledSize";
        public const string Maintainer = "Maintainer";
        public const string Plugin = "Plugin";
        /// <summary>
        /// Related dependency keys such as PreDepends, Depends, Recommends and Suggests are
        /// separate entries. Code that handles them all must list each one.
        /// </summary>
        public const string PreDepends = "PreDepends";
        public const string Priority = "Priority";
        public const string Provides = "Provides";
        public const string Recommends = "Recommends";
        public const string ReleaseNotes = "ReleaseNotes";
        public const string Replaces = "Replaces";
        public const string Section = "Section";
        public const string Size = "Size";
        public const string Source = "Source";
        public const string StoreProduct = "StoreProduct";
        public const string Suggests = "Suggests";
        public const string Tags = "Tags";
        public const string UserVisible = "UserVisible";
    }
}
