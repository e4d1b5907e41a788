using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Wraps an absolute path of the form "{id/id/...}" followed by the escaped path from the
    /// catalog root. The chain and the tail are both taken lazily from the single absolute string.
    /// </summary>
    internal sealed class SystemModelContentPath
    {
        /// <summary>
        /// The start of a path that begins at the root superimposition: "{:/" (its id segment is
        /// <see cref="SystemModelSerializationUtilities.RootSuperimpositionSystemModelPathSegment"/>).
        /// </summary>
        internal const string RootSuperimpositionSystemModelPathSegmentPrefix = "{" + SystemModelSerializationUtilities.RootSuperimpositionSystemModelPathSegment + "/";

        /// <summary>
        /// Cached version of the source ID chain.  Lazily parsed from the escaped absolute content path.
        /// </summary>
        private IList<string> _sourceIdChain;
        private string _escapedPathFromCatalogRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelContentPath"/> class
        /// from a fully qualified, official representation of this system content path.
        /// </summary>
        /// <param name="escapedAbsoluteModelContentPath">
        /// This string is the unescaped system to catalog root representation of a content path.
        /// This string should have the format "{TreeId/MappingId/TreeId/MappingId.../RootContentId}/ProcName/ProcName.../ContentName" where each element
        /// is a name, an escaped backslash (i.e. \\) or an escaped dot (i.e. \.).
        /// </param>
        internal SystemModelContentPath(string escapedAbsoluteModelContentPath)
        {
            // An empty string is rejected the same way as null, so every stored path has at least
            // its opening brace.
            if (string.IsNullOrEmpty(escapedAbsoluteModelContentPath))
            {
                throw new ArgumentNullException(nameof(escapedAbsoluteModelContentPath));
            }
            else if (escapedAbsoluteModelContentPath[0] != '{')
            {
                throw new ModelParserException("Invalid format");
            }

            EscapedAbsoluteModelContentPath = escapedAbsoluteModelContentPath;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelContentPath"/> class
        /// from the components identified by the serializer.
        /// </summary>
        internal SystemModelContentPath(IEnumerable<string> treeLinks, string escapedPathFromCatalogRoot)
        {
            // The list is materialized once here; it becomes the cached source id chain.
            var rootChain = treeLinks.ToList();
            if (rootChain.Count < 1)
            {
                throw new ModelParserException("Invalid format");
            }

            // construct the unescaped source content id chain and create the escaped source content path
            var escapedSourceContentIdChain = "{" + string.Join("/", rootChain) + "}";

            // A tail without a leading slash would be joined straight onto the closing brace, so
            // callers must supply the separator.
            EscapedAbsoluteModelContentPath = escapedSourceContentIdChain + escapedPathFromCatalogRoot;
            _escapedPathFromCatalogRoot = escapedPathFromCatalogRoot;
            _sourceIdChain = rootChain;
        }

        /// <summary>
        /// Gets the full absolute chain of mapping/content IDs that uniquely identify the source
        /// containing the model content represented by this content path.  These are ordered from
        /// root to leaf.  The last entry in the list will be the ID of the root content of the source.
        /// </summary>
        public IEnumerable<string> SourceIdChain
        {
            get
            {
                // Parsed only on first access. The constructor that takes the tree links fills
                // this in already.
                if (_sourceIdChain == null)
                {
                    var contentPath = EscapedAbsoluteModelContentPath;

                    // Locate end of idref and extract it
                    int endIdRef = contentPath.IndexOf('}');

                    // extract the part within {}
                    string sourceChain = contentPath.Substring(1, endIdRef - 1);
                    // Split always returns at least one entry, so the check below never fires. If
                    // '}' were missing, IndexOf would return -1 and Substring would throw before
                    // this line.
                    _sourceIdChain = sourceChain.Split('/').ToList();

                    if (!_sourceIdChain.Any())
                    {
                        throw new ModelParserException("Invalid format");
                    }
                }

                return _sourceIdChain;
            }
        }

        internal string EscapedAbsoluteModelContentPath
        {
            get;
            private set;
        }

        public string EscapedPathFromCatalogRoot
        {
            get
            {
                // An empty cached tail is parsed again on every call. For "{a/b}/P/C" the result
                // is "/P/C".
                if (string.IsNullOrEmpty(_escapedPathFromCatalogRoot))
                {
                    // Locate end of idref and extract it
                    int length = this.EscapedAbsoluteModelContentPath.Length;
                    int startPath = this.EscapedAbsoluteModelContentPath.IndexOf('}');
                    string content = this.EscapedAbsoluteModelContentPath.Substring(startPath + 1, length - startPath - 1);

                    _escapedPathFromCatalogRoot = content;
                }
                return _escapedPathFromCatalogRoot;
            }
        }

        /// <param name="rootSuperimpositionContentId">The identifier of the source root content for superimposed content.</param>
        /// <param name="transactionRecruiter">The transaction reciter to enlist with.</param>
        internal ISystemModelContent ResolveSuperimposedContent(ContentId rootSuperimpositionContentId, ITransactionRecruiter transactionRecruiter, bool throwIfNotResolved)
        {
            // Takes the first id between '{' and the first '}' or '/'. For "{x/y}/P" this gives
            // "x".
            string idRef = EscapedAbsoluteModelContentPath.Substring(1,
                        EscapedAbsoluteModelContentPath.IndexOfAny(_idSeparator) - 1);
            // ":" is a placeholder for the superimposition root, so the caller's root id is used
            // in its place.
            ContentId guid = (idRef == ":")
                ? rootSuperimpositionContentId
                : ContentId.Parse(idRef);

            // we don't lookup our root, itself!
            if (transactionRecruiter.IdentifierDictionary.TryGetValue(guid, out Content guidContent))
            {
                // Since we're looking up a superimposed element, it is ok if its owning mapping is detached or detaching
                // because thats where superimpositions live

                var systemModelContent = ((Mapping)guidContent).FindContent(EscapedAbsoluteModelContentPath);
                // A path that fails to resolve throws only when throwIfNotResolved is set;
                // otherwise null is returned. An id that cannot be found always
                // throws.
                if (throwIfNotResolved && systemModelContent == null && !string.IsNullOrEmpty(EscapedAbsoluteModelContentPath))
                {
                    throw new ModelParserException("Failed to resolve system model content path");
                }

                return systemModelContent;
            }

            throw new ModelParserException("Failed to resolve system model content path");
        }

        /// <summary>
        /// Finds the child of the tree or the process content given by the specified system model content path.
        /// </summary>
        /// <param name="tree">Tree containing the content referred to by the content path. </param>
        /// <param name="pathTokensFromCatalogRoot">Array of tokens which represent the path from the root part of tree to reach the content.</param>
        /// <remarks>
        /// The first element of <paramref name="pathTokensFromCatalogRoot"/> is expected to be the root of the tree.
        /// </remarks>
        internal static ISystemModelContent FindChild(ITree tree, string[] pathTokensFromCatalogRoot)
        {
            //no path tokens
            if (pathTokensFromCatalogRoot.Length == 0 || (pathTokensFromCatalogRoot.Length == 1 && string.IsNullOrEmpty(pathTokensFromCatalogRoot[0])))
            {
                // With no usable tokens, the result is unambiguous only if the tree has exactly
                // one root.
                if (tree.Roots.Count() != 1)
                {
                    throw new ModelParserException("Invalid system model path");
                }
                else
                {
                    return tree.Roots.First();
                }
            }

            // Root names must be unique among the tree's roots; zero or several matches are both
            // rejected below.
            var roots = tree.Roots.Where(x => x.Name == pathTokensFromCatalogRoot[0]).ToArray();

            if (roots.Length > 1)
            {
                throw new ModelParserException("Ambigious path");
            }

            if (roots.Length == 0)
            {
                throw new ModelParserException("Invalid path");
            }

            return FindChild(roots[0], pathTokensFromCatalogRoot);
        }

        /// <summary>
        /// Finds the first available child of the content given by the specified system model content path.
        /// </summary>
        /// <param name="rootContent">Existing SystemModel element used to start content search. </param>
        /// <param name="pathTokensFromCatalogRoot">Array of tokens which represent the path from the root part of tree to reach the content.</param>
        /// <remarks>
        /// The first element of <paramref name="pathTokensFromCatalogRoot"/> is expected to be the content root.
        /// </remarks>
        internal static ISystemModelContent FindChild(ISystemModelContent rootContent, string[] pathTokensFromCatalogRoot)
        {
            if (pathTokensFromCatalogRoot == null || pathTokensFromCatalogRoot.Length == 0)
            {
                throw new ModelParserException("Invalid path");
            }
            else if (pathTokensFromCatalogRoot[0] != rootContent.Name)
            {
                throw new ModelParserException("Invalid path");
            }

            // handle the root path case
            ISystemModelContent currentContent = rootContent;
            // Stays null when the root is not a process. Any second token would then fail on the
            // null reference, so non-process roots can only resolve to themselves.
            IEnumerable<ISystemModelContent> children = null;

            // root is a process. The next items in the path can only be child processes.
            if (rootContent is IProcess process)
            {
                // Normalize Ports and Channels under System Diagrams into their own Process conceptually.
                children = process.Subprocesses;
                // Ports and channels share one name space with subprocesses, so the first match in
                // the order subprocesses, ports, channels wins.
                children = children.Concat(process.Ports);
                children = children.Concat(process.Channels);
            }

            // the pathTokensFromCatalogRoot[0] is the root process
            for (int index = 1; index < pathTokensFromCatalogRoot.Length; ++index)
            {
                var contentName = pathTokensFromCatalogRoot[index];

                // Name comparison is ordinal and case-sensitive, because string.Equals is used.
                var child = children.FirstOrDefault(x => x.Name.Equals(contentName));
                currentContent = child;
                if (child == null)
                {
                    throw new ModelParserException("The specified XName doesn't exist: " + contentName);
                }
                else if (child is IProcess cprocess)
                {
                    // Normalize Ports and Channels under System Diagrams into their own Process conceptually.
                    children = cprocess.Subprocesses;
                    children = children.Concat(cprocess.Ports);
                    children = children.Concat(cprocess.Channels);
                }
                else
                {
                    // A port or channel has no children, so a further token finds nothing.
                    children = Enumerable.Empty<ISystemModelContent>();
                }
            }

            if (currentContent == null)
            {
                throw new ModelParserException("Resolve failed");
            }

            return currentContent;
        }

        /// <summary>
        /// Gets the prefix of the source id chain that starts at the specified
        /// <paramref name="mappingContentIdSegment"/>.
        /// </summary>
        /// <remarks>
        /// This string starts with the '{' char and ends with the '}' char.
        /// </remarks>
        /// <returns>A representation of the unescaped [SystemDesigner] superimposed content path</returns>
        private static string SourceIdChainPrefix(ISystemModelContent systemModelContent, string mappingContentIdSegment)
        {
            // Builds "{segment/outerId/...}", appending one id for each enclosing mapping from
            // inner to outer.
            var builder = new StringBuilder();
            builder.Append('{');
            builder.Append(mappingContentIdSegment);

            var mapping = systemModelContent
                        .GetFirstAncestorOfType<Mapping>()
                        .ToSource((SystemModelContent)systemModelContent);

            while (mapping != null)
            {
                // get me the source of the containing mapping
                var containingMapping = mapping.GetFirstAncestorOfType<Mapping>();
                // Stops at the outermost mapping; the loop ends either here or when ToSource
                // returns null.
                if (containingMapping == null)
                {
                    break;
                }

                builder.Append("/" + containingMapping.Identifier.IdToString());

                // converts the mapping to the containing mapping's content
                mapping = containingMapping.ToSource(mapping);
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Constructs a path to the specified <see cref="ISystemModelContent"/> suitable for inclusion in various
        /// properties within the model.
        /// </summary>
        /// <param name="content">
        /// The content for which to construct a path.
        /// </param>
        /// <returns>String representing a fully qualifying path to the content, including its source hierarchy.</returns>
        public static string ConstructSystemModelContentPath(ISystemModelContent content)
        {
            string ownerMappingId = SystemModelSerializationUtilities.GetIdSegmentOfSystemModelContentPath(content.GetFirstAncestorOfType<Mapping>());

            return ConstructSystemModelContentPath(content, ownerMappingId);
        }

        /// <summary>
        /// Constructs a path to the specified <see cref="ISystemModelContent"/> suitable for inclusion in various
        /// properties within the model.
        /// </summary>
        /// <param name="owningMappingId">
        /// Parameter will have a slash in front of it, but no slash at the end.
        /// e.g. "/{xyz...}" Everything b/w curly braces is a mapping ID; reconstructing them as ID references.
        /// </param>
        public static string ConstructSystemModelContentPath(ISystemModelContent content, string owningMappingId)
        {
            var path = SystemModelSerializationUtilities.PathFromCatalogRoot(content);
            // The brace-wrapped chain is followed directly by the catalog-root path, for example
            // "{m/o}" + "/P/C".
            return SystemModelContentPath.SourceIdChainPrefix(content, owningMappingId) + path;
        }

        /// <summary>
        /// Determines whether the specified <paramref name="systemModelContentPath"/> starts with the Chain Of Id starting with "{"
        /// </summary>
        public static bool IsAbsolutePath(string systemModelContentPath)
        {
            return !string.IsNullOrEmpty(systemModelContentPath)
                 && systemModelContentPath[0] == '{';
        }

        /// <summary>
        /// Ends the first id of the chain, whichever of '}' or '/' comes first.
        /// </summary>
        private static readonly char[] _idSeparator = new[] { '}', '/' };
    }
}
