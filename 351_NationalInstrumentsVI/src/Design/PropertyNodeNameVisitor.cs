using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides visitors for Property Node view models to calculate locale-dependent strings.
    /// </summary>
    public class PropertyNodeNameVisitor : PropertyNodeVisitor<string>
    {
        /// <summary>
        /// Visits a property option node and returns its name.
        /// </summary>
        protected override string VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter)
        {
            return propertyNode.Model.GetNameForFilter(mouseOverFilter);
        }

        /// <summary>
        /// Visits a property sub option node and returns its name.
        /// </summary>
        protected override string VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem)
        {
            return propertyNode.Model.GetNameForSubItem(filter, mouseOverSubItem);
        }

        /// <summary>
        /// Visits a property kind node and returns its name.
        /// </summary>
        protected override string VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind)
        {
            // Every kind resolves to the same wired name; the filter and the kind under the mouse
            // do not affect it.
            return propertyNode.Model.SubItemKindName.WiredName;
        }

        /// <summary>
        /// Visits a field node and returns its name.
        /// </summary>
        protected override string VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal)
        {
            // Matches the Name shown by PropertyItemTerminalViewModel, so the tooltip name and the
            // visited name agree.
            return terminal.Documentation.Name;
        }

        /// <summary>
        /// Visits a default node and returns its name.
        /// </summary>
        protected override string VisitDefault(BasePropertyNodeViewModel propertyNode)
        {
            // With nothing specific under the mouse, the node's own documented name is used.
            return propertyNode.Model.Documentation.Name;
        }
    }
}
