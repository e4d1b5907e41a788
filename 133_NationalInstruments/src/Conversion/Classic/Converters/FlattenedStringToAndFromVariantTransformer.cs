/*
 * Replaces the classic primitives that flatten a variant to a string and unflatten a variant from
 * a string with next-gen nodes that work on flattened byte arrays, and logs a message for each
 * replacement. ShouldTransformOfT accepts only those two primitive IDs, so TransformOfTAsync sees
 * only one of them and picks both the node type and the message by ID.
 */
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts the FlattenedStringToAndFromVariant Converter (Flatten To String) and (Unflatten From String) to the matching NextGen Nodes
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class FlattenedStringToAndFromVariantTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.FlattenedStringToVariant ||
                   obj.PrimitiveId == PrimitiveId.VariantToFlattenedString;
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            NationalInstruments.SourceModel.Node newNode;
            ConversionMessage conversionMessage;

            // Any ID other than FlattenedStringToVariant takes the else branch; given the filter
            // in ShouldTransformOfT, that can only be VariantToFlattenedString.
            if (obj.PrimitiveId == PrimitiveId.FlattenedStringToVariant)
            {
                newNode = context.VirtualInstrument.CreateNode<FlattenedByteArrayToVariant>();
                conversionMessage = ConversionMessageFactory.FlattenedStringToVariantReplaced();
            }
            else
            {
                newNode = context.VirtualInstrument.CreateNode<VariantToFlattenedByteArray>();
                conversionMessage = ConversionMessageFactory.VariantToFlattenedStringReplaced();
            }

            // Add the node and report that it was replaced
            ClassicConversionHelpers.AddNode(context, obj, newNode);
            // The message is logged after the node is added, once for each converted primitive.
            context.ErrorLog.LogMessage(conversionMessage);
        }
    }
}
