/*
 * Converts classic not-and, not-or and not-exclusive-or primitives. It creates the node registered
 * for the same primitive id and inverts that node's output terminal, so the negation is carried by
 * the terminal rather than by a separate node.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class BitOperatorPrimitivesTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj) =>
                obj.PrimitiveId == PrimitiveId.NotAnd ||
                obj.PrimitiveId == PrimitiveId.NotOr ||
                obj.PrimitiveId == PrimitiveId.NotExclusiveOr;

        protected override System.Threading.Tasks.Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            ((GrowableArithmeticNode)node).OutputTerminal.Inverted = true;
            ClassicConversionHelpers.AddNode(context, obj, node);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
