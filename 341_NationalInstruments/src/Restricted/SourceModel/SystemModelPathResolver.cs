using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Manages resolution of <see cref="SystemModelContentPath"/>.
    /// </summary>
    internal class SystemModelPathResolver
    {
        private readonly SystemModelContentPath _oldSystemModelContentPath;
        /// <summary>
        /// The containers keep the chain's order, minus the root marker, so Resolve rebuilds the
        /// IDs in their original sequence.
        /// </summary>
        private readonly List<IdContainer> _idContainers = new List<IdContainer>();
        private readonly bool _hasRoot;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="escapedSystemModelPath">Escaped string representation of the <see cref="SystemModelContentPath"/> to serialize.</param>
        /// <param name="parser"><see cref="IElementPropertyParser"/></param>
        public SystemModelPathResolver(string escapedSystemModelPath, IElementPropertyParser parser)
        {
            _oldSystemModelContentPath = new SystemModelContentPath(escapedSystemModelPath);
            // Without IdResolveInPlace no containers are made and _hasRoot stays false, so Resolve
            // gives back the path exactly as parsed.
            if (parser.ParseReason.HasFlag(ParseReason.IdResolveInPlace))
            {
                foreach (var id in _oldSystemModelContentPath.SourceIdChain)
                {
                    if (id != SystemModelSerializationUtilities.RootSuperimpositionSystemModelPathSegment)
                    {
                        // The ID in the chain is not under the superimposition root,
                        // so we need to request a port for that segment
                        // and hook up Port so it can be get during the post parse fixup.
                        var idContainer = new IdContainer(ContentId.Parse(id));
                        _idContainers.Add(idContainer);
                        // The parser rewrites each container's Identifier during fixup; Resolve
                        // must run only after that has happened.
                        parser.RegisterIdentifierFixup(idContainer);
                    }
                    else
                    {
                        // If we have encountered ':' more than once
                        // then the path is invalid. For example, "::abc" is invalid.
                        // We can also throw since we can't recover from this path
                        // and we want to catch the bad issue as early as possible.
                        if (_hasRoot)
                        {
                            throw new ModelParserException();
                        }

                        // if it is the superimposition root, mark HasRoot as true
                        // We do not need the superimposition root due to the way session ID's work.
                        // The old approach was to look up the root content and put the ID of the root into SystemModelContentPath.
                        // Now since root is controlled by the session ID, we can directly generate the path without the root ID.
                        _hasRoot = true;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves system model content path.
        /// </summary>
        /// <returns><see cref="SystemModelContentPath"/></returns>
        public SystemModelContentPath Resolve()
        {
            // Builds the ID chain for the new path: an optional ":" root first, then the fixed-up
            // IDs, e.g. [":", id1, id2].
            var signalPathIdList = new List<string>();
            if (_hasRoot)
            {
                signalPathIdList.Add(":");
            }

            if (_idContainers.Count > 0)
            {
                signalPathIdList.AddRange(_idContainers.Select(x => x.Identifier.IdToString()));
            }

            if (signalPathIdList.Any())
            {
                // Only the ID chain is rebuilt; the catalog part of the old path is carried over
                // unchanged.
                return new SystemModelContentPath(signalPathIdList, _oldSystemModelContentPath.EscapedPathFromCatalogRoot);
            }
            else
            {
                // With no root and no IDs, as on a plain load or an empty chain, the parsed path
                // object itself is returned.
                return _oldSystemModelContentPath;
            }
        }
    }
}
