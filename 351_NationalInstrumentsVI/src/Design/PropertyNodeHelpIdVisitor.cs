using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides visitors for Property Node view models to calculate locale-dependent strings.
    /// </summary>
    public class PropertyNodeHelpIdVisitor : PropertyNodeVisitor<string>
    {
        private readonly IPropertyNodeHelpIdServiceForType _propertyNodeHelpIdServiceForType;
        private readonly ITypeAssetProvider _typeAssetProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeAssetProvider">The asset provider of the node to visit.</param>
        public PropertyNodeHelpIdVisitor(ITypeAssetProvider typeAssetProvider)
        {
            // The service is resolved once here; the asset provider itself is also kept.
            _propertyNodeHelpIdServiceForType = typeAssetProvider.GetPropertyNodeHelpIdService();
            _typeAssetProvider = typeAssetProvider;
        }

        /// <summary>
        /// Visits a property option node and returns its Help Id.
        /// </summary>
        protected override string VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter)
        {
            // Filter, sub item and kind ids all pass through the node prefix so they share the
            // property node namespace.
            return AddHelpIdPrefix(propertyNode, _propertyNodeHelpIdServiceForType.GetPropertyFilterHelpId(mouseOverFilter));
        }

        /// <summary>
        /// Visits a property sub option node and returns its Help Id.
        /// </summary>
        protected override string VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem)
        {
            return AddHelpIdPrefix(propertyNode, _propertyNodeHelpIdServiceForType.GetPropertyFilterSubItemHelpId(filter, mouseOverSubItem));
        }

        /// <summary>
        /// Visits a property kind node and returns its Help Id.
        /// </summary>
        protected override string VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind)
        {
            return AddHelpIdPrefix(propertyNode, _propertyNodeHelpIdServiceForType.GetPropertyFilterSubItemKindHelpId(filter, mouseOverSubItemKind));
        }

        /// <summary>
        /// Visits a field node and returns its Help Id.
        /// </summary>
        protected override string VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal)
        {
            // Field ids come from the node model and are returned without the added prefix.
            return propertyNode.Model.TerminalSpecificKind(terminal);
        }

        /// <summary>
        /// Visits a default node and returns its Help Id.
        /// </summary>
        protected override string VisitDefault(BasePropertyNodeViewModel propertyNode)
        {
            // The default case uses the view model's own help id, also without the prefix.
            return propertyNode.GetHelpId();
        }

        /// <summary>
        /// Prefixing is left to the node model, so the prefix format is defined there.
        /// </summary>
        private string AddHelpIdPrefix(BasePropertyNodeViewModel propertyNode, string fullHelpId)
        {
            return propertyNode.Model.PrefixHelpIdWithPropertyNode(fullHelpId);
        }
    }
}
