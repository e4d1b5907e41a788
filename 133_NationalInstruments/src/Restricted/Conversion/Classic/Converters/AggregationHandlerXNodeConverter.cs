/*
 * Converts an XNode whose name is Cls_AggHandler.xnode into a Primitive. It reads a primitive id
 * and a compare-aggregates flag from the first element of the XNode's state cluster and gives the
 * primitive the XNode's bounds, label, VI and terminals. The primitive is then converted through
 * BasicObjectHeapTraverser. Afterwards, each wired output that carries a cluster type gets a
 * coerce-to-type node, and a message always warns that the aggregate operation may be unsupported.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AggregationHandlerXNodeConverter : XNodeConversionTransformer
    {
        /// <inheritdoc />
        protected override string XNodeName
        {
            get
            {
                return "Cls_AggHandler.xnode";
            }
        }

        /// <inheritdoc />
        protected override async Task HandleXNodeAsync(ICluster stateCluster, XNode obj, BasicObjectConversionContext context)
        {
            // Class Aggregation
            var stateClusterInner = (ICluster)stateCluster[0];
            // The element is unboxed as int before it is narrowed to short and then to
            // PrimitiveId, because unboxing a boxed int straight to short or to the enum throws
            // InvalidCastException.
            var primitiveId = (PrimitiveId)(short)(int)stateClusterInner[0];
            var compareAggregates = (bool)stateClusterInner[1];

            var primitive = new Primitive
            {
                Bounds = obj.Bounds,
                Label = obj.Label,
                CompareAggregates = compareAggregates,
                PrimitiveId = primitiveId,
                APIVersion = obj.APIVersion,
                VI = obj.VI,
            };
            // The source terminals are moved onto the primitive before traversal, so the
            // TerminalMapping lookups below can find what they were converted to.
            primitive.Terminals.AddRange(obj.Terminals);

            // This must finish before the loop below, because the loop reads
            // context.TerminalMapping for the converted output terminals.
            await BasicObjectHeapTraverser.TraverseAsync(primitive, context);

            // Clusters get coerce to type nodes inserted on their outputs to preserve their names.
            foreach (var sourceTerminal in obj.OutputTerminals)
            {
                var wireableTerminal = context.TerminalMapping.GetTerminal(sourceTerminal) as WireableTerminal;
                // An output is skipped unless it maps to a WireableTerminal, has a signal
                // attached, and has a type that is a cluster or contains one; an unwired cluster
                // output gets no coerce node.
                if (wireableTerminal != null && sourceTerminal.OwnerSignal != null && sourceTerminal.Controller.Type.IsOrContainsSpecifiedBaseType<ClusterType>())
                {
                    var ngType = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, sourceTerminal.Controller.Type);
                    await ClassicConversionHelpers.CreateAndInsertCoerceToTypeNodeAsync(context, ngType.ConvertedType, sourceTerminal, wireableTerminal, primitive.Bounds, true);
                    context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                }
            }

            // This is logged once per XNode whether or not any coerce node was inserted; the name
            // comes from the enum's ToString, which gives a number for undefined ids.
            context.ErrorLog.LogMessage(ConversionMessageFactory.AggregateOperationMayBeUnsupported(primitiveId.ToString()));
        }
    }
}
