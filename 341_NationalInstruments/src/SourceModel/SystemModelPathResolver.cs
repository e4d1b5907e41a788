/*
 * Rebuilds a system model content path once identifiers have been remapped. When the parse reason
 * includes identifier remapping, the constructor wraps each id in the path's source id chain in an
 * IdContainer and registers it with the parser for fixup; the ":" root marker is only recorded.
 * Resolve should run after those fixups, for example from a post-parse fixup, so the containers
 * hold the new identifiers.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal sealed class SystemModelPathResolver
    {
        private readonly SystemModelContentPath _oldSystemModelContentPath;
        private readonly bool _hasRoot;
        private readonly List<IdContainer> _idContainers = new List<IdContainer>();

        public SystemModelPathResolver(string escapedSystemModelPath, IElementPropertyParser parser)
        {
            _oldSystemModelContentPath = new SystemModelContentPath(escapedSystemModelPath);

            if (parser.ParseReason.HasFlag(ParseReason.IdentifierRemapping))
            {
                foreach (var id in _oldSystemModelContentPath.SourceIdChain)
                {
                    if (id != ":")
                    {
                        var idContainer = new IdContainer(ContentId.Parse(id));
                        _idContainers.Add(idContainer);
                        parser.RegisterIdentifierFixup(idContainer);
                    }
                    else
                    {
                        if (_hasRoot)
                        {
                            // A chain may hold at most one root marker; a second one fails the
                            // parse.
                            throw new ModelParserException();
                        }
                        _hasRoot = true;
                    }
                }
            }
        }

        public SystemModelContentPath Resolve()
        {
            var newIdChain = new List<string>();

            // Build the new path from the reconciled list of resolvers.
            if (_hasRoot)
            {
                // Add Root Symbol Back
                newIdChain.Add(":");
            }

            if (_idContainers.Count > 0)
            {
                newIdChain.AddRange(_idContainers.Select(x => x.Identifier.IdToString()));
            }

            // Without remapping nothing is collected, so the original path is returned unchanged.
            return newIdChain.Any()
                ? new SystemModelContentPath(newIdChain, _oldSystemModelContentPath.EscapedPathFromCatalogRoot)
                : _oldSystemModelContentPath;
        }
    }
}
