using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides visitors for Property Node view models to calculate locale-dependent strings.
    /// </summary>
    public class PropertyNodeContextHelpVisitor : PropertyNodeVisitor<string>
    {
        /// <summary>
        /// Resolved once in the constructor, so every visit uses the service of the type the
        /// visitor was built for.
        /// </summary>
        private readonly IPropertyNodeContextHelpServiceForType _propertyNodeContextHelpPropertyTypeAssetProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeAssetProvider">The asset provider of the node to visit.</param>
        public PropertyNodeContextHelpVisitor(ITypeAssetProvider typeAssetProvider)
        {
            // Called once per visitor; build a new visitor when the asset provider changes.
            _propertyNodeContextHelpPropertyTypeAssetProvider = typeAssetProvider.GetPropertyNodeContextHelpService();
        }

        /// <summary>
        /// Visits a property option node and returns its Context Help.
        /// </summary>
        protected override string VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter)
        {
            return _propertyNodeContextHelpPropertyTypeAssetProvider.GetPropertyFilterContextHelp(mouseOverFilter);
        }

        /// <summary>
        /// Visits a property sub option node and returns its Context Help.
        /// </summary>
        protected override string VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem)
        {
            return _propertyNodeContextHelpPropertyTypeAssetProvider.GetPropertyFilterSubItemContextHelp(filter, mouseOverSubItem);
        }

        /// <summary>
        /// Visits a property kind node and returns its Context Help.
        /// </summary>
        protected override string VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind)
        {
            return _propertyNodeContextHelpPropertyTypeAssetProvider.GetPropertyFilterSubItemKindContextHelp(filter, mouseOverSubItemKind);
        }

        /// <summary>
        /// Visits a field node and returns its Context Help.
        /// </summary>
        protected override string VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal)
        {
            // A field's help comes from the terminal itself rather than from the type service.
            return terminal.GetContextHelp();
        }

        /// <summary>
        /// Visits a default node and returns its Context Help.
        /// </summary>
        protected override string VisitDefault(BasePropertyNodeViewModel propertyNode)
        {
            // With nothing specific under the mouse, help is looked up by the node's instance data
            // type.
            return _propertyNodeContextHelpPropertyTypeAssetProvider.GetContextHelp(propertyNode.Model.InstanceDataType);
        }
    }
}
