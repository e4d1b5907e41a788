/*
 * Converts a classic Mux after traversal into a property node that writes members of a cluster or
 * class. The aggregate type is converted first. Cluster and class types get a property node whose
 * paths come from GetMuxOrDemuxTypeNames. A cluster whose second terminal is unwired also gets a
 * constant of that type on the instance input. Any other type is logged and replaced by a bundle
 * placeholder.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Corresponds to the class heapMux
    /// </summary>
    [ClassID(ClassID.Mux)]
    public class Mux : GrowNode
    {
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The awaited type conversion sits between committing and reopening the VI
            // transaction, so the node edits that follow go into a new transaction.
            context.VirtualInstrument.CommitTransaction();
            var result = await context.ClassicConverter.ConversionEntry.ConvertTypeAsync(AggregateController.Type);
            context.VirtualInstrument.BeginTransaction();
            // Only clusters and classes can become the property node. Every other converted type
            // takes the placeholder path.
            if (result.ConvertedType.IsCluster() || result.ConvertedType.IsClass())
            {
                await CreatePropertyNodeAsync(context, result.ConvertedType);
            }
            else
            {
                ConversionEventSource.Log.TypeNotSupportedForNode(VI.Path, result.ConvertedType, ClassicNodeResources.BundleNode);
                ReplaceWithPlaceholder(context, ClassicNodeResources.BundleNode, ConversionMessageFactory.ErrorConvertingObject(ClassicNodeResources.BundleNode));
            }
        }

        private async Task CreatePropertyNodeAsync(BasicObjectConversionContext context, ValriTor instanceDataType)
        {
            var pathForPropNode = ClassicConversionHelpers.GetMuxOrDemuxTypeNames(instanceDataType);
            var propertyNode = context.AddPropertyNodeForValueTypes(this, instanceDataType, NationalInstruments.SourceModel.Direction.Input, pathForPropNode, false);
            // The constant is added only for clusters, and only when the second classic terminal
            // has no wire. A class instance input is left unwired here.
            if (instanceDataType.IsCluster() && Terminals.ElementAt(1).OwnerSignal == null)
            {
                await context.CreateAndWireOrDockConstantToTerminalAsync(instanceDataType, Bounds, (WireableTerminal)propertyNode.InstanceInTerminal);
            }
        }
    }
}
