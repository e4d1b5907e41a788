/*
 * Converts classic Read from Binary File and Write to Binary File primitives into
 * current-generation nodes. ShouldTransformOfT accepts only those two primitive ids.
 * TransformOfTAsync then creates the matching node, places it at the primitive's bounds with its
 * label, maps its terminals with the default node mapping and routes input terminal 3 through the
 * cast helper. Each conversion also logs that the 4.x data option is unsupported. A string data
 * type on the data terminal is logged as unsupported, and the conversion still goes on.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts ReadFromBinaryFile and WriteToBinaryFile primitives
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class ReadWriteBinaryFileTransformer : SingleTypeConversionTransformer<NationalInstruments.Conversion.Classic.Heap.Primitive>
    {
        /// <inheritdoc/>
        protected override bool ShouldTransformOfT(NationalInstruments.Conversion.Classic.Heap.Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.ReadFromBinaryFile || obj.PrimitiveId == PrimitiveId.WriteToBinaryFile;
        }

        /// <inheritdoc/>
        protected override async Task TransformOfTAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj, BasicObjectConversionContext context)
        {
            // Logged for every converted primitive, whatever its settings, before any node is
            // created.
            context.ErrorLog.LogMessage(ConversionMessageFactory.Convert4XDataOptionNotSupported());

            Node node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            switch (obj.PrimitiveId)
            {
                case PrimitiveId.ReadFromBinaryFile:
                    context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                    context.TerminalMapping.CreateTerminalMappingForNode(obj, node);

                    // Awaited after the default mapping, so the cast helper runs once the node is
                    // already in the diagram; index 3 is used on both the classic primitive and
                    // the new node.
                    await ClassicConversionHelpers.AddCastToTypeForInputTerminalAsync(obj, obj.InputTerminals.ElementAt(3), (WireableTerminal)node.InputTerminals.ElementAt(3), context);
                    // For reads the data type is taken from output terminal 2; a null type fails
                    // the is test, so no message is logged in that case.
                    if (obj.OutputTerminals.ElementAt(2).Controller.Type is StringType)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.String, ClassicNodeResources.ReadFromBinaryFile));
                    }
                    break;
                case PrimitiveId.WriteToBinaryFile:
                    context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                    context.TerminalMapping.CreateTerminalMappingForNode(obj, node);

                    await ClassicConversionHelpers.AddCastToTypeForInputTerminalAsync(obj, obj.InputTerminals.ElementAt(3), (WireableTerminal)node.InputTerminals.ElementAt(3), context);
                    // For writes the data type is read from input terminal 4 instead of an output
                    // terminal.
                    if (obj.InputTerminals.ElementAt(4).Controller.Type is StringType)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.String, ClassicNodeResources.WriteToBinaryFile));
                    }
                    break;
            }
        }
    }
}
