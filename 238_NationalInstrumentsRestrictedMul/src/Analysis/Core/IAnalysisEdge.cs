/*
 * Describes what the analysis needs from each channel: integer token, buffer-depth and delay
 * counts it can overwrite, and production and consumption phase counts and access patterns, each
 * asked for one configuration index.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using QuikGraph;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A channel of the analysis graph between two actors' terminals (AnalysisEdge, BackEdge).
    /// </summary>
    public interface IAnalysisEdge : ITermEdge<IAnalysisVertex>
    {
        ValriTor DataType { get; }

        int InitialTokenCount { get; set; }

        /// <summary>
        /// MinimumBufferSizing starts each depth at InitialTokenCount and writes the final size
        /// back here.
        /// </summary>
        int ChannelBufferDepth { get; set; }

        int Delay { get; set; }

        int[] ProductionPhaseCount(int configurationIndex);

        int[] ConsumptionPhaseCount(int configurationIndex);

        AccessPattern ProductionAccessPattern(int configurationIndex);

        AccessPattern ConsumptionAccessPattern(int configurationIndex);
    }
}
