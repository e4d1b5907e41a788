/*
 * Converts a classic Array To Cluster primitive into the current-generation ArrayToCluster node.
 * TransformOfTAsync creates the node and passes it to HandleArrayToClusterAsync, which adds it at
 * the old primitive's bounds, maps the input directly and then looks at the converted type of the
 * old output. When that type converts to a cluster, the new node's element count is taken from its
 * fields and a coerce-to-type node is inserted on the output. Otherwise the output is mapped
 * straight across and an unsupported-type message is logged.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Internal class - See 'InternalExports.cs'
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ArrayToClusterPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.ArrayToCluster;
        }

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);
            return HandleArrayToClusterAsync(obj, node as ArrayToCluster, context);
        }

        private async Task HandleArrayToClusterAsync(Primitive primitive, ArrayToCluster arrayToCluster, BasicObjectConversionContext context)
        {
            context.VirtualInstrument.AddNode(arrayToCluster, primitive.Bounds, null);

            // Only the first input is mapped, and FirstOrDefault passes null on either side when a
            // node has no inputs.
            context.TerminalMapping.CreateTerminalMapping(primitive.InputTerminals.FirstOrDefault(), arrayToCluster.InputTerminals.FirstOrDefault());

            var oldOutputTerminal = primitive.OutputTerminals.First();
            // The as cast yields null when the old output's type is not a ClusterType; the
            // IsCluster test on the converted result is what chooses the branch below.
            var clusterType = oldOutputTerminal.Controller.Type as ClusterType;
            var typeResult = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, clusterType);
            if (typeResult.ConvertedType.IsCluster())
            {
                // The naming-change message is logged on every cluster conversion, before the node
                // is configured.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ArrayToClusterNamingChanged());
                // The element count equals the number of fields in the converted cluster, e.g. a
                // cluster of three numerics gives NumberOfClusterElements 3.
                arrayToCluster.NumberOfClusterElements = (uint)typeResult.ConvertedType.GetFields().Count();
                // Places a coercion to the converted cluster type between the new node's output
                // and the old output terminal, at the primitive's bounds.
                await ClassicConversionHelpers.CreateAndInsertCoerceToTypeNodeAsync(context, typeResult.ConvertedType, oldOutputTerminal, (Terminal)arrayToCluster.OutputTerminals.FirstOrDefault(), primitive.Bounds, true);
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(ClassicNodeResources.UnknownType, ClassicNodeResources.ArrayToClusterPrimitive));
                // In this branch the old output maps directly to the new output and
                // NumberOfClusterElements is left as the node was created.
                context.TerminalMapping.CreateTerminalMapping(primitive.OutputTerminals.FirstOrDefault(), arrayToCluster.OutputTerminals.FirstOrDefault());
            }
        }
    }
}
