using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Figures out the appropriate ContextHelp string for a visit of property node
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class PropertyNodeContextHelpVisitor : PropertyNodeVisitor<string>
    {
        /// <summary>
        /// Taken once at construction from the provider passed in. Every lookup except VisitField
        /// goes through it.
        /// </summary>
        private readonly IPropertyNodeContextHelpServiceForType _propertyNodeContextHelpPropertyTypeAssetProvider;

        /// <summary>
        /// Creates new PropertyNodeContextHelpVisitor
        /// </summary>
        /// <param name="typeAssetProvider">Type asset provider</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Session not available offline")]
        public PropertyNodeContextHelpVisitor(ITypeAssetProvider typeAssetProvider)
        {
            // The provider must be non-null here. Its service is cached, so later changes to the
            // provider are not seen.
            _propertyNodeContextHelpPropertyTypeAssetProvider = typeAssetProvider.GetPropertyNodeContextHelpService();
        }

        /// <summary>
        /// Visit a filter
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="mouseOverFilter">filter to look for help</param>
        /// <returns>Context help or null</returns>
        protected override string VisitFilter(BasePropertyNodeViewModel propertyNode, string mouseOverFilter)
            => _propertyNodeContextHelpPropertyTypeAssetProvider.GetPropertyFilterContextHelp(mouseOverFilter);

        /// <summary>
        /// Visit a subitem
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="filter">Filter</param>
        /// <param name="mouseOverSubItem">mouseOverSubItem to look for help</param>
        /// <returns>Context help or null</returns>
        protected override string VisitSubItem(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItem)
            => _propertyNodeContextHelpPropertyTypeAssetProvider.GetPropertyFilterSubItemContextHelp(filter, mouseOverSubItem);

        /// <summary>
        /// Visit a subItemKind
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="filter">Filter</param>
        /// <param name="mouseOverSubItemKind">mouseOverSubItemKind to look for help</param>
        /// <returns>Context help or null</returns>
        protected override string VisitSubItemKind(BasePropertyNodeViewModel propertyNode, string filter, string mouseOverSubItemKind)
            => _propertyNodeContextHelpPropertyTypeAssetProvider.GetPropertyFilterSubItemKindContextHelp(filter, mouseOverSubItemKind);

        /// <summary>
        /// Visit a field
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <param name="terminal">terminal to look for help</param>
        /// <returns>Context help or null</returns>
        protected override string VisitField(BasePropertyNodeViewModel propertyNode, PropertyItemTerminal terminal)
            => terminal.GetContextHelp();

        /// <summary>
        /// Visit other parts of the property node
        /// </summary>
        /// <param name="propertyNode">Property node</param>
        /// <returns>Context help or null</returns>
        protected override string VisitDefault(BasePropertyNodeViewModel propertyNode)
            => _propertyNodeContextHelpPropertyTypeAssetProvider.GetContextHelp(propertyNode.Model.InstanceDataType);
    }
}
