using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property node filter provider that returns filters based on Type Helper implementations.
    ///
    /// Represents the default behavior for property nodes.
    /// </summary>
    public sealed class DefaultPropertyNodeFilterProvider : PropertyNodeFilterProviderBase
    {
        /// <summary>
        /// Returns a default filter provider configured to allow anything and leave all Property node items visible
        /// in all contexts to all callers.
        /// </summary>
        public static DefaultPropertyNodeFilterProvider AllowAnything => new DefaultPropertyNodeFilterProvider(DefaultPropertyNodeTypeBehaviorProvider.Singleton);

        /// <summary>
        /// Constructor for the filter provider.
        /// </summary>
        /// <param name="typeHelperProvider">Implementation of type helper used for this filter provider.</param>
        /// <param name="filterIdentifier">Identifier which indicates the type of <see cref="IPropertyNodeFilter"/> this filter provider is associated with.
        /// <param name="filterData">FilterData for the property node.</param>
        /// <param name="subItems">Filter-specific sub-item configuration for the property node.</param>
        [Obsolete(@"2020-07-06: DefaultPropertyNodeFilterProvider that accepts IPropertyNodeTypeHelperProvider is obsolete. Use the variant that accepts IPropertyNodeTypeBehaviorProvider instead.", false)]
        public DefaultPropertyNodeFilterProvider(IPropertyNodeTypeHelperProvider typeHelperProvider, string filterIdentifier, string filterData, string subItems)
            : base(typeHelperProvider, filterIdentifier, filterData, subItems)
        {
        }

        /// <summary>
        /// Constructor for the filter provider.
        /// </summary>
        /// <param name="typeBehaviorProvider">Implementation of type behavior used for this filter provider.</param>
        /// <param name="filterIdentifier">Identifier which indicates the type of <see cref="IPropertyNodeFilter"/> this filter provider is associated with.
        /// <param name="filterData">FilterData for the property node.</param>
        /// <param name="subItems">Filter-specific sub-item configuration for the property node.</param>
        public DefaultPropertyNodeFilterProvider(IPropertyNodeTypeBehaviorProvider typeBehaviorProvider, string filterIdentifier, string filterData, string subItems)
            : base(typeBehaviorProvider, filterIdentifier, filterData, subItems)
        {
        }

        /// <summary>
        /// Constructor explicitly specifying a helper provider.
        /// </summary>
        /// <param name="typeHelperProvider">Type helper provider to isnert into the provider.</param>
        [Obsolete(@"2020-07-06: DefaultPropertyNodeFilterProvider that accepts IPropertyNodeTypeHelperProvider is obsolete. Use the variant that accepts IPropertyNodeTypeBehaviorProvider instead.", false)]
        public DefaultPropertyNodeFilterProvider(IPropertyNodeTypeHelperProvider typeHelperProvider)
            : this(typeHelperProvider, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// Constructor explicitly specifying a helper provider.
        /// </summary>
        /// <param name="typeBehaviorProvider">Type behavior provider to isnert into the provider.</param>
        public DefaultPropertyNodeFilterProvider(IPropertyNodeTypeBehaviorProvider typeBehaviorProvider)
            : this(typeBehaviorProvider, string.Empty, string.Empty, null)
        {
        }

        /// <inheritdoc/>
        public override PropertyNodeFilterProviderBase Clone()
        {
            // The clone shares the same behavior provider, so it compares equal to the original
            // until one of them changes.
            return new DefaultPropertyNodeFilterProvider(TypeBehaviorProvider, FilterIdentifier, FilterData, SubItems);
        }

        /// <inheritdoc/>
        protected override bool ShouldHidePropertyItem(PropertyNodeInstance instance, PropertyItem propertyItem)
        {
            // Never hides anything, so only the type filter decides what is visible.
            return false;
        }
    }
}
