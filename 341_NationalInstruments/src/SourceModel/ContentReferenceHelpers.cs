using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.SourceModel
{
    internal static class ContentReferenceHelpers
    {
        /// <summary>
        /// Regexes are built lazily, on first use.
        /// </summary>
        private static readonly Lazy<Regex> _unescapeRegex = new Lazy<Regex>(CreateUnescapeRegex);
        private static readonly Lazy<Regex> _escapeRegex = new Lazy<Regex>(CreateEscapeRegex);
        private static readonly Lazy<Regex> _unescapedColonRegex = new Lazy<Regex>(CreateUnescapedColonRegex);
        private static readonly Lazy<Regex> _unescapedCommaRegex = new Lazy<Regex>(CreateUnescapedCommaRegex);
        // Any forward slashes in catalog paths will be escaped by prepending this string. Then we can ensure
        // that '/' is always a catalog path token separator.
        public const string ForwardSlashEscape = "_SD_ESCAPE_FD_SLASH_";
        // The separator of the tokens of an escaped path (Escape leaves '/' as it is).
        public const string EscapedPathSeparator = "/";
        private static readonly Regex _escapeForwardSlashRegex = new Regex(@"/");
        /// <summary>
        /// Splits at slashes not preceded by the escape marker, so escaped slashes stay inside
        /// their token.
        /// </summary>
        private static readonly Regex _splitCatalogPathRegex = new Regex(@"(?<!" + ForwardSlashEscape + @")/");
        /// <summary>
        /// Removes the escaping introduced by <see cref="Escape"/>.
        /// </summary>
        public static string Unescape(string escaped)
            => _unescapeRegex.Value.Replace(escaped, "$1");
        /// <summary>
        /// Escapes any colons, commas, and backslashes in the given string.
        /// </summary>
        /// <param name="unescaped">The string to escape</param>
        /// <returns>The escaped string</returns>
        public static string Escape(string unescaped)
            => _escapeRegex.Value.Replace(unescaped, @"\$0");
        public static IEnumerable<string> ParseAndUnescapeCommaSeparatedList(string list,
            IElementPropertyParser parser)
        {
            // Splits only at commas not preceded by a backslash; blank entries are dropped and
            // each entry is then unescaped.
            return _unescapedCommaRegex.Value.Split(list)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .Select(Unescape);
        }
        public static IEnumerable<KeyValuePair<string, string>> ParseAndUnescapeListOfPairs(string list,
            IElementPropertyParser parser)
        {
            // Entries without exactly one unescaped colon become this sentinel and are filtered
            // out by the null key check.
            var nullPair = new KeyValuePair<string, string>(null!, null!);
            return _unescapedCommaRegex.Value.Split(list)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .Select(entry =>
                {
                    var tokens = _unescapedColonRegex.Value.Split(entry);
                    return tokens.Length == 2 ? new KeyValuePair<string, string>(Unescape(
                            tokens[0].Trim()), Unescape(tokens[1].Trim()))
                        : nullPair;
                })
                .Where(pair => pair.Key != null);
        }
        public static string GetEscapedContentIdentifier(ISystemModelContent content,
            IElementPropertyGenerator generator)
        {
            // A serialization root, when present, decides the identifier format; otherwise the raw
            // id is escaped.
            var root = ((Content)content).GetFirstAncestorOfType<ISerializationRoot>();
            if (root != null)
            {
                return root.GetEscapedContentIdentifier((Content)content);
            }
            return Escape(((Content)content).Identifier.IdToString());
        }
        private static IEnumerable<string> EscapeForwardSlash(IEnumerable<string> tokens)
        {
            return tokens.Select(x =>
            {
                // A token that already contains the marker could not be told apart from an escaped
                // slash after round tripping.
                Log.Assert(165415859, !x.Contains(ForwardSlashEscape), "Invalid tokens");
                // Backslash-escapes colons, commas and backslashes first, then puts the marker
                // before each slash, e.g. "a/b" becomes "a_SD_ESCAPE_FD_SLASH_/b".
                return _escapeForwardSlashRegex.Replace(_escapeRegex.Value.Replace(x, @"\$0"), ForwardSlashEscape + "$0");
            });
        }
        /// <summary>
        /// Escape the the model content path tokens using <see cref="Escape(string)"/>. This will also turn
        /// unescaped forward slashes into escaped forward slashes since a single string with a mixture
        /// of escaped and unescaped forward slashes is ambiguous.
        /// </summary>
        /// <param name="tokens">Model content path tokens</param>
        /// <returns>The escaped, joined model content path tokens</returns>
        public static string EscapeModelContentPathTokens(IReadOnlyList<string> tokens)
            => Escape(string.Join("/", EscapeForwardSlash(tokens)));
        /// <summary>
        /// Escape the catalog path tokens using <see cref="Escape(string)"/>. This will also turn
        /// unescaped forward slashes into escaped forward slashes since a single string with a mixture
        /// of escaped and unescaped forward slashes is ambiguous.
        /// </summary>
        /// <param name="catalogName">Name of the catalog.</param>
        /// <param name="tokens">The tokens.</param>
        /// <returns></returns>
        public static string EscapeCatalogPathTokens(XName catalogName, IEnumerable<string> tokens)
            => Escape(string.Join("/", new[] { catalogName.ToString() }.Concat(EscapeForwardSlash(tokens))));
        /// <summary>
        /// Unescapes a model content path. Assumes that the input was produced by
        /// <see cref="EscapeModelContentPathTokens"/> in order to deal to properly handle
        /// forward slashes.
        /// </summary>
        /// <param name="catalogPath"></param>
        /// <returns></returns>
        public static IEnumerable<string> UnescapeModelContentPath(string catalogPath)
        {
            // Unescape the catalog path by ensuring there were no unescaped forward slashes in it
            // (they should have been escaped by EscapeCatalogPathTokens).
            return _splitCatalogPathRegex.Split(catalogPath).Select(x => x.Replace(ForwardSlashEscape, string.Empty)).Select(pathToken => pathToken.Trim());
        }
        /// <summary>
        /// Unescapes a catalog path into it's catalogName/footerTokens parts. Assumes that
        /// the input was produced by <see cref="EscapeCatalogPathTokens"/> in order to deal
        /// to properly handle forward slashes.
        /// </summary>
        /// <param name="catalogPath">Catalog path to unescape</param>
        /// <param name="catalogName">Title of the catalog</param>
        /// <param name="tokens">The tokens between each '/'</param>
        /// <returns>whether the given catalog is valid</returns>
        public static bool TryUnescapeCatalogPath(string catalogPath, out XName? catalogName, out IReadOnlyList<string> tokens)
        {
            catalogName = null;
            var list = new List<string>();
            // If the path is invalid, stop now
            int firstCatalogEndIndex = catalogPath.IndexOf('}');
            // A '}' at index 0 or a missing one makes the path invalid; tokens is then empty and
            // catalogName stays null.
            bool isValid = firstCatalogEndIndex > 0 && catalogPath.Length > firstCatalogEndIndex + 1;
            if (isValid)
            {
                // The first slash after the namespace separates the catalog name from the path
                // tokens.
                int footerLastIndex = catalogPath.IndexOf('/', firstCatalogEndIndex + 1);
                catalogName = XName.Get(footerLastIndex < 0 ? catalogPath : catalogPath.Substring(0, footerLastIndex));
                if (footerLastIndex > 0)
                {
                    list.AddRange(UnescapeModelContentPath(catalogPath.Substring(footerLastIndex + 1)));
                }
            }
            tokens = list;
            return isValid;
        }
        private static Regex CreateUnescapedColonRegex() => new Regex(@"(?<!\\)\:");
        private static Regex CreateUnescapedCommaRegex() => new Regex(@"(?<!\\),");
        /// <summary>
        /// Only removes a backslash placed before a backslash, colon or comma, which reverses
        /// Escape.
        /// </summary>
        private static Regex CreateUnescapeRegex() => new Regex(@"\\([\\\:\,])");
        private static Regex CreateEscapeRegex() => new Regex(@"[\:\\\,]");
    }
}
