using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Figures out the appropriate HelpId string for a visit of property node
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class PropertyNodeHelpIdVisitor : PropertyNodeVisitor<string>
    {

        /// <summary>
        /// Help-id lookups for filters and subitems. The type-level id comes from
        /// _typeAssetProvider instead.
        /// </summary>
        private readonly IPropertyNodeHelpIdServiceForType _propertyNodeHelpIdServiceForType;
        /// <summary>
        /// Kept so that VisitDefault can read the type's HelpId.
        /// </summary>
        private readonly ITypeAssetProvider _typeAssetProvider;

        /// <summary>
        /// Creates new PropertyNodeHelpIdVisitor
        /// </summary>
        /// <param name="typeAssetProvider">Type asset provider</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Session not available offline")]
        public PropertyNodeHelpIdVisitor(ITypeAssetProvider typeAssetProvider)
        {
            // Both come from the same provider, which must be non-null.
            _propertyNodeHelpIdServiceForType = typeAssetProvider.GetPropertyNodeHelpIdService();
            _typeAssetProvider = typeAssetProvider;
        }

        /// <summary>
        /// Visit a filter
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="mouseOverFilter">filter to look for help</param>
        /// <returns>Help Id or null</returns>
        protected override string VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter)
            => AddHelpIdPrefix(propertyNode, _propertyNodeHelpIdServiceForType.GetPropertyFilterHelpId(mouseOverFilter));

        /// <summary>
        /// Visit a subitem
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="filter">Filter</param>
        /// <param name="mouseOverSubItem">mouseOverSubItem to look for help</param>
        /// <returns>Help Id or null</returns>
        protected override string VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem)
            => AddHelpIdPrefix(propertyNode, _propertyNodeHelpIdServiceForType.GetPropertyFilterSubItemHelpId(filter, mouseOverSubItem));

        /// <summary>
        /// Visit a subItemKind
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="filter">Filter</param>
        /// <param name="mouseOverSubItemKind">mouseOverSubItemKind to look for help</param>
        /// <returns>Help Id or null</returns>
        protected override string VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind)
            => AddHelpIdPrefix(propertyNode,
                _propertyNodeHelpIdServiceForType.GetPropertyFilterSubItemKindHelpId(filter, mouseOverSubItemKind));

        /// <summary>
        /// Visit a field
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="terminal">terminal to look for help</param>
        /// <returns>Help Id or null</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Kind of Terminal")]
        protected override string VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal)
            => propertyNode.Model.TerminalSpecificKind(terminal);

        /// <summary>
        /// Visit other parts of the property node
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <returns>Help Id or null</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "type asset provider validated")]
        protected override string VisitDefault(BasePropertyNodeViewModel propertyNode)
            => AddHelpIdPrefix(propertyNode, _typeAssetProvider.HelpId);

        /// <summary>
        /// Add a prefix to the type helpId
        /// </summary>
        /// <param name="propertyNode">Property node UI</param>
        /// <param name="typeHelpId">Help Id</param>
        /// <returns>Help Id with type helpId prefix or null if the type helpId is null</returns>
        private string AddHelpIdPrefix(BasePropertyNodeViewModel propertyNode, string typeHelpId)
        {
            // All prefixed results go through the model, so the prefix format lives in one place.
            // The documented contract is null out when the id in is null.
            return propertyNode.Model.PrefixHelpIdWithPropertyNode(typeHelpId);
        }
    }
}
