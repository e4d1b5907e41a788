using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    internal static class ContentReferenceHelpers
    {
        #region Static Data

        // Dummy string to trigger an assert if we see the escape compose an escape token.
        public const string ForwardSlashEscape = "_SD_ESCAPE_FD_SLASH_";

        #region Regular Expressions

        /// <summary>
        /// The patterns are built lazily on first use and then shared.
        /// </summary>
        private static readonly Lazy<Regex> _unescapeRegex = new Lazy<Regex>(CreateUnescapeRegex);
        private static readonly Lazy<Regex> _escapeRegex = new Lazy<Regex>(CreateEscapeRegex);
        private static readonly Lazy<Regex> _unescapedColonRegex = new Lazy<Regex>(CreateUnescapedColonRegex);
        private static readonly Lazy<Regex> _unescapedCommaRegex = new Lazy<Regex>(CreateUnescapedCommaRegex);
        private static readonly Regex _escapeForwardSlashRegex = new Regex(@"/");

        // Matches forward slashes that aren't escaped
        private static readonly Regex _splitCatalogPathRegEx = new Regex(@"(?<!_SD_ESCAPE_FD_SLASH_)/");

        private static Regex CreateUnescapedColonRegex()
        {
            // Find all the colons not proceeded by a back slash
            return new Regex(@"(?<!\\)\:");
        }

        private static Regex CreateUnescapedCommaRegex()
        {
            // Find all the commas not proceeded by a back slash
            return new Regex(@"(?<!\\),");
        }

        private static Regex CreateUnescapeRegex()
        {
            // Find all the occurrences of back-slash followed by : \ or ,
            return new Regex(@"\\([\\\:\,])");
        }

        private static Regex CreateEscapeRegex()
        {
            // Find all the occurrences of : \ or ,
            return new Regex(@"[\:\\\,]");
        }

        #endregion Regular Expressions

        #endregion Static Data

        /// <summary>
        /// Returns an unescaped string for the input.
        /// </summary>
        public static string Unescape(string escaped)
        {
            // Drops the backslash before a colon, comma or backslash, for example a\,b becomes
            // a,b.
            return _unescapeRegex.Value.Replace(escaped, "$1");
        }

        /// <summary>
        /// Returns an escaped string from an unscaped input.
        /// Escape all the occurrences of : \ and , by preceding a '\'
        /// </summary>
        public static string Escape(string unescaped)
        {
            // Puts a backslash before each colon, backslash and comma, for example a:b becomes
            // a\:b.
            return _escapeRegex.Value.Replace(unescaped, @"\$0");
        }

        /// <summary>
        /// Splits a list by commas, and serialized strings that have been pre serialized will be split and unescaped. 
        /// (Escape sequences will be resolved.)
        /// </summary>
        public static IEnumerable<string> ParseAndUnescapeCommaSeparatedList(string list, IElementPropertyParser parser)
        {
            // Strings coming in from the file will still be escaped, and will need to be unescaped.
            return _unescapedCommaRegex.Value.Split(list).Select(x => x.Trim()).Where(x => x.Length > 0).Select(Unescape);
        }

        /// <summary>
        /// Splits a list by commas, and serialized strings that have been pre serialized will be split and unescaped. 
        /// Where each entry in the list is assumed to be a string of the form "value1:value2"
        /// (Escape sequences will be resolved.)
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> ParseAndUnescapeListOfPairs(string list, IElementPropertyParser parser)
        {
            // A list is of the form "value1:value2,value3:value4".
            var nullPair = new KeyValuePair<string, string>(null, null);

            // Splits on unescaped commas, then on unescaped colons; an entry without exactly one
            // unescaped colon is dropped.
            return _unescapedCommaRegex.Value.Split(list).Select(x => x.Trim()).Where(x => x.Length > 0)
              .Select(entry =>
              {
                  // Strings coming in from the file will still be escaped, and will need to be unescaped.
                  var pair = _unescapedColonRegex.Value.Split(entry);

                  if (pair.Length == 2)
                  {
                      return new KeyValuePair<string, string>(Unescape(pair[0].Trim()), Unescape(pair[1].Trim()));
                  }
                  return nullPair;
              })
            // Filter out anything that doesn't conform to the "value1:value2" format
            .Where(pair => pair.Key != null);
        }


        /// <summary>
        /// Returns an content identifier that is appropriate for serialization.
        /// </summary>
        public static string GetEscapedContentIdentifier(ISystemModelContent content, IElementPropertyGenerator generator)
        {
            // When the content has a serialization root, that root chooses the identifier format.
            var root = ((Element)content).GetFirstAncestorOfType<ISerializationRoot>();
            if (root != null)
            {
                return root.GetEscapedContentIdentifier((Content)content);
            }

            // Return this content's text representation. This is okay because the only time this should
            // happen is if an identifier is being serialized to a string property.
            return Escape(content.Identifier.IdToString());
        }

        /// <summary>
        /// Each token is backslash-escaped first, then every slash in it is prefixed with the
        /// escape token, so a/b becomes a_SD_ESCAPE_FD_SLASH_/b.
        /// </summary>
        private static IEnumerable<string> EscapeForwardSlash(IEnumerable<string> tokens)
        {
            return tokens
                // Assert that no tokens contains the FD_SLASH_ESCAPE_TOKEN as that would foul the parsing.
              .Select(x =>
              {
                  // A token that already contains the escape token would be split or altered
                  // wrongly when parsed back.
                  Log.Assert(165415859u, !x.Contains(ForwardSlashEscape.NotLocalized()), "Invalid tokens");
                  return _escapeForwardSlashRegex.Replace(_escapeRegex.Value.Replace(x, @"\$0"), @"_SD_ESCAPE_FD_SLASH_$0".NotLocalized()); // escape forward slashes
              });
        }

        /// <summary>
        /// Creates an escaped model content path, escaping the path separator and the escape characters.
        /// </summary>
        public static string EscapeModelContentPathTokens(IReadOnlyList<string> tokens)
        {
            // The joined path is escaped a second time, so backslashes in tokens end up escaped
            // twice.
            return Escape(string.Join("/", EscapeForwardSlash(tokens)));
        }

        /// <summary>
        /// Creates an escaped Catalog path, escaping the path separators and the escape characters.
        /// </summary>
        public static string EscapeCatalogPathTokens(XName catalogName, IEnumerable<string> tokens)
        {
            // The catalog name is not slash-escaped, so the first real slash marks where it ends.
            return Escape(string.Join("/", new[] { catalogName.ToString() }.Concat(EscapeForwardSlash(tokens))));
        }

        /// <summary>
        /// Parses an escaped model content path into a list of tokens. This method unescapes and can split on path separators.
        /// </summary>
        public static IEnumerable<string> UnescapeModelContentPath(string catalogPath)
        {
            // Splits only on plain slashes, then removes the escape token from the pieces and
            // trims them.
            return _splitCatalogPathRegEx.Split(catalogPath).Select(x => x.Replace(ForwardSlashEscape.NotLocalized(), string.Empty)).Select(pathToken => pathToken.Trim());
        }

        /// <summary>
        /// Parses an escaped catalog path into its catalog name and path components.
        /// </summary>
        public static bool TryUnescapeCatalogPath(string catalogPath, out XName catalogName, out IReadOnlyList<string> tokens)
        {
            catalogName = null;
            var modelPath = new List<string>();
            // The catalog name ends with the closing brace of its XML namespace; a slash
            // inside the braces is not a separator.
            var endOfNamespaceIndex = catalogPath.IndexOf('}');
            bool success = endOfNamespaceIndex > 0 && catalogPath.Length > endOfNamespaceIndex + 1;
            var pathStart = 0;
            if (success)
            {
                // The path starts at the first slash after the namespace; if there is none, the
                // whole string is the catalog name and there are no tokens.
                pathStart = catalogPath.IndexOf('/', endOfNamespaceIndex + 1);
                var name = pathStart < 0 ? catalogPath : catalogPath.Substring(0, pathStart);
                catalogName = XName.Get(name);
                if (pathStart > 0)
                {
                    modelPath.AddRange(UnescapeModelContentPath(catalogPath.Substring(pathStart + 1)));
                }
            }
            tokens = modelPath;
            return success;
        }
    }
}
