/*
 * Limits z-order changes on the system diagram to one selected element whose logical model is
 * owned directly by the root diagram and is neither a line model nor a cable wire; only then does
 * the base behavior decide.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    // Prevent cables and wires from being re-ordered
    internal sealed class SystemDiagramZOrderBehavior : ZOrderBehavior
    {
        public override bool CanChangeZOrder(IEnumerable<IViewElement> viewElements)
        {
            // Empty and multiple selections are rejected here, so the First() call below always
            // has an element.
            if (!viewElements.HasExactly(1))
            {
                return false;
            }

            if (!CanOrderElement(viewElements.First()))
            {
                return false;
            }

            return base.CanChangeZOrder(viewElements);
        }

        protected override bool ContributesToPosition(IViewElement viewElement)
        {
            // Cable wires are left out of the positions that the base behavior weighs when
            // reordering.
            return base.ContributesToPosition(viewElement) && !(viewElement.LogicalModel is CableWire);
        }

        private bool CanOrderElement(IViewElement viewElement)
        {
            return viewElement.LogicalModel.Owner is RootDiagram && !(viewElement.LogicalModel is LineModel) && !(viewElement.LogicalModel is CableWire);
        }
    }
}
