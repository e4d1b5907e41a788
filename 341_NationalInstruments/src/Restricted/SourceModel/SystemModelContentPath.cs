/*
 * Builds, splits and resolves absolute system model content paths of the form "{id1/.../idN}"
 * followed by a path from the catalog root. The string constructor checks only the leading brace
 * and splits the id chain and the catalog-root path lazily on first read, while the tree-link
 * constructor fills both caches at once. ResolveSuperimposedContent looks up the mapping named by
 * the first id in the braces and asks it to find the content. The static FindChild overloads walk
 * name tokens down through subprocesses, ports and channels, and ConstructSystemModelContentPath
 * builds the string form from content by following mappings outward through their sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

using SourceId = System.String;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Represents a system model content path
    /// </summary>
    internal sealed class SystemModelContentPath
    {
        // systemModelObjectPath is a path of the form {objectPath1/.../objectPathN}rootMappingName/objectPathM/.../objectPath1.
        // SourceIdChain is the list [objectPath1, ..., objectPathN] in the same order that it appears above.
        private IList<SourceId> _sourceIdChain;

        /// <summary>
        /// Cached catalog-root part; set by the tree-link constructor or on the first read of
        /// EscapedPathFromCatalogRoot.
        /// </summary>
        private string _escapedPathFromCatalogRoot;

        /// <summary>
        /// Checks only that the string is non-empty and starts with '{'; the closing '}' is located
        /// later by the lazy getters.
        /// </summary>
        internal SystemModelContentPath(string escapedAbsoluteModelContentPath)
        {
            if (string.IsNullOrEmpty(escapedAbsoluteModelContentPath))
            {
                // An empty string is rejected with the same ArgumentNullException as null.
                throw new ArgumentNullException(nameof(escapedAbsoluteModelContentPath));
            }

            if (escapedAbsoluteModelContentPath[0] != '{')
            {
                throw new ModelParserException("Invalid format");
            }

            EscapedAbsoluteModelContentPath = escapedAbsoluteModelContentPath;
        }

        /// <summary>
        /// Example: links ["a", "b"] and path "Root/P1" give "{a/b}Root/P1"; an empty link sequence
        /// throws before anything is stored.
        /// </summary>
        internal SystemModelContentPath(IEnumerable<SourceId> treeLinks, string escapedPathFromCatalogRoot)
        {
            var treeLinksList = treeLinks.ToList();

            if (treeLinksList.Count < 1)
            {
                throw new ModelParserException("Invalid format");
            }

            var mappingSegment = "{" + string.Join("/", treeLinksList) + "}";
            EscapedAbsoluteModelContentPath = mappingSegment + escapedPathFromCatalogRoot;
            _escapedPathFromCatalogRoot = escapedPathFromCatalogRoot;
            _sourceIdChain = treeLinksList;
        }

        public IEnumerable<SourceId> SourceIdChain
        {
            get
            {
                if (_sourceIdChain == null)
                {
                    var systemModelPath = EscapedAbsoluteModelContentPath;
                    var endOfSourceIdChainSegment = systemModelPath.IndexOf('}');
                    // Starting at index 1 drops the '{' and the length of end-1 drops the '}': for
                    // "{a/b}Root/P1" the '}' is at 4, so Substring(1, 3) is "a/b", which splits
                    // into ["a", "b"].
                    var sourceIdSegment = systemModelPath.Substring(1, endOfSourceIdChainSegment - 1);
                    _sourceIdChain = sourceIdSegment.Split('/').ToList();

                    if (!_sourceIdChain.Any())
                    {
                        throw new ModelParserException("Invalid format");
                    }
                }

                return _sourceIdChain;
            }
        }

        internal string EscapedAbsoluteModelContentPath { get; private set; }

        public string EscapedPathFromCatalogRoot
        {
            get
            {
                // An empty cached value is treated like an unset one and is recomputed from the
                // full path.
                if (string.IsNullOrEmpty(_escapedPathFromCatalogRoot))
                {
                    var length = EscapedAbsoluteModelContentPath.Length;
                    var sourceIdChainSegmentEndPos = EscapedAbsoluteModelContentPath.IndexOf('}');
                    // Takes everything after the first '}': for "{a/b}Root/P1" (length 12, '}' at
                    // 4) this is Substring(5, 7), which is "Root/P1".
                    var id = EscapedAbsoluteModelContentPath.Substring(sourceIdChainSegmentEndPos + 1, length - sourceIdChainSegmentEndPos - 1);
                    _escapedPathFromCatalogRoot = id;
                }
                return _escapedPathFromCatalogRoot;
            }
        }

        internal ISystemModelContent ResolveSuperimposedContent(ContentId rootSuperimpositionContentId, ITransactionRecruiter transactionRecruiter, bool throwIfNotResolved)
        {
            // The first '}' or '/' ends the first id in the chain, so "{a/b}Root" and "{a}Root"
            // both yield "a".
            int sourceIdEndIndex = EscapedAbsoluteModelContentPath.IndexOfAny(_idSeparator);
            var sourceId = EscapedAbsoluteModelContentPath.Substring(1, sourceIdEndIndex - 1);
            // The reserved root segment stands for the caller-supplied root superimposition id;
            // any other id must parse as a ContentId.
            ContentId identifer = sourceId == SystemModelSerializationUtilities.RootSuperimpositionSystemModelPathSegment ?
                rootSuperimpositionContentId : ContentId.Parse(sourceId);
            // A missing or detaching root always throws, whatever throwIfNotResolved says; only a
            // null result from FindContent honours that flag.
            if (transactionRecruiter.IdentifierDictionary.TryGetValue(identifer, out Content superimposionRoot) &&
                !superimposionRoot.IsDetachedOrDetaching())
            {
                // The cast requires the found content to be a Mapping, and the full path including
                // the brace segment is handed to it.
                var systemModelContent = ((Mapping)superimposionRoot).FindContent(EscapedAbsoluteModelContentPath);
                if (throwIfNotResolved && systemModelContent == null && !string.IsNullOrEmpty(EscapedAbsoluteModelContentPath))
                {
                    throw new ModelParserException("Failed to resolve system model content path");
                }

                return systemModelContent;
            }

            throw new ModelParserException("Failed to resolve system model content path");
        }

        /// <summary>
        /// With no tokens, or a single empty token, the tree must have exactly one root, which is
        /// returned. Otherwise the first token picks the root by name and must match exactly one
        /// root.
        /// </summary>
        internal static ISystemModelContent FindChild(ITree tree, string[] pathTokensFromCatalogRoot)
        {
            if (pathTokensFromCatalogRoot.Length == 0 || (pathTokensFromCatalogRoot.Length == 1 && string.IsNullOrEmpty(pathTokensFromCatalogRoot[0])))
            {
                if (tree.Roots.Count() != 1)
                {
                    throw new ModelParserException("Invalid system model path");
                }

                return tree.Roots.First();
            }

            var list = tree.Roots.Where(x => x.Name == pathTokensFromCatalogRoot[0]).ToArray();

            if (list.Length > 1)
            {
                throw new ModelParserException("Ambigious path");
            }

            if (list.Length == 0)
            {
                throw new ModelParserException("Invalid path");
            }

            // The whole token array, first token included, is passed on because the other overload
            // checks token 0 against the root's name again.
            return FindChild(list[0], pathTokensFromCatalogRoot);
        }

        /// <summary>
        /// Token 0 must equal the root's name. Each later token is looked up by name among the
        /// children of the previous match, taken as subprocesses, then ports, then channels, and
        /// the first match in that order wins.
        /// </summary>
        internal static ISystemModelContent FindChild(ISystemModelContent rootContent, string[] pathTokensFromCatalogRoot)
        {
            if (pathTokensFromCatalogRoot == null || pathTokensFromCatalogRoot.Length == 0)
            {
                throw new ModelParserException("Invalid path");
            }

            if (pathTokensFromCatalogRoot[0] != rootContent.Name)
            {
                throw new ModelParserException("Invalid path");
            }

            ISystemModelContent result = rootContent;
            IEnumerable<ISystemModelContent> subProcess = null;

            var processContent = rootContent as IProcess;
            if (processContent != null)
            {
                subProcess = processContent.Subprocesses;
                subProcess = subProcess.Concat(processContent.Ports);
                subProcess = subProcess.Concat(processContent.Channels);
            }

            for (int cnt = 1; cnt < pathTokensFromCatalogRoot.Length; ++cnt)
            {
                string contentName = pathTokensFromCatalogRoot[cnt];
                // String.Equals here is an ordinal, case-sensitive comparison, so names must match
                // exactly.
                ISystemModelContent match = subProcess.FirstOrDefault(x => x.Name.Equals(contentName));
                result = match;
                if (match == null)
                {
                    throw new ModelParserException("The specified XName doesn't exist: " + contentName);
                }

                // Non-process matches have no children, so a further token finds nothing.
                if (match is IProcess matchProcess)
                {
                    subProcess = ((IProcess)match).Subprocesses;
                    subProcess = subProcess.Concat(matchProcess.Ports);
                    subProcess = subProcess.Concat(matchProcess.Channels);
                }
                else
                {
                    subProcess = Enumerable.Empty<ISystemModelContent>();
                }
            }

            if (result == null)
            {
                throw new ModelParserException("Resolve failed");
            }

            return result;
        }

        /// <summary>
        /// The delimiters that can end the first id of the chain, used by
        /// ResolveSuperimposedContent.
        /// </summary>
        private static readonly char[] _idSeparator = new char[] { '}', '/' };

        // Returns a prefix representing the sequence of SourceIds of the mappings through the systemModelContent.
        // If the systemModelContent is inside a superimposition, this returns the exact path from the superimposees
        // to the systemModelContent.
        private static string SourceIdChainPrefix(ISystemModelContent systemModelContent, string mappingContentIdSegment)
        {
            var sb = new StringBuilder();

            sb.Append("{");

            sb.Append(mappingContentIdSegment);

            // Starts at the content's nearest Mapping and maps the content back to its source. For
            // each source that still lies inside a mapping, that mapping's id is appended and the
            // walk moves on to that mapping's own source. It stops when ToSource returns null or a
            // source has no enclosing mapping.
            var sourceOfParent = ((Element)systemModelContent).GetFirstAncestorOfType<Mapping>().ToSource((SystemModelContent)systemModelContent);
            while (sourceOfParent != null)
            {
                var mapping = ((Element)sourceOfParent).GetFirstAncestorOfType<Mapping>();
                if (mapping == null)
                {
                    break;
                }
                sb.Append("/" + mapping.Identifier.IdToString());
                sourceOfParent = mapping.ToSource(sourceOfParent);
            }

            sb.Append("}");

            return sb.ToString();
        }

        // Creates the systemModelObjectPath string which represents a full path to systemModelContent.
        // It is the concatenation of:
        // - SourceIdChainSegment (which represents a sequence of sources through access partners to systemModelContent, from root mapping to the most-nested)
        // - RootMappingNameSegment (which the name of the root mapping that systemModelContent is a part of)
        // - ObjectPathFromRootMappingSegment (which is the list of names from the root mapping
        //      to systemModelContent)
        public static string ConstructSystemModelContentPath(ISystemModelContent content)
        {
            // The id segment comes from the content's nearest Mapping ancestor, which becomes the
            // first entry of the chain.
            return ConstructSystemModelContentPath(content, SystemModelSerializationUtilities.GetIdSegmentOfSystemModelContentPath(((Element)content).GetFirstAncestorOfType<Mapping>()));
        }

        public static string ConstructSystemModelContentPath(ISystemModelContent content, string owningMappingId)
        {
            var pathFromRootMapping = SystemModelSerializationUtilities.PathFromCatalogRoot(content);
            // The brace prefix is followed directly by the catalog-root path, e.g. "{m1/m2}" +
            // "Root/P1", with no separator between them.
            return SourceIdChainPrefix(content, owningMappingId) + pathFromRootMapping;
        }

        public static bool IsAbsolutePath(string systemModelContentPath)
        {
            // Applies the same leading-brace test as the string constructor, so null or empty
            // input returns false instead of throwing.
            return !string.IsNullOrEmpty(systemModelContentPath) && systemModelContentPath[0] == '{';
        }
    }
}
