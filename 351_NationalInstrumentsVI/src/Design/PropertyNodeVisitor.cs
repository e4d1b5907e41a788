using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Visits the different parts of a PropertyNode to help decipher the mouse position
    /// </summary>
    /// <typeparam name="T">The type of object expected to be returned from the visiting process</typeparam>
    public abstract class PropertyNodeVisitor<T>
    {
        /// <summary>
        /// Visits a <see cref="PropertyNodeViewModel"/> when the mouse is over a filter
        /// </summary>
        /// <param name="propertyNode">The <see cref="PropertyNodeViewModel"/> of the <see cref="PropertyNode"/> being visited</param>
        /// <param name="mouseOverFilter">The filter that the mouse is over</param>
        /// <returns>Return value determined by visiting filter</returns>
        protected abstract T VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter);

        /// <summary>
        /// Visits a <see cref="PropertyNodeViewModel"/> when the mouse is over a subItem of the SubItemKind
        /// </summary>
        /// <param name="propertyNode">The <see cref="PropertyNodeViewModel"/> of the <see cref="PropertyNode"/> being visited</param>
        /// <param name="filter">The current filter selected for the property node</param>
        /// <param name="mouseOverSubItem">The SubItem that the mouse is over</param>
        /// <returns>Return value determined by visiting subItem</returns>
        protected abstract T VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem);

        /// <summary>
        /// Visits a <see cref="PropertyNodeViewModel"/> when the mouse is over the SubItemKind
        /// </summary>
        /// <param name="propertyNode">The <see cref="PropertyNodeViewModel"/> of the <see cref="PropertyNode"/> being visited</param>
        /// <param name="filter">The current filter selected for the property node</param>
        /// <param name="mouseOverSubItemKind">The SubItemKind identifier</param>
        /// <returns>Return value determined by visiting SubItemKind</returns>
        protected abstract T VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind);

        /// <summary>
        /// Visits a <see cref="PropertyNodeViewModel"/> when the mouse is over a <see cref="PropertyItemTerminal"/>
        /// </summary>
        /// <param name="propertyNode">The <see cref="PropertyNodeViewModel"/> of the <see cref="PropertyNode"/> being visited</param>
        /// <param name="terminal">The <see cref="PropertyItemTerminal"/> that the mouse is over</param>
        /// <returns>Return value determined by visiting field</returns>
        protected abstract T VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal);
        
        /// <summary>
        /// Visits a <see cref="PropertyNodeViewModel"/> when the mouse is not over any specific item
        /// </summary>
        /// <param name="propertyNode">The <see cref="PropertyNodeViewModel"/> of the <see cref="PropertyNode"/> being visited</param>
        /// <returns>Return value determined by visiting default</returns>
        protected abstract T VisitDefault(BasePropertyNodeViewModel propertyNode);

        /// <summary>
        /// Determines what part of the ViewModel the mouse is over and calls the appropriate visit method to produce
        /// a value.
        /// </summary>
        /// <param name="viewModel">The <see cref="PropertyNodeViewModel"/> to process</param>
        /// <param name="mousePosition">The current position of the mouse</param>
        /// <returns>Return value determined by the visit method called</returns>
        public T Visit(BasePropertyNodeViewModel viewModel, UIPosition mousePosition)
        {
            // In icon view the node shows no filters, sub-items or terminals, so every position
            // maps to the default visit.
            if (viewModel.Model.Template == ViewElementTemplate.Icon)
            {
                return VisitDefault(viewModel);
            }
            
            // The checks run in priority order: a hovered filter wins over a hovered sub-item,
            // which wins over the sub-item kind, which wins over a terminal.
            if (!string.IsNullOrEmpty(viewModel.MouseOverFilter))
            {
                return VisitFilter(viewModel, viewModel.MouseOverFilter);
            }

            if (!string.IsNullOrEmpty(viewModel.MouseOverSubItem))
            {
                return VisitSubItem(viewModel, viewModel.Filter, viewModel.MouseOverSubItem);
            }

            // The sub-item kind only counts when the current filter defines one; otherwise
            // hovering the active property falls through to terminal hit-testing.
            if (viewModel.MouseOverActiveProperty && viewModel.Model.Filter.SubItemKind != null)
            {
                return VisitSubItemKind(viewModel, viewModel.Filter, viewModel.Model.Filter.SubItemKind.Identifier);
            }
            var hitProperty = TerminalMouseIsOver(viewModel, mousePosition);

            // No terminal under the mouse, or no node list view, yields the default visit.
            if (hitProperty == null)
            {
                return VisitDefault(viewModel);
            }

            return VisitField(viewModel, hitProperty);
        }

        /// <summary>
        /// Get the <see cref="PropertyItemTerminal"/> for the terminal under the mouse
        /// </summary>
        /// <param name="viewModel">The ViewModel containing the NodeListView.</param>
        /// <param name="mousePosition">The mousePosition</param>
        /// <returns>A <see cref="PropertyItemTerminal"/> that the mouse position is over</returns>
        private PropertyItemTerminal TerminalMouseIsOver(BasePropertyNodeViewModel viewModel, UIPosition mousePosition)
        {
            // While the drop-down or first filter submenu is open the mouse is over the popup, not
            // a terminal, so hit-testing is skipped. First() throws if FilterMenuItems is empty.
            if (viewModel.IsActivePropertyDropDownOpen || viewModel.FilterMenuItems.First().IsSubmenuOpen)
            {
                return null;
            }
            // Without a NodeListViewControl there is nothing to hit-test, and the null propagates
            // to a null result.
            var nodeList = viewModel.View.AsPlatformSpecificView as NationalInstruments.Design.NodeListViewControl;
            var terminalViewModel = nodeList?.HitTestTerminal(mousePosition) as PropertyItemTerminalViewModel;

            return terminalViewModel?.Terminal;
        }
    }
}
