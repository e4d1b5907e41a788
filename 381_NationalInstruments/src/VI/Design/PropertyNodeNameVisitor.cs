using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Visitor that returns a string representing the name of a property node.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class PropertyNodeNameVisitor : PropertyNodeVisitor<string>
    {
        /// <summary>
        /// Gets the name for a filter.
        /// </summary>
        /// <param name="propertyNode">The property node being visited.</param>
        /// <param name="mouseOverFilter">The mouse over filter.</param>
        /// <returns>Filter name.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "propertyNode argument is readonly")]
        protected override string VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter)
        {
            // The model maps the hovered filter to its display name.
            return propertyNode.Model.GetNameForFilter(mouseOverFilter);
        }

        /// <summary>
        /// Gets the name for a subItem.
        /// </summary>
        /// <param name="propertyNode">The property node being visited.</param>
        /// <param name="filter">The current filter value.</param>
        /// <param name="mouseOverSubItem">The name for the subitem being hovered over.</param>
        /// <returns>Sub item name.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "propertyNode argument is readonly")]
        protected override string VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem)
        {
            // Needs the current filter, because a subitem name is looked up within it.
            return propertyNode.Model.GetNameForSubItem(filter, mouseOverSubItem);
        }

        /// <summary>
        /// Gets the name for a subItemKind.
        /// </summary>
        /// <param name="propertyNode">The property node being visited.</param>
        /// <param name="filter">The current filter value.</param>
        /// <param name="mouseOverSubItemKind">The name for the subItemKind being hovered over.</param>
        /// <returns>Sub item kind name.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "propertyNode argument is readonly")]
        protected override string VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind)
        {
            // Ignores both the filter and the hovered kind. It always returns the wired name of
            // the model's subitem kind.
            return propertyNode.Model.SubItemKindName.WiredName;
        }

        /// <summary>
        /// Gets the name for a field.
        /// </summary>
        /// <param name="propertyNode">The property node being visited.</param>
        /// <param name="terminal">The terminal used to fetch the field name for.</param>
        /// <returns>field name.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "terminal argument is readonly")]
        protected override string VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal)
        {
            // The terminal's documented name. Documentation must be present on the terminal.
            return terminal.Documentation.Name;
        }

        /// <summary>
        /// Visits other parts of the property node.
        /// </summary>
        /// <param name="propertyNode">The property node being visited.</param>
        /// <returns>The name of the property node.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "propertyNode argument is readonly")]
        protected override string VisitDefault(BasePropertyNodeViewModel propertyNode)
        {
            // The node's own documented name, used for icon view and when nothing specific is
            // hovered.
            return propertyNode.Model.Documentation.Name;
        }
    }
}
