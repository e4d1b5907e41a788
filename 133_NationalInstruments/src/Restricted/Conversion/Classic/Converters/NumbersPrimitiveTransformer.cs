using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Handles the creation of new gen numeric primitives
    /// </summary>
    /// <remarks>These numeric primitives have input and output terminal mapping done explicitly in this class. Because the creation of new nodes in the target here changes the input/output terminals of the
    /// Node when constructed, we do not use the standard mapping utilities that actual classic.
    /// </remarks>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class NumbersPrimitiveTransformer : SingleTypeConversionTransformer<NationalInstruments.Conversion.Classic.Heap.Primitive>
    {
        /// <inheritdoc/>
        protected override bool ShouldTransformOfT(NationalInstruments.Conversion.Classic.Heap.Primitive obj)
        {
            // Only Split Number with 8-bit integer input and Join Numbers with a 64-bit operand
            // need extra conversion steps; every other primitive is left to other transformers.
            switch (obj.PrimitiveId)
            {
                case PrimitiveId.SplitNumber:
                    // A Split Number with no type on its input is not claimed, so the null check
                    // must stay ahead of ContainsType.
                    var splitNumberType = obj.InputTerminals.First().Controller.Type;
                    return splitNumberType != null && (splitNumberType.ContainsType<UInt8Type>() || splitNumberType.ContainsType<Int8Type>());
                case PrimitiveId.JoinNumbers:
                    // Join Numbers is read as having two inputs, top at index 0 and bottom at
                    // index 1; fewer inputs would throw here.
                    var topOperand = obj.InputTerminals.ElementAt(0).Controller.Type;
                    var bottomOperand = obj.InputTerminals.ElementAt(1).Controller.Type;
                    // Either 64-bit operand alone is enough to claim the node, because each input
                    // is converted on its own.
                    if ((topOperand != null && (topOperand.ContainsType<Int64Type>() || topOperand.ContainsType<UInt64Type>())))
                    {
                        return true;
                    }
                    if ((bottomOperand != null && (bottomOperand.ContainsType<Int64Type>() || bottomOperand.ContainsType<UInt64Type>())))
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <inheritdoc/>
        protected override Task TransformOfTAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj, BasicObjectConversionContext context)
        {
            // The node is created from the same primitive id, so the type check below only fails
            // if that id maps to some other node type.
            Node node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            if (obj.PrimitiveId == PrimitiveId.JoinNumbers)
            {
                if (!(node is JoinNumbers))
                {
                    throw new InvalidOperationException("Mutation for Join Numbers primitive on a non-Join Numbers node");
                }
                var topType = obj.InputTerminals.ElementAt(0).Controller.Type;
                var bottomType = obj.InputTerminals.ElementAt(1).Controller.Type;

                // The node is added before its inputs are handled, because each helper wires into
                // the node's input terminals.
                context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                // Both inputs go through the helper, so a 64-bit operand gets a narrowing step and
                // any other operand is mapped straight through.
                this.HandleJoinNumbersInput(obj, topType, obj.InputTerminals.ElementAt(0), (WireableTerminal)node.InputTerminals.ElementAt(0), context);
                this.HandleJoinNumbersInput(obj, bottomType, obj.InputTerminals.ElementAt(1), (WireableTerminal)node.InputTerminals.ElementAt(1), context);
                // The single output needs no conversion, so it is mapped one to one.
                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0), node.OutputTerminals.ElementAt(0));
            }
            else if (obj.PrimitiveId == PrimitiveId.SplitNumber)
            {
                if (!(node is SplitNumber))
                {
                    throw new InvalidOperationException("Mutation forSplit Number primitive on a non-Split Number node");
                }
                // The same type test decided ShouldTransformOfT, so it is never null here.
                var inputType = obj.InputTerminals.First().Controller.Type;

                context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                this.HandleSplitNumberInput(obj, inputType, obj.InputTerminals.ElementAt(0), (WireableTerminal)node.InputTerminals.ElementAt(0), context);
                // Split Number has two outputs, and both are mapped in their original order.
                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0), node.OutputTerminals.ElementAt(0));
                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(1), node.OutputTerminals.ElementAt(1));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Adds a new node to convert an input to a node that is compatible with Native target
        /// </summary>
        /// <remarks>The expectation is that this will be serialized with a VirtualInstrument and compiled so only apply here the changes that will be understood in the final compile.</remarks>
        /// <param name="primitive">Object being transformed</param>
        /// <param name="inputType">Type of the input.</param>
        /// <param name="classicTerminal">Terminal on the primitive.</param>
        /// <param name="terminal">Target terminal to connect the converted input to.</param>
        /// <param name="context">Transformation context.</param>
        private void HandleJoinNumbersInput(NationalInstruments.Conversion.Classic.Heap.Primitive primitive, BaseType inputType, NationalInstruments.Conversion.Classic.Heap.Terminal classicTerminal, WireableTerminal terminal, BasicObjectConversionContext context)
        {
            // This stays null when no narrowing step is needed, which selects the direct mapping
            // below.
            Node node = null;
            // Clusters are checked first, so a cluster holding 64-bit values is reported as
            // unsupported and mapped directly rather than narrowed.
            if (inputType != null && inputType.ContainsType<ClusterType>())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.I64Cluster, ClassicNodeResources.JoinNumbers));
            }
            else if (inputType != null && inputType.ContainsType<Int64Type>())
            {
                // A signed 64-bit operand is narrowed to signed 32-bit so the Join Numbers node
                // accepts it.
                node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToSigned32BitInteger);
            }
            else if (inputType != null && inputType.ContainsType<UInt64Type>())
            {
                node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToUnsigned32BitInteger);
            }

            if (node != null)
            {
                // The conversion node reuses the primitive's bounds, so it sits on top
                // of the Join Numbers node.
                context.VirtualInstrument.AddNode(node, primitive.Bounds);
                // The original wire lands on the conversion node's input, and its output then
                // feeds the Join Numbers terminal.
                context.TerminalMapping.CreateTerminalMapping(classicTerminal, node.InputTerminals.FirstOrDefault());
                context.VirtualInstrument.WireTerminals(node.OutputTerminals.FirstOrDefault(), new NationalInstruments.SourceModel.Terminal[] { terminal });
            }
            else
            {
                context.TerminalMapping.CreateTerminalMapping(classicTerminal, terminal);
            }
        }

        /// <summary>
        /// Adds a new node to convert an input to a node that is compatible with Native target
        /// </summary>
        /// <remarks>The expectation is that this will be serialized with a VirtualInstrument and compiled so only apply here the changes that will be understood in the final compile.</remarks>
        /// <param name="primitive">Object being transformed</param>
        /// <param name="inputType">Type of the input.</param>
        /// <param name="classicTerminal">Terminal on the primitive.</param>
        /// <param name="terminal">Target terminal to connect the converted input to.</param>
        /// <param name="context">Transformation context.</param>
        private void HandleSplitNumberInput(NationalInstruments.Conversion.Classic.Heap.Primitive primitive, BaseType inputType, NationalInstruments.Conversion.Classic.Heap.Terminal classicTerminal, WireableTerminal terminal, BasicObjectConversionContext context)
        {
            // Cluster input is reported as unsupported and passed through unconverted, so the wire
            // is still kept.
            if (inputType.ContainsType<ClusterType>())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.I8Cluster, ClassicNodeResources.SplitNumbers));
                context.TerminalMapping.CreateTerminalMapping(classicTerminal, terminal);
                return; // not supported
            }
            // An unsigned 8-bit input is widened to unsigned 16-bit before it reaches Split
            // Number.
            if (inputType.ContainsType<UInt8Type>())
            {
                var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToUnsigned16BitInteger);
                context.VirtualInstrument.AddNode(node, primitive.Bounds);

                context.TerminalMapping.CreateTerminalMapping(classicTerminal, node.InputTerminals.FirstOrDefault());
                context.VirtualInstrument.WireTerminals(node.OutputTerminals.FirstOrDefault(), EnumerableHelper.ToEnumerable(terminal));
            }
            else if (inputType.ContainsType<Int8Type>())
            {
                // A signed 8-bit input is first reinterpreted as unsigned 8-bit and then widened
                // to 16-bit, so the upper half comes out zero rather than sign-filled.
                var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToUnsigned8BitInteger);
                var node2 = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ToUnsigned16BitInteger);
                context.VirtualInstrument.AddNode(node, primitive.Bounds);
                context.VirtualInstrument.AddNode(node2, primitive.Bounds);

                context.TerminalMapping.CreateTerminalMapping(classicTerminal, node.InputTerminals.FirstOrDefault());
                // The first conversion feeds the second, and only the second reaches the Split
                // Number input.
                context.VirtualInstrument.WireTerminals(node.OutputTerminals.FirstOrDefault(), EnumerableHelper.ToEnumerable(node2.InputTerminals.FirstOrDefault()));
                context.VirtualInstrument.WireTerminals(node2.OutputTerminals.FirstOrDefault(), EnumerableHelper.ToEnumerable(terminal));
            }
        }
    }
}
