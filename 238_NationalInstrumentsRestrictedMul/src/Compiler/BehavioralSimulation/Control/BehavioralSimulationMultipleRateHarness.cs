using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    /// <summary>
    /// The multiple rate harness governs the firing of a node within a multiplicity-N iteration.
    /// The harness decides at the top of the structure which inputs to sample and which output terminals
    /// should propagate the most recent data and which should retain their previous outputs.
    /// </summary>
    public class BehavioralSimulationMultipleRateHarness
    {
        /// <summary>
        /// Creates a multiplicity-N behavioral simulation harness.
        /// </summary>
        public static BehavioralSimulationMultipleRateHarness Create(
            DfirRoot dfirRoot,
            Node node
            )
        {
            return new BehavioralSimulationMultipleRateHarness(dfirRoot, node);
        }

        private readonly List<BehavioralSimulationMultipleRateInputBuffer> _multirateInputBuffers;

        /// <summary>
        /// Wraps the node's sandbox in an iteration control harness and buffers each numeric input.
        /// The node and its outputs are gated by a data-valid case structure placed inside the
        /// harness's true case.
        /// </summary>
        private BehavioralSimulationMultipleRateHarness(
            DfirRoot dfirRoot,
            Node node
            )
        {
            _multirateInputBuffers = [];

            var sandbox = node.GetSandbox();

            // Store all the connected DataValue type input terminals for wiring into the input buffers.
            var numericalInputTerminals = sandbox.InputTerminals.Where(
                terminal => terminal.IsConnected && !terminal.IsParameterTerminal()).ToArray();
            // Store all the connected DataValue type output terminals for wiring into output gating structures.
            var outputTerminals = sandbox.OutputTerminals.Where(
                terminal => terminal.IsConnected).ToArray();
            // Store all the connected ParameterValue type input terminals for wiring directly into the multiple rate node.
            var parameterTerminalMap = new List<Tuple<Terminal, Terminal>>();
            // Recorded while the parameters are still wired; they are reconnected only after the
            // sandbox has been moved into the true case.
            sandbox.InputTerminals.Where(
                terminal => terminal.IsConnected && terminal.IsParameterTerminal()).SafeForEach(
                    // Record the source terminal alongside the parameter terminal that we will use later to rewire the parameter values in
                    // without disturbing the source model ids attached to the wire (in particular, we want the ParameterInitValue ids)
                    parameterTerminal => parameterTerminalMap.Add(new Tuple<Terminal, Terminal>(parameterTerminal.GetSourceTerminal(), parameterTerminal)));

            // Create the main iteration control harness
            var iterationControlHarness = BehavioralSimulationIterationControlHarness.Create(
                dfirRoot, sandbox, sandbox.ParentDiagram);

            // Everything below is built in the harness's true case, so it runs only while the node
            // has firings left.
            var diagram = iterationControlHarness.NodeDiagram;

            // Buffers are added in the order of numericalInputTerminals. The index-based wiring of
            // data-valid inputs and inner tunnels below relies on that order.
            foreach (var numericInputTerminal in numericalInputTerminals)
            {
                var inputBuffer = new BehavioralSimulationMultipleRateInputBuffer(
                    diagram, sandbox, numericInputTerminal);
                _multirateInputBuffers.Add(inputBuffer);
            }

            // The main case structure governs the node firing.  Numbers can only propagate from input to output
            // when the output validity case is true.  When the inputs are true, the node is triggered to fire; otherwise,
            // the node will hold its outputs at the previously computed values until the iteration control has been satisfied.
            // This drives two separate case structures, true and false, which each perform different operations on the node
            // outputs and output validities.
            var caseStructure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(diagram, sandbox, "MRH - Node Fire Control",
                out var trueCase, out var falseCase);

            // Each case wires its own selector value to this tunnel, so outside the structure it
            // carries the selector value as a structure output.
            var outputValidTunnel = caseStructure.CreateTunnel(
                Direction.Output, TunnelMode.lvVariantPassOldDataAfterDeinit, PFTypes.Boolean, PFTypes.Boolean);

            BehavioralSimulationUtilities.ConnectTerminals(
                ((BorderNode)caseStructure.Selector).GetInnerTerminal(trueCase.Index, 0),
                outputValidTunnel.GetInnerTerminal(trueCase.Index));
            BehavioralSimulationUtilities.ConnectTerminals(
                ((BorderNode)caseStructure.Selector).GetInnerTerminal(falseCase.Index, 0),
                outputValidTunnel.GetInnerTerminal(falseCase.Index));

            var iterationControlSourceTerminal = outputValidTunnel.GetOuterTerminal();

            Terminal dataValid;
            // With no numeric input, a FeedbackOutputNode takes validity from a delay proxy and
            // any other node is always valid. One input uses its buffer's flag, and several are
            // ANDed together.
            switch (_multirateInputBuffers.Count)
            {
                case 0:
                    var feedbackOutputNode = node as FeedbackOutputNode;
                    dataValid = feedbackOutputNode is not null
                        ? BehavioralSimulationDelayDataValidProxy.Create(
                            diagram, feedbackOutputNode).DataValidTerminal
                        : Constant.Create(diagram, true).OutputTerminal;
                    break;
                case 1:
                    dataValid = _multirateInputBuffers[0].DataValidTerminal;
                    break;
                default:
                    // Sized by numericalInputTerminals.Length, which equals the buffer count, so
                    // every index i has a buffer.
                    var dataValidAndNode = CompoundArithmeticNode.Create(
                        diagram, numericalInputTerminals.Length,
                        CompoundArithmeticNodeMode.And);
                    dataValidAndNode.InputTerminals.ForEach(
                        (terminal, i) => BehavioralSimulationUtilities.ConnectTerminals(
                            _multirateInputBuffers[i].DataValidTerminal, terminal));
                    dataValid = dataValidAndNode.OutputTerminal;
                    break;
            }

            BehavioralSimulationUtilities.ConnectTerminals(dataValid,
                ((BorderNode)caseStructure.Selector).GetOuterTerminal(0));
            // The first Create overload exposes this terminal, so the fired counter advances only
            // on firings with valid data.
            BehavioralSimulationUtilities.ConnectTerminals(dataValid, iterationControlHarness.FiringCountUpdateControlTerminal);

            var innerInputTerminals = new List<Terminal>();
            foreach (var inputBuffer in _multirateInputBuffers)
            {
                var inputNumericTerminal = inputBuffer.DataTerminal;
                var inputNumericTunnel = caseStructure.CreateTunnel(
                    Direction.Input, TunnelMode.lvVariantPassOldDataAfterDeinit,
                    inputNumericTerminal.DataType, inputNumericTerminal.DataType);

                inputNumericTunnel.Annotate(string.Concat(
                    "MRH Input [", inputNumericTerminal.Name, "]"), node);

                innerInputTerminals.Add(
                    ((BorderNode)inputNumericTunnel).GetInnerTerminal(trueCase.Index, 0));

                BehavioralSimulationUtilities.ConnectTerminals(
                    inputNumericTerminal, ((BorderNode)inputNumericTunnel).
                    GetOuterTerminal(0));

                // The ClearData input occurs when the node is fired, LSB is transferred, but
                // the iteration is not complete.  In this case, the node logic checks for this
                // data-not-valid condition and explicitly clears the input buffers.  This controls
                // the buildup of the low significant bits during the sequentially valid fired states
                BehavioralSimulationUtilities.ConnectTerminals(iterationControlSourceTerminal, inputBuffer.ClearDataTerminal);
                // Data moves into the buffer only when dataValid is true, which with several
                // inputs requires every buffer to be valid.
                BehavioralSimulationUtilities.ConnectTerminals(dataValid, inputBuffer.EnableDataTransferTerminal);
            }

            // Create wire ids list
            var outputWireIdArray = outputTerminals.Select(
                terminal => terminal.ConnectedTerminal.ParentNode.SourceModelIds).ToArray();

            // Create the output tunnels and connect to the the node to the "true case" of the outer case structure
            var innerOutputTerminals = new List<Terminal>();
            foreach (var outputTerminal in outputTerminals)
            {
                var outputNumericTunnel = caseStructure.CreateTunnel(
                    Direction.Output, TunnelMode.lvVariantPassOldDataAfterDeinit,
                    outputTerminal.DataType, outputTerminal.DataType);

                // The false case wires nothing to the output tunnels, so their value there comes
                // from this flag.
                outputNumericTunnel.UseDefaultIfUnwired = true;
                outputNumericTunnel.Annotate(string.Concat(
                    "MRH Output [", outputTerminal.Name, "]"), node);

                // Inner terminals are listed in the order of outputTerminals, matching
                // outputWireIdArray by index.
                innerOutputTerminals.Add(((BorderNode)outputNumericTunnel).GetInnerTerminal(trueCase.Index, 0));

                // Source model ids were captured before this replacement and are reapplied when
                // the sandbox output is wired to its inner tunnel.
                BehavioralSimulationUtilities.ReplaceOutputTerminal(
                    outputTerminal, outputNumericTunnel.GetOuterTerminal(),
                    dataValid);
            }

            // Reparent the whole kit and kaboodle into the "true case"
            sandbox.ReparentNodeInto(trueCase);

            // Connect the appropriate terminals across from the inner input tunnels to the appropriate sandbox inputs
            numericalInputTerminals.ForEach((inputTerminal, i) =>
                BehavioralSimulationUtilities.ConnectTerminals(innerInputTerminals[i], inputTerminal));
            // Connect the sandbox outputs to the appropriate inner output tunnels, respecting the source model id list
            outputTerminals.ForEach((outputTerminal, i) =>
                BehavioralSimulationUtilities.ConnectTerminals(
                    outputTerminal, innerOutputTerminals[i], outputWireIdArray[i]));
            // Finally, rewire the parameter value terminals into the node while respecting the source model ids they each attached with
            parameterTerminalMap.ForEach(entry => ReconnectParameterTerminals(entry.Item1, entry.Item2));
        }

        /// <summary>
        /// Reads the source model ids before connecting and sets them again afterwards, so
        /// reconnecting a parameter keeps the ids that were attached to it.
        /// </summary>
        private static void ReconnectParameterTerminals(Terminal sourceTerminal, Terminal sinkTerminal)
        {
            var currentId = sourceTerminal.ConnectedTerminal.ParentNode.SourceModelIds;
            BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, sinkTerminal);
            sourceTerminal.ConnectedTerminal.ParentNode.SetSourceModelIds(currentId);
        }
    }
}
