using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts the Is Printable Converter, which is deprecated in recent versions, into an Is Ascii Node.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class IsPrintablePrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Only the Is Printable primitive is claimed; the node itself is built from the
            // current generation primitive ID.
            return obj.PrimitiveId == PrimitiveId.IsPrintable;
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive primitive, BasicObjectConversionContext context)
        {
            // Replace deprecated Is Printable Node with Is Ascii Node
            var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, primitive.PrimitiveId);
            // The node is created from the same primitive ID and then added in place of the
            // classic primitive.
            ClassicConversionHelpers.AddNode(context, primitive, node);
            // Every conversion logs a deprecation message, even though a node is always produced.
            context.ErrorLog.LogMessage(ConversionMessageFactory.IsPrintableNodeDeprecated());
        }
    }
}
