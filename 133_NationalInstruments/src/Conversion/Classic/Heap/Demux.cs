/*
 * Converts a classic demux grow node by converting its aggregate controller's type and building an
 * output property node over that type's element names. The type conversion runs between a commit
 * and a new transaction. Cluster and class types get the property node; any other type is logged
 * and the node is replaced with an unbundle placeholder carrying an error message.
 */
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This is a grow node that converts to an unbundle node.
    /// </summary>
    [ClassID(ClassID.Demux)]
    public class Demux : GrowNode
    {
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Committed before the asynchronous conversion and reopened after it; if conversion
            // throws, no new transaction is begun.
            context.VirtualInstrument.CommitTransaction();

            var convertedType = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry,
                this.AggregateController.Type);

            context.VirtualInstrument.BeginTransaction();

            var instanceDataType = convertedType.ConvertedType;

            // Only clusters and classes have the named elements a property node needs.
            if (instanceDataType.IsCluster() || instanceDataType.IsClass())
            {
                CreatePropertyNode(context, instanceDataType);
            }
            else
            {
                ConversionEventSource.Log.TypeNotSupportedForNode(this.VI.Path, instanceDataType, ClassicNodeResources.UnbundleNode);
                ReplaceWithPlaceholder(context, ClassicNodeResources.UnbundleNode, ConversionMessageFactory.ErrorConvertingObject(ClassicNodeResources.UnbundleNode));
            }
        }

        /// <summary>
        /// Element names come from the converted type and are added as output properties on this
        /// node.
        /// </summary>
        private void CreatePropertyNode(BasicObjectConversionContext context, ValriTor instanceDataType)
        {
            var propertyPathStrings = ClassicConversionHelpers.GetMuxOrDemuxTypeNames(instanceDataType);
            ClassicConversionHelpers.AddPropertyNodeForValueTypes(context, this, instanceDataType, Direction.Output, propertyPathStrings, false);
        }
    }
}
