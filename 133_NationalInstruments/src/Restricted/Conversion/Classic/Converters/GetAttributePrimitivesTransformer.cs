using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// This transformer converts the Get Attribute primitives.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class GetAttributePrimitivesTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Only the array form, where output 2 is an array, is converted. It matches the
            // all-attributes mode set below, and scalar forms are left to other handling.
            return (obj.PrimitiveId == PrimitiveId.GetWaveformAttribute
                    || obj.PrimitiveId == PrimitiveId.GetVariantAttribute) &&
                   /*Only convert the array variants*/
                   (obj.OutputTerminals.ElementAt(2).Controller.Type is ArrayType);
        }

        /// <inheritdoc />
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The all-attributes flag is set before the node is added and mapped, so its terminals
            // already have the all-attributes shape when mapping takes place.
            var node = context.CreateNodeFromCurrentGenPrimitive(obj.PrimitiveId);

            if (obj.PrimitiveId == PrimitiveId.GetWaveformAttribute)
            {
                // No conversion is done for The "Waveform" input because the GetWaveformAttribute parameterless constructor
                // creates a node with an interface terminal for the Waveform input.
                ((GetWaveformAttribute)node).GetAllAttributes = true;
            }
            else
            {
                // No conversion is done for The "Variant" input because the GetVariantAttribute parameterless constructor
                // creates a node with an interface terminal for the Variant input.
                ((GetVariantAttribute)node).GetAllAttributes = true;
            }

            context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);

            context.TerminalMapping.CreateTerminalMappingForNode(obj, node);
            // Classic input 3 has no matching terminal in the node-wide mapping, so it is mapped
            // onto the node's input 1 by hand.
            context.TerminalMapping.CreateTerminalMapping(
                obj.InputTerminals.ElementAt(3),
                node.InputTerminals.ElementAt(1));

            return AsyncHelpers.CompletedTask;
        }
    }
}
