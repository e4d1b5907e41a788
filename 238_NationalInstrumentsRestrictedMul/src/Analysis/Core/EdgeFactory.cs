using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Factory for creating various edges
    /// </summary>
    internal static class EdgeFactory
    {
        /// <summary>
        /// Creates an empty edge from the given source to target
        /// </summary>
        /// <param name="source">Source vertex</param>
        /// <param name="target">Target vertex</param>
        /// <returns>Edge from source to target</returns>
        internal static IAnalysisEdge BlankEdge(IAnalysisVertex source, IAnalysisVertex target)
        {
            // Edges built without a data type default to Int16.
            return BlankEdge(source, target, PFTypes.Int16);
        }

        /// <summary>
        /// Creates an empty edge from the given source to target
        /// </summary>
        /// <param name="source">Source vertex</param>
        /// <param name="target">Target vertex</param>
        /// <param name="dataType">Data type for the edge</param>
        /// <returns>Edge from source to target</returns>
        internal static IAnalysisEdge BlankEdge(IAnalysisVertex source, IAnalysisVertex target, ValriTor dataType)
        {
            // An empty TokenCount has no configurations, so the write-once setters on AnalysisEdge
            // can still assign counts later. Until then, the phase-count lookups have no
            // configuration to return. Terminals are 0, there are no access patterns and no
            // initial tokens, depth is -1 (don't care) and delay is 0.
            return new AnalysisEdge(source, target, 0, 0, new TokenCount(), new TokenCount(), null, null, dataType, 0, -1, 0);
        }

        /// <summary>
        /// Makes an SDF (or CSDF) edge from a source to a target edge with specified production and
        /// consumption counts, initial tokens, buffer depth, and delay
        /// </summary>
        /// <param name="source">The edge's analysis vertex source</param>
        /// <param name="target">The edge's analysis vertex target</param>
        /// <param name="productionCount">The production counts</param>
        /// <param name="consumptionCount">The consumption counts</param>
        /// <param name="initialTokens">Gives the initial tokens currently on the channel.  Default is 0.</param>
        /// <param name="bufferDepth">Gives the buffer depth of the channel.  Default is -1.</param>
        /// <param name="delay">Gives the delay of the channel.  Default is 0.</param>
        /// <returns>Returns an SDF edge.</returns>
        internal static IAnalysisEdge SDFEdge(IAnalysisVertex source, IAnalysisVertex target, int productionCount, int consumptionCount, int initialTokens = 0, int bufferDepth = -1, int delay = 0)
        {
            // Forwards with Int16 as the data type. Initial tokens, depth and delay pass through
            // unchanged.
            return SDFEdge(source, target, productionCount, consumptionCount, PFTypes.Int16, initialTokens, bufferDepth, delay);
        }

        /// <summary>
        /// Makes an SDF (or CSDF) edge from a source to a target edge with specified production and
        /// consumption counts, data type, initial tokens, buffer depth, and delay
        /// </summary>
        /// <param name="source">The edge's analysis vertex source</param>
        /// <param name="target">The edge's analysis vertex target</param>
        /// <param name="productionCount">The production counts</param>
        /// <param name="consumptionCount">The consumption counts</param>
        /// <param name="dataType">The edge's data type</param>
        /// <param name="initialTokens">Gives the initial tokens currently on the channel.  Default is 0.</param>
        /// <param name="bufferDepth">Gives the buffer depth of the channel.  Default is -1.</param>
        /// <param name="delay">Gives the delay of the channel.  Default is 0.</param>
        /// <returns>Returns an SDF edge.</returns>
        internal static IAnalysisEdge SDFEdge(IAnalysisVertex source, IAnalysisVertex target, int productionCount, int consumptionCount, ValriTor dataType, int initialTokens = 0, int bufferDepth = -1, int delay = 0)
        {
            // A single int becomes one configuration with one phase, e.g. productionCount 3 is
            // stored as [[3]]. Both terminals are 0 and no access patterns are attached.
            return new AnalysisEdge(source, target, 0, 0, new TokenCount(productionCount), new TokenCount(consumptionCount), null, null, dataType, initialTokens, bufferDepth, delay);
        }

        /// <summary>
        /// Makes an SDF (or CSDF) edge from a source to a target edge with specified production and
        /// consumption counts and data type. Also can specify initial tokens, buffer depth, and delay
        /// </summary>
        /// <param name="source">The edge's analysis vertex source</param>
        /// <param name="target">The edge's analysis vertex target</param>
        /// <param name="productionAccessPattern">The production access pattern</param>
        /// <param name="consumptionAccessPattern">The consumption access pattern</param>
        /// <param name="initialTokens">Gives the initial tokens currently on the channel.  Default is 0.</param>
        /// <param name="bufferDepth">Gives the buffer depth of the channel.  Default is -1.</param>
        /// <param name="delay">Gives the delay of the channel.  Default is 0.</param>
        /// <returns>Returns an SDF (or CSDF) edge.</returns>
        internal static IAnalysisEdge AcessPatternSDFEdge(IAnalysisVertex source, IAnalysisVertex target, AccessPattern productionAccessPattern, AccessPattern consumptionAccessPattern, int initialTokens = 0, int bufferDepth = -1, int delay = 0)
        {
            // Rates are read from each pattern's TokenCount so that the counts and the patterns
            // agree. A null pattern throws when TokenCount is read. This overload takes no data
            // type and always uses Int16.
            return new AnalysisEdge(source, target, 0, 0,
                                    new TokenCount(productionAccessPattern.TokenCount), new TokenCount(consumptionAccessPattern.TokenCount),
                                    StaticAccessPatternAttributeValue.Create(productionAccessPattern),
                                    StaticAccessPatternAttributeValue.Create(consumptionAccessPattern),
                                    PFTypes.Int16, initialTokens, bufferDepth, delay);
        }
    }
}
