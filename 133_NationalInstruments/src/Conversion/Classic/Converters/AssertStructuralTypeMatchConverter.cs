using NationalInstruments.Conversion.Classic.Heap;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converter for the 'AssertStructuralTypeMatch' primitive.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AssertStructuralTypeMatchConverter : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Determine whether this converter supports the given node type.
        /// </summary>
        /// <param name="obj"> The node type to which to apply the converter. </param>
        /// <returns> <see langword="true"/> if this transformer supports the given operation, else <see langword="false"/>. </returns>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // The old TypeMustMatch primitive is the one converted here; its name differs from the
            // new AssertStructuralTypeMatch node it becomes.
            return obj.PrimitiveId == PrimitiveId.TypeMustMatch;
        }

        /// <summary>
        /// Transforms a primitive into a 'AssertStructuralTypeMatch' node.
        /// </summary>
        /// <param name="obj"> The node to be converted. </param>
        /// <param name="context"> The conversion context. </param>
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // All node creation and wiring is delegated to the shared helper; the method contains
            // no await, so it completes synchronously.
            AssertStructuralTypeMismatch.ConvertMatchMismatchNode(context, obj);
        }
    }
}
