using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extensions to vastly simplify using <see cref="IPropertyNodeTypeHelper"/>.
    /// </summary>
    public static class PropertyNodeTypeSupportExtensions
    {
        /// <summary>
        /// Gets the filter by <see cref="PropertyNodeInstance.FilterProvider"/> or the default filter.
        /// </summary>
        [Obsolete("2020-07-06: This API is obsolete. Use the variant that accepts IPropertyNodeTypeBehavior instead. (TechDebt #1080379)")]
        public static IPropertyNodeFilter GetFilter(this IPropertyNodeTypeHelper typeHelper, PropertyNodeInstance instance)
        {
            bool filterMatched;
            // The match flag is discarded; callers needing it use the out overload.
            return typeHelper.GetFilter(instance, out filterMatched);
        }

        /// <summary>
        /// Gets the filter by <see cref="PropertyNodeInstance.FilterProvider"/> or the default filter.
        /// The methods also returns whether the instance's filter provider identifier was matched.
        /// </summary>
        [Obsolete("2020-07-06: This API is obsolete. Use the variant that accepts IPropertyNodeTypeBehavior instead. (TechDebt #1080379)")]
        public static IPropertyNodeFilter GetFilter(this IPropertyNodeTypeHelper typeHelper, PropertyNodeInstance instance, out bool filterMatched)
        {
            // Throws if the instance or its FilterProvider is null.
            return typeHelper.GetFilter(instance.Type, instance.FilterProvider.FilterIdentifier, out filterMatched);
        }

        /// <summary>
        /// Gets the filter by <see cref="PropertyNodeInstance.FilterProvider"/> or the default filter.
        /// The methods also returns whether the instance's filter provider identifier was matched.
        /// </summary>
        public static IPropertyNodeFilter GetFilter(this IPropertyNodeTypeBehavior typeBehavior, PropertyNodeInstance instance, out bool filterMatched)
        {
            // Throws if the instance or its FilterProvider is null.
            return typeBehavior.GetFilter(instance.Type, instance.FilterProvider.FilterIdentifier, out filterMatched);
        }

        /// <summary>
        /// Gets the filter matching the given filter identifier or the default filter.
        /// </summary>
        [Obsolete("2020-07-06: This API is obsolete. Use the variant that accepts IPropertyNodeTypeBehavior instead. (TechDebt #1080379)")]
        public static IPropertyNodeFilter GetFilter(this IPropertyNodeTypeHelper typeHelper, NationalInstruments.DataTypes.ValriTor instanceType, string filterIdentifier, out bool filterMatched)
        {
            // The first filter whose identifier equals the given one wins; a null identifier
            // matches only a filter whose identifier is null.
            var typedFilter = typeHelper.GetFilters(instanceType, false)
                                        .FirstOrDefault(f => f.Identifier == filterIdentifier);

            // Reports a match only for an identified filter, not when falling back to the default.
            filterMatched = typedFilter != null;

            // The default filter is fetched only when nothing matched.
            var filter = typedFilter ?? typeHelper.GetDefaultFilter(instanceType);

            // ReSharper disable once ConstantNullCoalescingCondition (Defensive)
            NationalInstruments.Core.Log.Assert(0x60EE8559, filter != null, "The default IPropertyNodeFilter should not be null!");
            // The assert only logs, so a null default filter can still be returned.
            return filter;
        }

        /// <summary>
        /// Gets the filter matching the given filter identifier or the default filter.
        /// The methods also returns whether the instance's filter provider identifier was matched.
        /// </summary>
        public static IPropertyNodeFilter GetFilter(this IPropertyNodeTypeBehavior typeBehavior, NationalInstruments.DataTypes.ValriTor instanceType, string filterIdentifier, out bool filterMatched)
        {
            // The first filter whose identifier equals the given one wins; a null identifier
            // matches only a filter whose identifier is null.
            var typedFilter = typeBehavior.GetFilters(instanceType, false)
                                        .FirstOrDefault(f => f.Identifier == filterIdentifier);

            // True only when an identified filter was found; the default fallback leaves it false.
            filterMatched = typedFilter != null;

            var filter = typedFilter ?? typeBehavior.GetDefaultFilter(instanceType);

            // ReSharper disable once ConstantNullCoalescingCondition (Defensive)
            NationalInstruments.Core.Log.Assert(0xD610E310, filter != null, "The default IPropertyNodeFilter should not be null!");
            // The assert only logs, so a null default filter can still be returned.
            return filter;
        }

        /// <summary>
        /// Gets the IPropertyNodeFilter wrapper around an ValriTor that takes opportunity to perform semantic analysis
        /// </summary>
        [Obsolete("2020-07-06: This API is obsolete. Use the variant that accepts IPropertyNodeTypeBehavior instead. (TechDebt #1080379)")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "this is an extension method instead of an instance method on purpose - developers still need a way to call this method when this interface is null. This make sure NullReferenceException doesn't occur in that case. This can be changed to an instance method after an extension method is automatically called when the interface is null.")]
        [SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "this is an extension method instead of an instance method on purpose - developers still need a way to call this method when this interface is null. This make sure NullReferenceException doesn't occur in that case. This can be changed to an instance method after an extension method is automatically called when the interface is null.")]
        public static IPropertyNodeFilter GetFilterForSemanticAnalysis(this IPropertyNodeTypeHelper typeHelper, NationalInstruments.DataTypes.ValriTor type)
        {
            // Neither argument is read, so this works even when the helper is null.
            return new DefaultPropertyNodeFilter();
        }

        /// <summary>
        /// Gets the IPropertyNodeFilter wrapper around an ValriTor that takes opportunity to perform semantic analysis
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "this is an extension method instead of an instance method on purpose - developers still need a way to call this method when this interface is null. This make sure NullReferenceException doesn't occur in that case. This can be changed to an instance method after an extension method is automatically called when the interface is null.")]
        [SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "this is an extension method instead of an instance method on purpose - developers still need a way to call this method when this interface is null. This make sure NullReferenceException doesn't occur in that case. This can be changed to an instance method after an extension method is automatically called when the interface is null.")]
        public static IPropertyNodeFilter GetFilterForSemanticAnalysis(this IPropertyNodeTypeBehavior typeBehavior, NationalInstruments.DataTypes.ValriTor type)
        {
            // Neither argument is read, so this works even when the behavior is null.
            return new DefaultPropertyNodeFilter();
        }
    }
}
