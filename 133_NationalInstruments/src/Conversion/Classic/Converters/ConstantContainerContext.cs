/*
 * Pairs a converted container literal with the IConstantContext that decides how its constants are
 * placed, and chooses that context for a data display. A display owned by a BlockDiagramConstant
 * gets a TopLevelConstantContext. Otherwise the VI's current container context becomes the parent
 * of a cluster element context if the display has a cluster visual parent, or of an array element
 * context if its owner is an IndexArray.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class ConstantContainerContext
    {
        private readonly IConstantContext _constantContext;
        private readonly Literal _containerConstantElement;
        public Literal ContainerConstantElement
        {
            get
            {
                return _containerConstantElement;
            }
        }

        public IConstantContext ConstantContext
        {
            get
            {
                return _constantContext;
            }
        }

        public ConstantContainerContext(Literal constantElement, IConstantContext constantContext)
        {
            _containerConstantElement = constantElement;
            _constantContext = constantContext;
        }

        public static ConstantContainerContext CreateConstantContainerContext(DataDisplay dataDisplay,
                                                                              Literal element,
                                                                              BasicObjectConversionContext context,
                                                                              TypeConversionResult result)
        {
            IConstantContext constantContext = null;
            // This check returns early, so a block diagram constant is never treated as a cluster
            // or array element, even when it has a cluster parent.
            if (dataDisplay.Owner is BlockDiagramConstant)
            {
                constantContext = new TopLevelConstantContext(result);
                return new ConstantContainerContext(element, constantContext);
            }

            var currentContext = context.VirtualInstrument.CurrentConstantContainerContext;
            var parentCluster = ClassicConversionHelpers.GetVisualParentAsCluster(dataDisplay);
            if (parentCluster != null)
            {
                // The display's position in the cluster becomes the index later used to pick the
                // member name.
                int index = parentCluster.GetClusterElementIndex(dataDisplay);
                constantContext = new ClusterConstantElementContext(currentContext, index, result);
            }
            else if (dataDisplay.Owner is IndexArray)
            {
                constantContext = new ArrayConstantElementContext(currentContext);
            }

            // When the display is neither in a cluster nor owned by an IndexArray, the returned
            // container holds a null constant context.
            return new ConstantContainerContext(element, constantContext);
        }
    }
}
