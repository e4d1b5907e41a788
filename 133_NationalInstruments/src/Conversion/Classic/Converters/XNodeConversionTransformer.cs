using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Simplifies conversion of an XNode, matching the node by the name of
    /// the XInterface it links to.
    /// </summary>
    public abstract class XNodeConversionTransformer : SingleTypeConversionTransformer<XNode>
    {
        /// <summary>
        /// The name of the XNode this node is capable of transforming - this value is checked against the XInterface name stored with the node
        /// </summary>
        protected abstract string XNodeName { get; }

        /// <summary>
        /// Transforms the given xnode
        /// </summary>
        /// <param name="stateCluster">the state cluster or null if one was not defined.</param>
        protected abstract Task HandleXNodeAsync(ICluster stateCluster, XNode obj, BasicObjectConversionContext context);

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(XNode obj)
        {
            XNodeToXInterfaceLinkRef xInterfaceLink = obj.FindAllLinkRefs<XNodeToXInterfaceLinkRef>().FirstOrDefault();

            // Only the last part of the XInterface's qualified name is compared, so XNodes with
            // the same final name in different libraries all match.
            return xInterfaceLink != null && XNodeName == xInterfaceLink.QualifiedName.Last;
        }

        /// <inheritdoc />
        protected override Task TransformOfTAsync(XNode obj, BasicObjectConversionContext context)
        {
            // The state data is cast to ICluster without a check; it may be null when the XNode
            // has no state.
            return HandleXNodeAsync((ICluster)obj.StateData, obj, context);
        }

        /// <inheritdoc/>
        protected override void SkippedOfT(XNode obj, BasicObjectConversionContext context, TransformSkipReason reason)
        {
            throw new InvalidStateException("An XNode is implemented in multiple transform plugins which should never happen");
        }
    }
}
