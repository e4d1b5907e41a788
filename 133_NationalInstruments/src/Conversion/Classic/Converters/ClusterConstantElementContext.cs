/*
 * Places a constant that is one element of a cluster constant. It finds the enclosing StdCluster
 * of the display, works out the element's bounds, adds the literal to the parent ClusterLiteral
 * and names it after the matching member of the parent's data type. The constructor stores the
 * element's position in the cluster and, when a conversion result is given, its converted type,
 * which ConstantDataType returns.
 */
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

using static NationalInstruments.Conversion.Classic.Converters.ClassicConversionHelpers;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class ClusterConstantElementContext : ConstantElementContext
    {
        private readonly int _clusterElementIndex;
        /// <summary>
        /// Stays at its default value when the constructor receives a null result.
        /// </summary>
        private readonly ValriTor _type;

        public ClusterConstantElementContext(ConstantContainerContext context, int index,
                                             TypeConversionResult result)
        {
            ParentConstantContainerContext = context;
            _clusterElementIndex = index;

            // Non constant data display converters provide no conversion result for the constant.
            if (result != null)
            {
                _type = result.ConvertedType;
            }
        }

        public override Task ConfigureConstantAsync(BasicObjectConversionContext context,
                                             Literal literal, DataDisplay dataDisplay)
        {
            var clusterElement = ParentConstantContainerContext.ContainerConstantElement as ClusterLiteral;
            StdCluster parentCluster = ClassicConversionHelpers.GetVisualParentAsCluster(dataDisplay);
            // If the parent element is not a ClusterLiteral or the display has no cluster visual
            // parent, the literal is left unplaced and unnamed.
            if (clusterElement != null && parentCluster != null)
            {
                literal.Bounds = GetClusterElementBounds(parentCluster, dataDisplay);

                clusterElement.AddChild(literal);
                literal.Name = GetConstantBindingName();
            }

            return AsyncHelpers.CompletedTask;
        }

        private SMRect GetClusterElementBounds(StdCluster parentCluster, DataDisplay dataDisplay)
        {
            // If the children are hidden on the panel, we still need the bounds to be relative to the constant node.
            if (parentCluster.ViewAsIcon)
            {
                return new SMRect(0, 0, dataDisplay.Bounds.Width, dataDisplay.Bounds.Height);
            }

            // The display's absolute bounds are shifted by the absolute origin of the cluster's
            // pane; when the pane hierarchy is not a Pane, the offset is an empty Point and the
            // bounds stay as they are.
            Point? paneOrigin = (parentCluster.PaneHierachy as Pane)?.GetAbsoluteOrigin();
            Rectangle elementBounds = dataDisplay.GetAbsoluteBounds(dataDisplay.Bounds);
            elementBounds.Offset(paneOrigin ?? default(Point));
            return new SMRect(elementBounds.X, elementBounds.Y, elementBounds.Width, elementBounds.Height);
        }

        public override ValriTor ConstantDataType
        {
            get { return _type; }
        }

        private string GetConstantBindingName()
        {
            var parentClusterElementTypes = ParentConstantContainerContext.ConstantContext.ConstantDataType.GetMembers();
            // The index picks the member by position, e.g. index 2 takes the third member's name;
            // ElementAt throws if the index is past the end of the member list.
            return parentClusterElementTypes.ElementAt(_clusterElementIndex).GetName();
        }
    }
}
