/*
 * Wires sources to sinks for the shared behavioral simulation values, either passing a single
 * source through or combining several sources with a compound arithmetic node.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    public class BehavioralSimulationGeneralTerminalMapper : BehavioralSimulationTerminalMapper
    {
        public override void Connect()
        {
            // Only the first source is used and any extra sources are ignored; with no source, the
            // sinks stay unconnected.
            var sourceTerminal = SourceTerminals.FirstOrDefault();
            if (sourceTerminal != null)
            {
                BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, SinkTerminals);
            }
        }

        public override void Connect(Diagram diagram, CompoundArithmeticNodeMode compoundMode)
        {
            if (SinkTerminals.IsEmpty())
            {
                return;
            }

            Terminal resultTerminal;
            // With no sources, nothing is wired, as with no sinks.
            switch (SourceTerminals.Count)
            {
                case 0:
                    return;
                case 1:
                    resultTerminal = SourceTerminals[0];
                    break;
                default:
                    // For several sources, the mode decides how they combine: And for iteration
                    // reset and Or for loop termination, as called from ResolveTerminalMappings.
                    // Three sources give a three-input node whose input i takes source i.
                    var compoundArithmeticNode = CompoundArithmeticNode.Create(diagram, SourceTerminals.Count, compoundMode);
                    compoundArithmeticNode.InputTerminals.ForEach((terminal,i) => BehavioralSimulationUtilities.ConnectTerminals(SourceTerminals[i], terminal));
                    resultTerminal = compoundArithmeticNode.OutputTerminal;
                    break;
            }

            // Connect the result to the sink terminals.
            BehavioralSimulationUtilities.ConnectTerminals(resultTerminal, SinkTerminals);
        }
    }
}
