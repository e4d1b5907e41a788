/*
 * Converts classic To Extended Precision Float and To Extended Precision Complex primitives into
 * their current node and logs a not-supported message for each.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// <see cref="IBasicObjectConversionTransformer"/> that transforms Extended Precision Primitive.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ToExtendedPrecisionTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Either primitive id qualifies, except when any terminal carries fixed-point overflow
            // status, in which case this transformer does not take the primitive.
            return (obj.PrimitiveId == PrimitiveId.ToExtendedPrecisionFloat
                   || obj.PrimitiveId == PrimitiveId.ToExtendedPrecisionComplex)
                   && !obj.Terminals.Any(t => FixedPointOverflowBitUtilities.ContainsFixedPointOverflowStatus(t));
        }

        /// <inheritdoc />
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            //Create NG Node
            var ngNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            // The switch only chooses which not-supported message to log. The node is created and
            // added the same way for both ids, and the default case logs nothing.
            switch (obj.PrimitiveId)
            {
                case PrimitiveId.ToExtendedPrecisionFloat:
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ToExtendedPrecisionFloatNotSupported());
                    break;
                case PrimitiveId.ToExtendedPrecisionComplex:
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ToExtendedPrecisionComplexNotSupported());
                    break;
                default:
                    break;
            }

            // The node is added after the message is logged, through
            // ClassicConversionHelpers.AddNode, which pairs it with obj.
            ClassicConversionHelpers.AddNode(context, obj, ngNode);
            return AsyncHelpers.CompletedTask;
        }
    }
}
