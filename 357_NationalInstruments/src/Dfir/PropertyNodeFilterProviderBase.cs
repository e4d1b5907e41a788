using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Abstract base class for <see cref="PropertyNodeFilterProvider"/>s that exposes most commonly provided functionality. This allows DFIR
    /// types to implement/extend a provider with a minimum amount of boilerplate code.
    /// </summary>
    public abstract class PropertyNodeFilterProviderBase : IEquatable<PropertyNodeFilterProviderBase>
    {
        /// <summary>
        /// These two fields are kept paired: each property setter sets its own field and replaces
        /// the other with a wrapper around the new value.
        /// </summary>
        private IPropertyNodeTypeHelperProvider _typeHelperProvider;
        private IPropertyNodeTypeBehaviorProvider _typeBehaviorProvider;

        /// <summary>
        /// The provider object that was assigned, rather than the wrapper created around it. A clone
        /// shares the wrapper, so it is unwrapped here too.
        /// </summary>
        private object AssignedProvider => _typeBehaviorProvider is NationalInstruments.Restricted.Dfir.WrappedPropertyNodeTypeHelperProvider wrapped
            ? (object)wrapped.HelperProvider
            : _typeBehaviorProvider;

        /// <summary>
        /// Determines if <paramref name="propertyItem"/> should be hidden in the current configuration and the given <paramref name="instance"/>.
        /// </summary>
        protected abstract bool ShouldHidePropertyItem(PropertyNodeInstance instance, PropertyItem propertyItem);

        /// <summary>
        /// Returns a copy of this <see cref="PropertyNodeFilterProvider"/>.
        /// </summary>
        public abstract PropertyNodeFilterProviderBase Clone();

        /// <summary>
        /// Constructor for the abstract type.
        /// </summary>
        /// <param name="typeHelperProvider">Implementation of type helper used for this filter provider.</param>
        /// <param name="filterIdentifier">Identifier which indicates the type of <see cref="IPropertyNodeFilter"/> this filter provider is associated with.
        /// <param name="filterData">FilterData for the property node.</param>
        /// <param name="subItems">Filter-specific sub-item configuration for the property node.</param>
        [Obsolete(@"2020-07-06: PropertyNodeFilterProviderBase that accepts IPropertyNodeTypeHelperProvider is obsolete. Use the variant that accepts IPropertyNodeTypeBehaviorProvider instead.", false)]
        protected PropertyNodeFilterProviderBase(IPropertyNodeTypeHelperProvider typeHelperProvider, string filterIdentifier, string filterData, string subItems)
        {
            TypeHelperProvider = typeHelperProvider;
            FilterIdentifier = filterIdentifier;
            FilterData = filterData;
            SubItems = subItems;
        }

        /// <summary>
        /// Constructor for the abstract type.
        /// </summary>
        /// <param name="typeBehaviorProvider">Implementation of type behavior used for this filter provider.</param>
        /// <param name="filterIdentifier">Identifier which indicates the type of <see cref="IPropertyNodeFilter"/> this filter provider is associated with.
        /// <param name="filterData">FilterData for the property node.</param>
        /// <param name="subItems">Filter-specific sub-item configuration for the property node.</param>
        protected PropertyNodeFilterProviderBase(IPropertyNodeTypeBehaviorProvider typeBehaviorProvider, string filterIdentifier, string filterData, string subItems)
        {
            TypeBehaviorProvider = typeBehaviorProvider;
            FilterIdentifier = filterIdentifier;
            FilterData = filterData;
            SubItems = subItems;
        }

        /// <summary>
        /// Invokes <see cref="Clone"/> and assigns a new <see cref="FilterIdentifier"/> to the clone (clearing
        /// <see cref="FilterData"/> and <see cref="SubItems"/>)
        /// </summary>
        public PropertyNodeFilterProviderBase CreateCopyForNewInstance(string filterIdentifier)
        {
            var copy = Clone();
            copy.FilterIdentifier = filterIdentifier;
            // FilterData is reset to empty rather than null, so GetHashCode can still hash it;
            // SubItems may be null because its hash is null-guarded.
            copy.FilterData = string.Empty;
            copy.SubItems = null;
            return copy;
        }

        /// <summary>
        /// Identifier expected to be assigned to filter created by this provider.
        /// </summary>
        /// <returns>String identifer.</returns>
        public string FilterIdentifier { get; set; }

        /// <summary>
        /// Stores the filter data used by this filter provider.
        /// </summary>
        public string FilterData { get; set; }

        /// <summary>
        /// Stores the sub-item data used by this filter provider. This general platform data type is supported
        /// so that filter providers can use shared helper methods. The meaning of the string may vary.
        /// </summary>
        public string SubItems { get; set; }

        /// <summary>
        /// Contains the property node type helper which is used by the filter provider to create the filter and
        /// provide information about the filter which corresponds to an instance type.
        /// </summary>
        [Obsolete(@"2020-07-06: TypeHelperProvider is obsolete. Use TypeBehaviorProvider instead.", false)]
        public IPropertyNodeTypeHelperProvider TypeHelperProvider
        {
            get => _typeHelperProvider;
            set
            {
                _typeHelperProvider = value;
                // Setting the legacy provider also replaces the behavior provider, so a wrapper,
                // not the assigned object, takes part in Equals.
                _typeBehaviorProvider = new NationalInstruments.Restricted.Dfir.WrappedPropertyNodeTypeHelperProvider(_typeHelperProvider);
            }
        }

        /// <summary>
        /// Contains the property node type behavior which is used by the filter provider to create the filter and
        /// provide information about the filter which corresponds to an instance type.
        /// </summary>
        public IPropertyNodeTypeBehaviorProvider TypeBehaviorProvider
        {
            get => _typeBehaviorProvider;
            set
            {
                _typeBehaviorProvider = value;
                // The reverse wrapping is used so that callers of the legacy property keep getting
                // a matching provider.
                _typeHelperProvider = new NationalInstruments.Restricted.Dfir.WrappedPropertyNodeTypeBehaviorProvider(TypeBehaviorProvider);
            }
        }

        /// <summary>
        /// Gets the <see cref="IPropertyNodeTypeHelper"/> for <paramref name="instanceType"/> based on the <see cref="TypeHelperProvider"/>.
        /// </summary>
        [Obsolete(@"2020-07-06: GetTypeHelper is obsolete. Use GetTypeBehavior instead.(TechDebt: 1080379)", false)]
        public IPropertyNodeTypeHelper GetTypeHelper(ValriTor instanceType)
        {
            return TypeHelperProvider.GetTypeHelper(instanceType);
        }

        /// <summary>
        /// Gets the <see cref="IPropertyNodeTypeBehaviorProvider"/> for <paramref name="instanceType"/> based on the <see cref="TypeBehaviorProvider"/>.
        /// </summary>
        public IPropertyNodeTypeBehavior GetTypeBehavior(ValriTor instanceType)
        {
            return TypeBehaviorProvider.GetTypeBehavior(instanceType);
        }

        /// <summary>
        /// Creates a filter based on the <paramref name="instanceType"/> and Type Helper Provider.
        /// </summary>
        /// <param name="instanceType">Instance of the filter.</param>
        /// <returns>Property node filter.</returns>
        public IPropertyNodeFilter GetFilter(ValriTor instanceType)
        {
            // Creation failure is not checked, so the type filter may be null; the combined filter
            // guards every access to it.
            var filter = TypeBehaviorProvider.GetTypeBehavior(instanceType).GetFilter(instanceType, FilterIdentifier, out var filterCreationFailed);
            return new CombinedPropertyNodeFilter(filter, this);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // HashCodeHelper does not short-circuit when given a null value, so we can't assume the Properties can't be null.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(FilterIdentifier.GetHashCode(), FilterData.GetHashCode()), SubItems?.GetHashCode()), AssignedProvider?.GetHashCode());
        }

        /// <inheritdoc/>
        public bool Equals(PropertyNodeFilterProviderBase other)
        {
            // exactly the same.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // Assigned providers must be the same instance. Two equal but separate provider objects make
            // the filters compare unequal while possibly hashing the same.
            return FilterIdentifier == other.FilterIdentifier
                && FilterData == other.FilterData
                && SubItems == other.SubItems
                && ReferenceEquals(AssignedProvider, other.AssignedProvider);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as PropertyNodeFilterProviderBase);
        }

        #region Operators

        /// <summary>
        /// Equality operator for property node instances.
        /// </summary>
        /// <param name="left">Object on left side of operator to compare.</param>
        /// <param name="right">Object on right side of operator to compare.</param>
        /// <returns>True if objects are equal.</returns>
        public static bool operator ==(PropertyNodeFilterProviderBase left, PropertyNodeFilterProviderBase right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            // A null left operand is equal only to null, which the reference check above already
            // handled.
            return !ReferenceEquals(left, null) && left.Equals(right);
        }

        /// <summary>
        /// Inequality operator for property node instances.
        /// </summary>
        /// <param name="left">Object on left side of operator to compare.</param>
        /// <param name="right">Object on right side of operator to compare.</param>
        /// <returns>True if objects are NOT equal.</returns>
        public static bool operator !=(PropertyNodeFilterProviderBase left, PropertyNodeFilterProviderBase right)
        {
            return !(left == right);
        }

        #endregion

        /// <summary>
        /// Combined filter which forwards the call to both the type-related filter and ourselves, allowing us
        /// to be a type-independent filter which can add more stuff to the combined filter, or to generically
        /// hide individual properties.
        /// </summary>
        private sealed class CombinedPropertyNodeFilter : IPropertyNodeFilter
        {
            private readonly IPropertyNodeFilter _typeFilter;
            private readonly PropertyNodeFilterProviderBase _implementationFilter;

            public CombinedPropertyNodeFilter(IPropertyNodeFilter filter, PropertyNodeFilterProviderBase implementationFilter)
            {
                _typeFilter = filter;
                _implementationFilter = implementationFilter;
            }

            /// <summary>
            /// Identifier provided by the type-related filter.
            /// </summary>
            public string Identifier
            {
                // Every member falls back to an empty or None value when the type behavior
                // produced no filter.
                get { return _typeFilter?.Identifier ?? string.Empty; }
            }

            /// <summary>
            /// Options provided by the type-related filter.
            /// </summary>
            public PropertyItemOptions Options
            {
                get { return _typeFilter?.Options ?? PropertyItemOptions.None; }
            }

            /// <summary>
            /// Include type-provided sub-items.
            /// </summary>
            public IEnumerable<string> KnownSubItems
            {
                // Unlike the string members, these two stay null when there is no type filter, so
                // callers must handle null.
                get { return _typeFilter?.KnownSubItems; }
            }

            /// <summary>
            /// Specifies sub-item behavior based on the type of filter.
            /// </summary>
            public IPropertyNodeSubItemKind SubItemKind
            {
                get { return _typeFilter?.SubItemKind; }
            }

            /// <summary>
            /// Specifies the default sub-item for this filter.
            /// </summary>
            public string DefaultSubItemString
            {
                get { return _typeFilter?.DefaultSubItemString ?? string.Empty; }
            }

            /// <summary>
            /// Combines the filtering operations of both filters. The type-provided filter is first to allow the implementation to override.
            /// Then the properties which should be hidden are hidden individually.
            /// </summary>
            public void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
            {
                // Runs first so that the implementation's hiding below is applied last, and OR-ing
                // means the type filter's hidden flags are never undone.
                _typeFilter?.FilterProperties(instance, properties);

                for (var i = 0; i < properties.Length; ++i)
                {
                    if (_implementationFilter.ShouldHidePropertyItem(instance, properties[i]))
                    {
                        properties[i].Options |= PropertyItemOptions.HiddenAndNotInFilter;
                    }
                }
            }
        }
    }
}
