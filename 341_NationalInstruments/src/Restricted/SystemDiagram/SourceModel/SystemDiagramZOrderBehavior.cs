using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// The IZOrderBehavior for SD primary diagram content
    /// </summary>
    public class SystemDiagramZOrderBehavior : ZOrderBehavior
    {
        /// <summary>
        /// Gets whether the item's Z-order can be changed, given the current state of the Model.
        /// Happens during command status update.
        /// </summary>
        /// <param name="viewElements">The items to validate</param>
        /// <returns>True if z-order can be altered</returns>
        /// <remarks>Called only once during command status update by the main diagram editor </remarks>
        public override bool CanChangeZOrder(IEnumerable<IViewElement> viewElements)
        {
            // Z-order changes apply to exactly one selected element. Empty and multiple selections
            // are refused.
            if(!viewElements.HasExactly(1))
            {
                // no or >1 elements selected
                return false;
            }

            if(!CanOrderElement(viewElements.First()))
            {
                // not a SysMod diagram owned element (e.g. attached to HW field)
                return false;
            }

            // do after above checks to avoid unnecessary sort
            return base.CanChangeZOrder(viewElements);
        }
        
        /// <summary>
        /// SystemDiagram does not support z-ordering of CableWires (they are not on the RootDiagram)
        /// </summary>
        /// <param name="viewElement">The entity to check.</param>
        /// <returns><see langword="true"/> iff the entity contributes to its position.</returns>
        protected override bool ContributesToPosition(IViewElement viewElement)
        {
            // Cable wires never count toward position, whatever the base class decides for them.
            return base.ContributesToPosition(viewElement) && !(viewElement.LogicalModel is CableWire);
        }

        private bool CanOrderElement(IViewElement viewElement)
        {
            // Only elements owned directly by the RootDiagram can be reordered. Lines and cable
            // wires are excluded even when they are owned there.
            return (viewElement.LogicalModel.Owner is RootDiagram) && !(viewElement.LogicalModel is LineModel) && !(viewElement.LogicalModel is CableWire);
        }
    }
}
