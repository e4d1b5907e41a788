/*
 * Adds an extension method that fetches the shared NodeOverloadsCache export from a composition
 * host, so callers need not request it directly.
 */
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Compiler
{
    internal static class NodeOverloadsCacheExtensions
    {
        internal static NodeOverloadsCache GetNodeOverloadsCache(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<NodeOverloadsCache>();
        }
    }
}
