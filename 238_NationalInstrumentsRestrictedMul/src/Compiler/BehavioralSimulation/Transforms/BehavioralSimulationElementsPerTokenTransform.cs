using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Transforms
{
    /// <summary>
    /// Sets the elements per token of every terminal: a node that knows its own (<see cref="IElementsPerTokenNode"/>)
    /// gives each of its terminals theirs, and each wired input takes the count of the terminal that feeds it, so a
    /// token made of several elements keeps its width downstream. Runs until nothing changes, as feedback wires
    /// bring counts back upstream.
    /// </summary>
    public class BehavioralSimulationElementsPerTokenTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var nodes = dfirRoot.BlockDiagram.GetAllNodes().Where(node => !(node is Wire)).ToList();
            bool changed = true;
            for (int pass = 0; changed && pass <= nodes.Count; pass++)
            {
                changed = false;
                foreach (var node in nodes)
                {
                    var elementsPerTokenNode = node as IElementsPerTokenNode;
                    foreach (var terminal in node.Terminals)
                    {
                        var attributes = dfirRoot.GetTerminalAttributes(terminal);
                        if (attributes == null)
                        {
                            continue;
                        }

                        uint? count = null;
                        if (elementsPerTokenNode != null)
                        {
                            count = elementsPerTokenNode.GetElementsPerTokenForTerminal(terminal);
                        }
                        else if (terminal.IsInput && terminal.IsConnected)
                        {
                            var source = terminal.GetImmediateSourceTerminal();
                            var sourceAttributes = source == null ? null : dfirRoot.GetTerminalAttributes(source);
                            count = sourceAttributes?.ElementsPerToken;
                        }

                        if (count.HasValue && count.Value != attributes.ElementsPerToken)
                        {
                            attributes.ElementsPerToken = count.Value;
                            changed = true;
                        }
                    }
                }
            }
        }
    }
}
