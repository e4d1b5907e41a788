using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Types for PropertyNodeVisitor
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public abstract class PropertyNodeVisitor<T>
    {
        /// <summary>
        /// Visit Filter
        /// </summary>
        /// <param name="propertyNode">Property Node</param>
        /// <param name="mouseOverFilter">Mouse over Filter</param>
        /// <returns>Result of visit</returns>
        protected abstract T VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter);

        /// <summary>
        /// Visit SubItem
        /// </summary>
        /// <param name="propertyNode">Property Node</param>
        /// <param name="filter">Filter</param>
        /// <param name="mouseOverSubItem">Mouse over SubItem</param>
        /// <returns>Result of visit</returns>
        protected abstract T VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter,
            string mouseOverSubItem);

        /// <summary>
        /// Visit SubItemKind
        /// </summary>
        /// <param name="propertyNode">Property Node</param>
        /// <param name="filter">Filter</param>
        /// <param name="mouseOverSubItemKind">Mouse over SubItemKind</param>
        /// <returns>Result of visit</returns>
        protected abstract T VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter,
            string mouseOverSubItemKind);

        /// <summary>
        /// Visit Field
        /// </summary>
        /// <param name="propertyNode">Property Node</param>
        /// <param name="terminal">Terminal</param>
        /// <returns>Result of visit</returns>
        protected abstract T VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal);

        /// <summary>
        /// Visit everything else
        /// </summary>
        /// <param name="propertyNode">Property Node</param>
        /// <returns>Result of visit</returns>
        protected abstract T VisitDefault(BasePropertyNodeViewModel propertyNode);

        /// <summary>
        /// Visit
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        /// <param name="mousePosition">Position of mouse in logical units relative to the viewModel</param>
        /// <returns>Result of the visit</returns>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Not this time")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "string object used for 'no help'")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Arg validated first")]
        public T Visit(BasePropertyNodeViewModel viewModel, UIPosition mousePosition)
        {
            
            // Icon view shows no filters or terminals, so it always gets the node-level result.
            if (viewModel.Model.Template == ViewElementTemplate.Icon)
            {
                return VisitDefault(viewModel);
            }

            // Checks run in priority order: hovered filter, hovered subitem, active property kind,
            // then terminal. The first match wins.
            if (!string.IsNullOrEmpty(viewModel.MouseOverFilter))
            {
                return VisitFilter(viewModel,  viewModel.MouseOverFilter);
            }

            if (!string.IsNullOrEmpty(viewModel.MouseOverSubItem))
            {
                // Passes the view model's current filter, not the hovered one, which is empty at
                // this point.
                return VisitSubItem(viewModel, viewModel.Filter, viewModel.MouseOverSubItem);
            }

            // Applies only while the active property is hovered and the filter has a subitem kind.
            // Otherwise a null kind would be passed on.
            if (viewModel.MouseOverActiveProperty && viewModel.Model.Filter.SubItemKind != null)
            {
                return VisitSubItemKind(viewModel, viewModel.Filter, viewModel.Model.Filter.SubItemKind.Identifier);
            }

            // Hit-tested last, because the checks above take precedence over a terminal under the
            // mouse.
            PropertyItemTerminal terminal = TerminalMouseIsOver(viewModel, mousePosition);

            if (terminal == null)
            {
                return VisitDefault(viewModel);
            }

            return VisitField(viewModel, terminal);
        }
        
        private PropertyItemTerminal TerminalMouseIsOver(BasePropertyNodeViewModel viewModel, UIPosition mousePosition)
        {
            // An open drop-down or filter submenu covers the terminals, so no terminal is
            // reported. First() needs at least one filter menu item.
            if (viewModel.IsActivePropertyDropDownOpen || viewModel.FilterMenuItems.First().IsSubmenuOpen)
            {
                return null;
            }

            // Null when the view is not a NodeListViewControl or the hit is not a property item
            // terminal. Visit then falls back to VisitDefault.
            return ((viewModel.View.AsPlatformSpecificView as NodeListViewControl)?.HitTestTerminal(mousePosition) as PropertyItemTerminalViewModel)?.Terminal;
        }
    }
}
