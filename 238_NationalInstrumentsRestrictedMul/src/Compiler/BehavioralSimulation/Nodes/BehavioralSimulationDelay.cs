using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Resolves the data-valid proxies of the delay (feedback) nodes once every other node is transformed: each proxy
    /// learns how many tokens enter the delay per iteration (what the feedback input's source produces) and how many leave
    /// it (what the feedback output produces), as a token-count terminal where the count is parameterized and a constant
    /// otherwise, and is then replaced by its count-keeping logic.
    /// </summary>
    public static class BehavioralSimulationDelay
    {
        public static void TransformDelayNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            var attributes = dfirRoot.GetBehavioralSimulationAttributes();
            // Snapshot, as each proxy removes itself from the graph.
            foreach (var proxy in attributes.ExecutionDiagram.GetAllNodes().OfType<BehavioralSimulationDelayDataValidProxy>().ToArray())
            {
                var writtenTerminal = proxy.FeedbackInputNode.FeedbackTerminal.GetImmediateSourceTerminal() ?? proxy.FeedbackInputNode.FeedbackTerminal;
                proxy.WriteCountSourceTerminal = GetTokenCountSource(attributes.EpilogDiagram, writtenTerminal);
                proxy.ReadCountSourceTerminal = GetTokenCountSource(attributes.EpilogDiagram, proxy.FeedbackOutputNode.OutputTerminal);
                proxy.ResolveAndRemove();
            }
        }

        private static Terminal GetTokenCountSource(Diagram diagram, Terminal terminal)
        {
            return terminal.GetTerminalAttributes()?.TokenCountTerminal
                   ?? Constant.Create(diagram, terminal.GetTokensPerFiring(), PFTypes.UInt32).OutputTerminal;
        }
    }
}
