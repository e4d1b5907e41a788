using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The <see cref="IPropertyNodeTypeHelper"/> to use
    /// <see cref="PropertyNodeUtilities.GetPropertyNodeTypeHelper"/> on a missing User Defined Refnum.
    /// Returns empty filters.
    /// </summary>
    internal sealed class MissingUdrPropertyNodeTypeHelper : IPropertyNodeTypeHelper
    {
        /// <summary>
        /// The constructor is private, so Singleton is the only instance.
        /// </summary>
        private MissingUdrPropertyNodeTypeHelper()
        { }

        /// <summary>
        /// Singleton instance of <see cref="MissingUdrPropertyNodeTypeHelper"/>.
        /// </summary>
        public static readonly IPropertyNodeTypeHelper Singleton = new MissingUdrPropertyNodeTypeHelper();

        /// <inheritdoc />
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            return DefaultEmptyPropertyNodeFilter.Singleton;
        }

        /// <inheritdoc />
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            return DefaultEmptyPropertyNodeFilter.Singleton.ToEnumerable();
        }

        /// <inheritdoc />
        public bool HandlesType(ValriTor type)
        {
            // Always returns false, so type matching never selects this helper. It only offers the
            // empty filter for a missing UDR.
            return false;
        }
    }
}
