using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Reporting;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// <see cref="IBasicObjectConversionTransformer"/> that transforms SwapBytes and SwapWords primitives.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SwapBytesSwapWordsTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Both primitives share this transformer; primitiveName below picks the name used in
            // logged messages.
            return obj.PrimitiveId == PrimitiveId.SwapBytes ||
                   obj.PrimitiveId == PrimitiveId.SwapWords;
        }

        /// <summary>
        /// Converts a SwapBytes or SwapWords primitive, inserting waveform property nodes for integer analog waveforms
        /// and a pass-through node when the wired type contains no integers.
        /// </summary>
        /// <param name="obj">Gets the 'obj' parameter for each overload.</param>
        /// <param name="context">Gets the 'context' parameter for each overload.</param>
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The primitive is expected to have at least one input and one output; First throws if
            // either is missing.
            var inputTerminal = obj.InputTerminals.First();
            var outputTerminal = obj.OutputTerminals.First();
            var primitiveName = obj.PrimitiveId == PrimitiveId.SwapBytes ? ClassicNodeResources.SwapBytes : ClassicNodeResources.SwapWords;

            //Check if the wired input type contains integers or is an integer analog waveform

            NationalInstruments.SourceModel.Node ngNode;

            // If the input is unwired or its type fails to convert, all checks are skipped and a
            // plain swap node is added at the end.
            if (inputTerminal.OwnerSignal != null)
            {
                //Convert Datatype to ValriTor
                TypeConversionResult conversionResult = context.TryConvertType(inputTerminal.Controller.Type);
                if (conversionResult.Success)
                {
                    // The integer search descends into arrays, clusters, typedefs and analog
                    // waveforms, so an integer nested inside any of them counts.
                    Predicate<ValriTor> waveformOrContainoerSearch = t => IsOrContainsTypeWalker.SearchArraysClustersTypedefs(t) || t.IsAnalogWaveform();

                    //Check if there are any integers found in the type
                    if (!IsOrContainsTypeWalker.IsOrContains(conversionResult.ConvertedType, t => t.IsInteger(), waveformOrContainoerSearch))
                    {
                        //if no integer types are found we won't add a swap node.
                        //instead we will add a passthrough node and warn about the functional difference in behavior

                        //Add temporary pass through node
                        var temporaryNode = new TemporaryConversionNode(new SMPoint(obj.Bounds.X, (float)obj.Bounds.Y));

                        // With no integers there is nothing to swap, so a pass-through keeps the
                        // wires connected. It is recorded in TemporaryConversionNodes so it can be
                        // removed later.
                        context.VirtualInstrument.CurrentDiagram.AddNode(temporaryNode);

                        //Add Node to list so it can be removed later
                        context.TemporaryConversionNodes.Add(temporaryNode);

                        //Create Mapping
                        context.TerminalMapping.CreateTerminalMapping(inputTerminal, temporaryNode.InputTerminal);
                        context.TerminalMapping.CreateTerminalMapping(outputTerminal, temporaryNode.OutputTerminal);

                        //Log Warning
                        context.ErrorLog.LogMessage(ConversionMessageFactory.SwapBytesSwapWordsRemoved(primitiveName));
                        // Returning here means no swap node is also added at the end.
                        return AsyncHelpers.CompletedTask;
                    }

                    //Check if input type is an Int/UInt Analog Waveform
                    if (conversionResult.ConvertedType.IsIntAnalogWaveform() || conversionResult.ConvertedType.IsUIntAnalogWaveform())
                    {
                        //Add Waveform Property Nodes for wire input and outputs
                        var InWaveformPropertyNode = ClassicConversionHelpers.CreatePropertyNode(context, conversionResult.ConvertedType);
                        // Two property nodes are needed: the first reads the waveform's Y, and the
                        // second writes the swapped Y back into the waveform passed through it.
                        var OutWaveformPropertyNode = ClassicConversionHelpers.CreatePropertyNode(context, conversionResult.ConvertedType);

                        //Configure input and output waveform property nodes

                        //Configure In node to grab signal of the waveform
                        var inWaveformPropertyItemTerminal = InWaveformPropertyNode.PropertyItemTerminalsInSemanticOrder.ElementAt(0);
                        inWaveformPropertyItemTerminal.Property = new PropertyItem("Y");

                        //Configure out node to write to signal of the waveform
                        var outWaveformPropertyItemTerminal = OutWaveformPropertyNode.PropertyItemTerminalsInSemanticOrder.ElementAt(0);
                        outWaveformPropertyItemTerminal.Property = new PropertyItem("Y");
                        // Without Write, the output node would read Y instead of replacing it with
                        // the swapped data.
                        outWaveformPropertyItemTerminal.Action = NIFieldAccessPolicies.Write;

                        //Create SwapBytes/SwapWords node
                        var swapNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

                        //Add the nodes from NG conversion mapping to the diagram
                        context.VirtualInstrument.CurrentDiagram.AddNode(InWaveformPropertyNode);
                        context.VirtualInstrument.CurrentDiagram.AddNode(OutWaveformPropertyNode);
                        context.VirtualInstrument.CurrentDiagram.AddNode(swapNode);

                        //Create Mapping between existing terminal to corresponding waveform terminal
                        context.TerminalMapping.CreateTerminalMapping(inputTerminal, InWaveformPropertyNode.InstanceInTerminal);
                        // The old input maps to the reader's instance input and the old output to
                        // the writer's instance output. The waveform then flows reader to writer,
                        // and only Y goes through the swap.
                        context.TerminalMapping.CreateTerminalMapping(outputTerminal, OutWaveformPropertyNode.InstanceOutTerminal);

                        //Wire the new nodes together
                        context.VirtualInstrument.CurrentDiagram.WireWithin(InWaveformPropertyNode.InstanceOutTerminal, OutWaveformPropertyNode.InstanceInTerminal);
                        context.VirtualInstrument.CurrentDiagram.WireWithin(inWaveformPropertyItemTerminal, swapNode.InputTerminals.First());
                        context.VirtualInstrument.CurrentDiagram.WireWithin(swapNode.OutputTerminals.First(), outWaveformPropertyItemTerminal);

                        //Log the insertion of waveform property nodes
                        context.ErrorLog.LogMessage(ConversionMessageFactory.NodesInsertedToSupportWaveformOverload(primitiveName));
                        // Returning here keeps the end of the method from adding a second swap
                        // node.
                        return AsyncHelpers.CompletedTask;
                    }

                    //Check if input type contains types other than integers, arrays, clusters or modifiers
                    if (conversionResult.ConvertedType.IsOrContains(t => !t.IsInteger() && !t.IsArray() && !t.IsCluster() && !t.IsModifier()))
                    {
                        //Log a warning for the unsupported type
                        context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(conversionResult.ConvertedType.GetName(), primitiveName));
                    }
                }
            }

            //If no waveform is found we will just insert a SwapBytes/SwapWords node
            ngNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            // This is reached for unwired inputs, failed type conversions and integer types that
            // are not integer analog waveforms. Unsupported element types only log a warning above
            // and still get this swap node.
            context.AddNode(obj, ngNode);
            return AsyncHelpers.CompletedTask;
        }
    }
}
