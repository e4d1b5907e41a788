/*
 * Converts classic Search and Replace String primitives into the current SearchAndReplaceString
 * node and carries over whether the primitive works as a regular expression.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// <see cref="IBasicObjectConversionTransformer"/> that transforms Search and Replace String primitives.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SearchAndReplaceStringTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.SearchAndReplaceString;
        }

        /// <summary>
        /// Transforms the Search And Replace String primitives.
        /// </summary>
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The helper's result is cast with as, so a node of any other type becomes null.
            var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(
                context,
                obj.PrimitiveId) as NationalInstruments.VI.SourceModel.SearchAndReplaceString;
            if (node == null)
            {
                // Throwing here stops the conversion of this primitive instead of adding a node of
                // the wrong type.
                throw new InvalidStateException("Node claiming to be SearchAndReplaceString didn't produce a NG SearchAndReplaceString.");
            }

            // The regular-expression mode is read from a single flag bit of the classic primitive,
            // selected by this mask.
            node.IsRegularExpression = obj.GetFlag(BasicObjectFlag.ClusterAutoArrangeVerticalMask);

            // The node is added only after IsRegularExpression is set, and AddNode pairs it with
            // the classic primitive obj.
            context.AddNode(obj, node);

            return AsyncHelpers.CompletedTask;
        }
    }
}
