/*
 * Gives every data probe, and every output-port data accessor that has accessor attributes, the
 * token count of whatever drives its first terminal as its optimized tokens per firing.
 */
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    public static class BehavioralSimulationOptimizeSinkNodes
    {
        public static void OptimizeSinkNodes(this DfirRoot dfirRoot)
        {
            // Optimize Probes to have the same token rate as what they are connected to
            foreach (var probe in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataProbeNode>())
            {
                probe.OptimizedTokensPerFiring = GetOptimizedTokensPerFiring(probe);
            }

            foreach (var sink in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(BehavioralSimulationUtilities.IsOutputPort))
            {
                var dataAccessorAttributes = dfirRoot.GetDataAccessorAttributes(sink);
                // Accessors without attributes are skipped.
                if (dataAccessorAttributes != null)
                {
                    dataAccessorAttributes.SimulationOptimizedTokensPerFiring = GetOptimizedTokensPerFiring(sink);
                }
            }
        }
        private static ITokenCount GetOptimizedTokensPerFiring(Node sinkNode)
        {
            var terminal = sinkNode.Terminals[0];
            // An unwired sink, with no source terminal found, falls back to the token count of its
            // own first terminal.
            var source = BehavioralSimulationUtilities.GetSourceTerminal(terminal) ?? terminal;
            return DspDiagramDfirUtilities.GetTerminalAttributes(source).TokenCount;
        }
    }
}
