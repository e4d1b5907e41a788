/*
 * Maps one parsed attribute dictionary onto a Package through its builder. Each known field is
 * fetched by exact key through a typed helper that returns null when the key is absent, so missing
 * fields stay unset. In addition, every attribute whose key passes IsValidAttribute is copied as
 * one joined string into the generic attribute map. Only a missing Package key throws for absence.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System.Collections.Generic;
    using System.Linq;

    public static class PackageConverter
    {
        /// <summary>
        /// Single throws unless the Package key has exactly one value, which is why
        /// DebianPackageMetadataParser filters by that rule before converting.
        /// </summary>
        public static Package ConvertToPackage(IDictionary<string, IEnumerable<string>> attributes)
        {
            // PackageName is a required value. Use key lookup to cause exception to be thrown if not found.
            var packageName = attributes["Package"].Single();

            // Keys match exactly, so with the case-sensitive dictionary built by
            // DebianControlFileParser a key spelled "version" fills only the generic attributes,
            // not the package version.
            return new Package.Builder(packageName)
                .WithPackageVersion(GetSingleString("Version", attributes))
                .WithDisplayName(GetSingleString("DisplayName", attributes))
                .WithDisplayVersion(GetSingleString("DisplayVersion", attributes))
                .WithArchitecture(GetSingleString("Architecture", attributes))
                .WithBreaks(GetCommaSeparatedLists("Breaks", attributes))
                .WithConflicts(GetCommaSeparatedLists("Conflicts", attributes))
                .WithDepends(GetCommaSeparatedLists("Depends", attributes))
                .WithDescription(GetSingleString("Description", attributes))
                .WithEnhances(GetCommaSeparatedLists("Enhances", attributes))
                .WithEssential(GetBoolean("Essential", attributes))
                .WithFilename(GetSingleString("Filename", attributes))
                .WithHardwareSupport(GetMultipleStrings("HardwareSupport", attributes))
                .WithHomepage(GetSingleString("Homepage", attributes))
                .WithInstalledSize(GetLong("InstalledSize", attributes))
                .WithMaintainer(GetSingleString("Maintainer", attributes))
                .WithPlugin(GetSingleString("Plugin", attributes))
                .WithPreDepends(GetCommaSeparatedLists("PreDepends", attributes))
                .WithPriority(GetSingleString("Priority", attributes))
                .WithProvides(GetCommaSeparatedLists("Provides", attributes))
                .WithRecommends(GetCommaSeparatedLists("Recommends", attributes))
                .WithReleaseNotes(GetSingleString("ReleaseNotes", attributes))
                .WithReplaces(GetCommaSeparatedLists("Replaces", attributes))
                .WithSection(GetSingleString("Section", attributes))
                .WithSize(GetLong("Size", attributes))
                .WithSource(GetSingleString("Source", attributes))
                .WithStoreProduct(GetBoolean("StoreProduct", attributes))
                .WithSuggests(GetCommaSeparatedLists("Suggests", attributes))
                .WithTags(GetCommaSeparatedLists("Tags", attributes))
                .WithUserVisible(GetBoolean("UserVisible", attributes))
                .WithAttributes(GetAttributes(attributes))
                .Build();
        }

        private static IDictionary<string, string> GetAttributes(IDictionary<string, IEnumerable<string>> attributes)
        {
            // Keys already mapped to typed fields above are kept here as well, each value joined
            // into one string.
            return attributes
                .Where(IsValidAttribute)
                .ToDictionary(a => a.Key, a => ConvertToSingleValue(a.Value));
        }

        private static bool IsValidAttribute(KeyValuePair<string, IEnumerable<string>> attribute)
        {
            if (string.IsNullOrEmpty(attribute.Key))
            {
                return false;
            }

            // Keys containing a dot or a dollar sign anywhere, such as "X.Y" or "$ref", are left
            // out of the generic map.
            if (attribute.Key.IndexOfAny(new[] { '.', '$' }) >= 0)
            {
                return false;
            }

            return true;
        }

        private static IEnumerable<string> GetMultipleStrings(string name, IDictionary<string, IEnumerable<string>> attributes)
        {
            if (attributes.TryGetValue(name, out var values))
            {
                // Trims each line and drops the empty ones; the query is lazy and runs over the
                // attribute's own list.
                return values.Select(value => value.Trim()).Where(value => !string.IsNullOrEmpty(value));
            }

            return null;
        }

        private static string GetSingleString(string name, IDictionary<string, IEnumerable<string>> attributes)
        {
            if (attributes.TryGetValue(name, out var value))
            {
                return ConvertToSingleValue(value);
            }

            return null;
        }

        private static string ConvertToSingleValue(IEnumerable<string> values)
        {
            // Lines "Short", "Long text" and an empty line become "Short\nLong text\n"; a key with
            // no values gives an empty string, not null.
            return string.Join("\n", values);
        }

        private static IEnumerable<string> GetCommaSeparatedLists(string name, IDictionary<string, IEnumerable<string>> attributes)
        {
            if (attributes.TryGetValue(name, out var value))
            {
                // SingleOrDefault throws InvalidOperationException when the value spans more than
                // one line; a key with no values returns null, like a missing key.
                var asString = value.SingleOrDefault();
                if (!string.IsNullOrEmpty(asString))
                {
                    // For "a (>= 1), , b,," the split option removes the empty pieces after "b"
                    // and the trim and filter remove the space-only piece, giving "a (>= 1)" and
                    // "b".
                    return from s in asString.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                           select s.Trim() into s
                           where !string.IsNullOrWhiteSpace(s)
                           select s;
                }
            }

            return null;
        }

        private static long? GetLong(string name, IDictionary<string, IEnumerable<string>> attributes)
        {
            // Only the first line is parsed; a missing, empty or non-numeric value gives null
            // rather than zero.
            if (attributes.TryGetValue(name, out var value) && long.TryParse(value.FirstOrDefault(), out var asLong))
            {
                return asLong;
            }

            return null;
        }

        private static bool? GetBoolean(string name, IDictionary<string, IEnumerable<string>> attributes)
        {
            if (!attributes.TryGetValue(name, out var value))
            {
                return null;
            }

            var asString = value.FirstOrDefault();
            // Matching is exact and case-sensitive against the listed spellings, so "TRUE" or "1"
            // give false; a present key with any other value or no value gives false, and only a
            // missing key gives null.
            switch (asString)
            {
                case "Yes":
                case "YES":
                case "True":
                case "yes":
                case "true":
                case "t":
                case "T":
                case "y":
                case "Y":
                case "on":
                case "_1":
                    return true;
                default:
                    return false;
            }
        }
    }
}
