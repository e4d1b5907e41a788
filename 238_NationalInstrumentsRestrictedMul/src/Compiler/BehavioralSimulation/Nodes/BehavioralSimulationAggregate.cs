using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Lowers AggregateNode into plain dataflow primitives for behavioral simulation. Every path
    /// rewires the node's consumers first and only then removes the node.
    /// </summary>
    public static class BehavioralSimulationAggregate
    {
        public static void TransformAggregateNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (AggregateNode aggregateNode in allNodes.OfType<AggregateNode>())
            {
                TransformAggregateNode(aggregateNode);
            }
        }

        /// <summary>
        /// Three lowerings. A fixed-size Boolean array input only needs its bits placed. A single
        /// non-parameterized token is converted directly. Anything else is concatenated bit by bit
        /// in a loop and converted once at the end.
        /// </summary>
        private static void TransformAggregateNode(AggregateNode aggregateNode)
        {
            Diagram diagram = aggregateNode.ParentDiagram;
            Terminal inTerm = aggregateNode.InTerm;
            Terminal outTerm = aggregateNode.OutTerm;
            ValriTor inType = inTerm.DataType;
            ValriTor outType = outTerm.DataType;

            // The parameterized flag decides whether the chunk count comes from the input-chunks
            // parameter at run time or is fixed by the port rates.
            bool isParameterized = DspDiagramDfirUtilities.GetActorAttributes(aggregateNode).IsParameterized;

            // Aggregate a bool array into a numeric.
            if (inType.IsOneDimFixedSizeArray() && inType.GetElementType().IsBoolean())
            {
                if (isParameterized == true)
                {
                    HandleAggregateParameterizedBoolArray(diagram, aggregateNode, inTerm, outTerm);
                }
                else
                {
                    HandleAggregateDisaggregateStaticBoolArray(diagram, inTerm, outTerm);
                }

                // Removal comes after the replacement wiring, so the consumers are already fed
                // from the new source.
                aggregateNode.RemoveFromGraphWithUnwire();
                return;
            }

            // Don't build a loop and shift registers.
            if (!isParameterized && DspDiagramDfirUtilities.GetTerminalAttributes(inTerm).TokenCount.MaximumValue == 1)
            {
                // A single Boolean becomes 0 or 1 first. Any other single token is reinterpreted
                // bit for bit into the output type.
                if (inType != PFTypes.Boolean)
                {
                    HandleNumericAggregateDisaggregateByOne(diagram, inTerm, outTerm);
                }
                else
                {
                    HandleAggregateByOneBoolean(diagram, inTerm, outTerm);
                }

                aggregateNode.RemoveFromGraphWithUnwire();
                return;
            }

            // Replace the Aggregate node with a BooleanArrayToNumber primitive
            BooleanArrayToNumberPrimitive arrayToNumberNode =
                BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(diagram, aggregateNode, null, BooleanArrayToNumberPrimitive.Create);
            // Forcing the output type makes the conversion produce the aggregate's declared width,
            // not a width inferred from the array length.
            arrayToNumberNode.NumberTerminal.OverrideUnsafe(outType);

            // A Boolean input needs no per-chunk disaggregation, so no loop is built and the input
            // wire drives the bit array directly.
            if (inType.IsBoolean())
            {
                // Aggregate Bool => Numeric
                // connect input to boolean array terminal of the conversion
                BehavioralSimulationUtilities.ReplaceInputTerminal(inTerm, arrayToNumberNode.BooleanArrayTerminal);
            }
            else
            {
                // Create initial value for the shift registers, start at array length 0
                Constant initialZeroRegister = BehavioralSimulationUtilities.CreateArrayConstant(diagram, aggregateNode, PFTypes.Boolean,0);

                // Create a loop that executes the aggregate total number of times
                ForLoop aggregateLoop = BehavioralSimulationUtilities.CreateNode<ForLoop>(diagram, aggregateNode, null, ForLoop.Create);
                Diagram loopDiagram = aggregateLoop.Diagram;

                // Connect the input chunks parameter (or the tokens per firing) to the iteration count of the loop.
                if (aggregateNode.InputChunksParameterTerm.IsConnected)
                {
                    // Always a static input
                    Terminal inputChunkConstant = BehavioralSimulationUtilities.GetInputTerminalElement(aggregateNode.InputChunksParameterTerm);
                    // The parameter value becomes the iteration count, so the loop runs once per
                    // chunk.
                    BehavioralSimulationUtilities.ConnectTerminals(inputChunkConstant, aggregateLoop.LoopMax.Terminals[0]);
                }
                else
                {
                    uint tokensPerFiring = BehavioralSimulationUtilities.GetTokensPerFiring(inTerm);
                    // Without the parameter, the loop runs once per input token. For example, 4
                    // tokens per firing gives 4 iterations.
                    BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, tokensPerFiring, PFTypes.UInt32, aggregateLoop.LoopMax.Terminals[0]);
                }

                // The shift register accumulates the boolean chunks of every iteration.
                // The accumulated array is connected to the conversion node, which turns the whole array into a numeric.
                LeftShiftRegister lsr = BehavioralSimulationUtilities.CreateShiftRegister(aggregateLoop, 1, initialZeroRegister.OutputTerminal, initialZeroRegister.DataType);
                // The right register carries each iteration's result to the next, and its outer
                // terminal yields the final accumulated array.
                RightShiftRegister rsr = lsr.AssociatedRightShiftRegister;

                // Connect shift register to the conversion node
                BehavioralSimulationUtilities.ConnectTerminals(rsr.GetOuterTerminal(0), arrayToNumberNode.BooleanArrayTerminal);

                // Connect input to tunnel through loop
                Tunnel inTunnel = aggregateLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, inType.MakeArray(), inType);
                // The aggregate's input wire is moved onto the tunnel, which leaves the
                // aggregate's own input terminal unconnected.
                BehavioralSimulationUtilities.ReplaceInputTerminal(inTerm, inTunnel.GetOuterTerminal(0));

                // For each iteration in the loop
                // Disaggregates the elements in X from one numeric into an array of one dimension representing the element(s) in an array
                NumberToBooleanArrayPrimitive disaggregateNode =
                    BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(loopDiagram, aggregateNode, null, NumberToBooleanArrayPrimitive.Create);
                BehavioralSimulationUtilities.ConnectTerminals(inTunnel.GetInnerTerminal(0), disaggregateNode.NumberTerminal);

                // Connect the disaggregate chunks with the previous chunking
                BuildArrayNode concatenateBooleanArraysNode = BuildArrayNode.Create(loopDiagram, 2, true);
                // The accumulated array comes first and the new chunk second, so earlier tokens
                // occupy the lower indices. For example, [a0,a1] then [b0,b1] gives [a0,a1,b0,b1].
                // Because the register starts empty, the first iteration yields just the first
                // chunk.
                BehavioralSimulationUtilities.ConnectTerminals(lsr.GetInnerTerminal(0, 0), concatenateBooleanArraysNode.GetElementInTerminal(0));
                BehavioralSimulationUtilities.ConnectTerminals(disaggregateNode.BooleanArrayTerminal, concatenateBooleanArraysNode.GetElementInTerminal(1));
                BehavioralSimulationUtilities.ConnectTerminals(concatenateBooleanArraysNode.ArrayOutTerminal, rsr.GetInnerTerminal(0, 0));
            }

            // Connect number to output of AggregateNode
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outTerm, arrayToNumberNode.NumberTerminal);

            // Then remove the Aggregate.
            aggregateNode.RemoveFromGraphWithUnwire();
        }

        // Bool is 1 bit, so it is converted from logic to 0 or 1 and then to the numeric output type.
        private static void HandleAggregateByOneBoolean(Diagram diagram, Terminal inputTerminal, Terminal outputTerminal)
        {
            BooleanTo0Or1Primitive booleanToIntegerPrimitive = BooleanTo0Or1Primitive.Create(diagram);
            ToFixedPointPrimitive toInteger = ToFixedPointPrimitive.Create(diagram);
            ValriTor outputType = outputTerminal.DataType;
            // The fixed-point output takes the aggregate's output type so the 0 or 1 lands in the
            // declared numeric width.
            toInteger.ValueOutTerminal.OverrideUnsafe(outputType);

            BehavioralSimulationUtilities.ConnectTerminals(BehavioralSimulationUtilities.GetInputTerminalElement(inputTerminal), booleanToIntegerPrimitive.BooleanTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(booleanToIntegerPrimitive.ZeroOrOneTerminal, toInteger.ValueInTerminal);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, toInteger.ValueOutTerminal);
        }

        /// <summary>
        /// The bits are already in output form, so no node is created. The input's source is wired
        /// straight to the output's consumers.
        /// </summary>
        internal static void HandleAggregateDisaggregateStaticBoolArray(Diagram diagram, Terminal inputTerminal,
            Terminal outputTerminal)
        {
            // Hook up input to output.
            Terminal immediateInputTerminal = inputTerminal.GetImmediateSourceTerminal();
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, immediateInputTerminal);
        }

        /// <summary>
        /// Takes chunks times the input array size bits from index 0 and writes them at index 0
        /// into an all-default array of the output size. For example, 3 chunks of 8 bits copy 24
        /// elements, and any remaining output elements keep the default false.
        /// </summary>
        private static void HandleAggregateParameterizedBoolArray(Diagram diagram, AggregateNode aggregateNode, Terminal inputTerminal,
            Terminal outputTerminal)
        {
            ValriTor inType = inputTerminal.DataType;
            ValriTor outType = outputTerminal.DataType;

            // Multiply(size, chunks) => numElem. Slice off that many values.
            // We build back the original size with an initialized array.
            // Total produced = chunks * size
            inputTerminal = inputTerminal.GetImmediateSourceTerminal();

            // The chunk count from the parameter terminal is one factor of the element count.
            Terminal inputChunkTerminal = BehavioralSimulationUtilities.GetInputTerminalElement(aggregateNode.InputChunksParameterTerm);
            MultiplyPrimitive fixedPointNumElemNode = BehavioralSimulationUtilities.CreateNode<MultiplyPrimitive>(diagram, aggregateNode, null, MultiplyPrimitive.Create);
            BehavioralSimulationUtilities.ConnectTerminals(inputChunkTerminal, fixedPointNumElemNode.XTerminal);
            // The fixed input array size is the other factor.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, (int)inType.GetOneDimFixedSize(), PFTypes.Int32, fixedPointNumElemNode.YTerminal);

            // numElem = x*y

            // ArraySubset ( multiplyNode.Result)
            ArraySubsetNode subsetNode = BehavioralSimulationUtilities.CreateNode<ArraySubsetNode>(diagram, aggregateNode, null, (diag) => ArraySubsetNode.Create(diag, 1));
            BehavioralSimulationUtilities.ConnectTerminals(inputTerminal, subsetNode.ArrayInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(fixedPointNumElemNode.XTimesYTerminal, subsetNode.GetLengthTerminal(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 0, PFTypes.Int32, subsetNode.GetIndexTerminal(0));

            // ReplaceArraySubset(initial [outputSize] bool, 0, element)
            inputTerminal = subsetNode.ArrayOutTerminal;

            // out= []Bool, need to add necessary 0 padding.
            ReplaceArraySubsetNode replaceSubsetNode = BehavioralSimulationUtilities.CreateNode<ReplaceArraySubsetNode>(diagram, aggregateNode, null, (diag) => ReplaceArraySubsetNode.Create(diag, 1,1));
            // The default-valued Boolean array of the output size supplies the zero padding.
            BehavioralSimulationUtilities.ConnectTerminals(Constant.CreateConstantWithDefaultValue(diagram, PFTypes.Boolean.MakeFixedSizeArray(new long[] {outType.GetOneDimFixedSize()})).OutputTerminal, replaceSubsetNode.ArrayInTerminal);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, 0, PFTypes.Int32, replaceSubsetNode.GetIndexTerminal(0, 0));
            BehavioralSimulationUtilities.ConnectTerminals(inputTerminal, replaceSubsetNode.GetElementInTerminal(0));

            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, replaceSubsetNode.ArrayOutTerminal);
        }

        internal static void HandleNumericAggregateDisaggregateByOne(Diagram diagram, Terminal inputTerminal, 
            Terminal outputTerminal)
        {
            // inType = outType
            ReinterpretNumber reinterpretNumberNode = ReinterpretNumber.Create(diagram);
            // Reinterpretation keeps the bits unchanged; only the declared type becomes the
            // output's type.
            reinterpretNumberNode.ValueOutTerminal.OverrideUnsafe(outputTerminal.DataType);
            BehavioralSimulationUtilities.ConnectTerminals(BehavioralSimulationUtilities.GetInputTerminalElement(inputTerminal), reinterpretNumberNode.ValueInTerminal);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, reinterpretNumberNode.ValueOutTerminal);
        }
    }
}
