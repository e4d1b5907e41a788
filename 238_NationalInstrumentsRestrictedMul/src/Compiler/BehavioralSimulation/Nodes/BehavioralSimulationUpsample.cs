using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using _ReplaceArraySubsetNode = NationalInstruments.Dfir.ReplaceArraySubsetNode;
using _ForLoop = NationalInstruments.Dfir.ForLoop;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Converts all upsample nodes to initialize-array and replace-array-subset DFIR nodes.
    /// </summary>
    public static class BehavioralSimulationUpsample
    {
        /// <summary>
        /// Converts all upsample nodes to initialize-array and replace-array-subset DFIR nodes.
        /// </summary>
        /// <param name="dfirRoot">The diagram to transform.</param>
        /// <param name="allNodes">List of all nodes in the diagram.</param>
        public static void TransformUpsampleNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var upsampleNode in allNodes.OfType<UpsampleNode>())
            {
                TransformUpsampleNode(upsampleNode);
            }
        }

        private static void TransformUpsampleNode(UpsampleNode upsampleNode)
        {
            var diagram = upsampleNode.ParentDiagram;
            var inTerm = upsampleNode.InTerm;
            var outTerm = upsampleNode.OutTerm;
            // Multi-element tokens arrive as arrays, so the element type is taken. It is used for
            // the default fill value and for the shift register's array type.
            ValriTor inTermDataType = PFTypes.GetElementTypeIfArrayUsingEphemeral(inTerm.DataType);
            var inTermElementsPerToken = inTerm.GetElementsPerToken();
            Terminal initLengthTerm;

            // Determine out term token size
            if (upsampleNode.SamplingFactorParameterTerminal.IsConnected)
            {
                // Create a multiply node
                var paramTerminalElement = upsampleNode.SamplingFactorParameterTerminal.GetInputTerminalElement();
                // The output length in elements is the wired factor times the input elements per
                // token. For example, factor 4 with 2 elements per token gives 8.
                var multiply = MultiplyPrimitive.Create(diagram);
                paramTerminalElement.ConnectTerminals(multiply.XTerminal);
                var elementPerInTerm = Constant.Create(diagram, inTermElementsPerToken, PFTypes.UInt32);
                elementPerInTerm.OutputTerminal.ConnectTerminals(multiply.YTerminal);
                initLengthTerm = multiply.XTimesYTerminal;

                // Hardcode the terminal attributes on the output signal
                var outTermAttrs = upsampleNode.OutTerm.GetTerminalAttributes();
                // With a parameterized token count, the output's count is taken from the factor's
                // source at run time.
                if (outTermAttrs.TokenCount.IsParameterized)
                {
                    outTermAttrs.TokenCountTerminal = paramTerminalElement;
                }
            }
            else
            {
                // Create a constant node
                var elemCount = upsampleNode.Factor * inTermElementsPerToken;
                initLengthTerm = Constant.Create(diagram, elemCount, PFTypes.UInt32).OutputTerminal;
            }

            // Every branch except factor 1 writes the input into this default-valued array of the
            // full output length.
            var initArray = InitializeArrayNode.Create(diagram, 1);
            initLengthTerm.ConnectTerminals(initArray.GetDimensionSizeTerminal(0));
            diagram.CreateAndConnectConstant(inTermDataType.CreateDefaultValue(), inTermDataType, initArray.ValueInTerminal);

            // Upsample(x,1) refers to x, and will result in outputting the input sample.
            // Removing the upsample node will allow a direct connection from the original input term to the original output term
            if (outTerm.GetTerminalAttributes().TokenCount.MaximumValue == 1)
            {
                // The input's source is wired directly to the output's destinations, so the
                // upsampled array is not used for this output.
                outTerm.ReplaceOutputTerminal(inTerm.GetImmediateSourceTerminal());
            }
            // UseZeroValue places the input sample at the start of the default-valued array.
            else if (upsampleNode.UseZeroValue)
            {
                // The index terminal is left unwired, so the element goes to the start of the
                // array.
                var replaceArraySubset = _ReplaceArraySubsetNode.Create(diagram, 1, 1);
                initArray.ArrayOutTerminal.ConnectTerminals(replaceArraySubset.ArrayInTerminal);
                // Connect input term to element term
                inTerm.ReplaceInputTerminal(replaceArraySubset.GetElementInTerminal(0));

                outTerm.ReplaceOutputTerminal(replaceArraySubset.ArrayOutTerminal);
            }
            // Index initArray[index%(factor)] = inputsample where index is the state tunnel
            else
            {
                // Create a for loop
                var forLoop = diagram.CreateNode<_ForLoop>(upsampleNode, null, _ForLoop.Create);
                var forDiagram = forLoop.Diagram;
                initLengthTerm.ConnectTerminals(forLoop.LoopMax.Terminals[0]);

                // Replace InTerm with the element terminal of ReplaceArraySubset
                var replaceArraySubset = _ReplaceArraySubsetNode.Create(forDiagram, 1, 1);
                inTerm.ReplaceInputTerminal(replaceArraySubset.GetElementInTerminal(0));

                var forLoopIndexTerm = forLoop.LoopIndex.Terminals[0];
                // Check forLoopIndex term
                if (inTermElementsPerToken > 1)
                {
                    // The loop index is converted to an element offset. For example, iteration 2
                    // with 3 elements per token writes at element 6.
                    var forLoopMulByInputTokenSize = MultiplyPrimitive.Create(forDiagram);
                    forLoopIndexTerm.ConnectTerminals(forLoopMulByInputTokenSize.XTerminal);
                    forDiagram.CreateAndConnectConstant((int)inTermElementsPerToken, PFTypes.Int32, forLoopMulByInputTokenSize.YTerminal);
                    forLoopIndexTerm = forLoopMulByInputTokenSize.XTimesYTerminal;
                }
                // Inner term to ReplaceArraySubset's index
                forLoopIndexTerm.ConnectTerminals(replaceArraySubset.GetIndexTerminal(0, 0));

                // Replace array subset to LSR
                var lsr = forLoop.CreateShiftRegister(inTermDataType.MakeArray(), 1);
                var rsr = lsr.AssociatedRightShiftRegister;
                initArray.ArrayOutTerminal.ConnectTerminals(lsr.GetOuterTerminal(0));
                lsr.GetInnerTerminal(0, 0).ConnectTerminals(replaceArraySubset.ArrayInTerminal);
                replaceArraySubset.ArrayOutTerminal.ConnectTerminals(rsr.GetInnerTerminal(0, 0));
                outTerm.ReplaceOutputTerminal(rsr.GetOuterTerminal(0));
            }

            // The node is removed only after its input and output wires have been moved onto the
            // new nodes.
            upsampleNode.RemoveFromGraphWithUnwire();
        }
    }
}
