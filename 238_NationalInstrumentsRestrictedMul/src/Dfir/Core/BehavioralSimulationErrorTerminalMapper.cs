/*
 * Merges every collected error source into one error value and wires it to every sink, building
 * the nodes in the epilog diagram of the first sink's DfirRoot. For each source, it also tests
 * whether the error code is below zero and adds that boolean as a source of the loop-termination
 * mapper. ResolveTerminalMappings therefore calls this before
 * LoopTerminationTerminalMapper.Connect; in the other order, those booleans would never be wired.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    public class BehavioralSimulationErrorTerminalMapper : BehavioralSimulationTerminalMapper
    {
        public override void Connect()
        {
            // With no sinks nothing is built, so SinkTerminals[0] below is always valid.
            if (SinkTerminals.IsEmpty())
            {
                return;
            }

            Terminal resultTerminal;

            var bseAttributes = SinkTerminals[0].ParentNode.DfirRoot.GetBehavioralSimulationAttributes();
            var bseDiagram = bseAttributes.EpilogDiagram;
            int sourceCount = SourceTerminals.Count;

            // With no sources, a no-error constant still feeds every sink.
            if (sourceCount == 0)
            {
                resultTerminal = BehavioralSimulationUtilities.CreateNoErrorConstant(bseDiagram).OutputTerminal;
            }
            else
            {
                var inputIndex = 0;
                var mergeNode = MergeErrorsNode.Create(bseDiagram, sourceCount);
                foreach (var sourceTerminal in SourceTerminals)
                {
                    var errorCodeTerminal = BehavioralSimulationUtilities.GetErrorCode(bseDiagram, sourceTerminal);
                    var isLessThanNode = IsLessThan0Primitive.Create(bseDiagram);
                    BehavioralSimulationUtilities.ConnectTerminals(errorCodeTerminal, isLessThanNode.XTerminal);
                    bseAttributes.LoopTerminationTerminalMapper.AddSourceTerminal(isLessThanNode.IsXLessThan0Terminal);
                    // The post-increment wires source i to merge input i, so three sources fill
                    // inputs 0, 1 and 2 of the three-input merge node.
                    BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, mergeNode.ErrorInTerminals.ElementAt(inputIndex++));
                }

                resultTerminal = mergeNode.ErrorOutTerminal;
            }

            BehavioralSimulationUtilities.ConnectTerminals(resultTerminal, SinkTerminals);
        }
    }
}
