using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Implementation of a property node type behavior that supports all types, with one filter.
    /// </summary>
    public sealed class DefaultPropertyNodeTypeBehavior : IPropertyNodeTypeBehavior, IPropertyNodeTypeHelper
    {
        /// <summary>
        /// Default singleton behavior.
        /// </summary>
        public static readonly DefaultPropertyNodeTypeBehavior Singleton = new DefaultPropertyNodeTypeBehavior();

        /// <summary>
        /// Default filters to use.
        /// </summary>
        private static readonly IEnumerable<IPropertyNodeFilter> _defaultFilter = ReadOnlyList.ToReadOnlyList(new DefaultPropertyNodeFilter());

        /// <summary>
        /// Private constructor for singleton creation.
        /// </summary>
        private DefaultPropertyNodeTypeBehavior()
        {
        }

        /// <summary>
        /// Determines if the behavior handles the given type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True if the type is handled, false otherwise.</returns>
        /// <remarks>Default implementation allows everything.</remarks>
        public bool HandlesType(ValriTor type)
        {
            // Every type is accepted, so a provider using this behavior never sends a type on to
            // another one.
            return true;
        }

        /// <summary>
        /// Gets the filters associated with a given type.  May contain filters even if the type is not handled.
        /// </summary>
        /// <param name="type">The type of data to get filters for.</param>
        /// <param name="allFilters">If all filters should be retrieved.</param>
        /// <returns>All Property Node filters if allFilters, only filter as matching the name "Read"/"Write" as defined for the given type or "Value" if not found in case of default implementation.</returns>
        /// <remarks>Default implementation uses "Value" for all types.</remarks>
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // The same single-filter list is returned for every type, whether or not allFilters is
            // set.
            return _defaultFilter;
        }

        /// <summary>
        /// Gets the default filter for the given type.
        /// </summary>
        /// <param name="type">Type to get default filter for.</param>
        /// <returns>The default filter instance.</returns>
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            // The default list always holds exactly one filter, so First never throws here.
            return _defaultFilter.First();
        }

        /// <summary>
        /// Gets the preferred terminal direction specifier for the specified property item type and given type.
        /// </summary>
        /// <param name="propertyItem">Item to get the direction for.</param>
        /// <param name="instanceDataType">Type of the data associated with the property item.</param>
        /// <returns>NIFieldAccessPolicies value indicating the allowed terminal sides (left and/or right).</returns>
        /// <remarks>If both sides are preferred the command button bar will use a simple heuristic to choose one side for a class.</remarks>
        public NIFieldAccessPolicies GetPreferredTerminalDirection(PropertyItem propertyItem, ValriTor instanceDataType)
        {
            // Every terminal is preferred on both sides, so the caller's heuristic chooses the
            // side for each class.
            return NIFieldAccessPolicies.Read | NIFieldAccessPolicies.Write;
        }
    }
}
