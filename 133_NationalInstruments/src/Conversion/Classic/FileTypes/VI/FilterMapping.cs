using System;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI
{
    /// <summary>
    /// Describes a mapping of the eventual value for a classic property based on the value of another classic property for that control.
    /// </summary>
    [Obsolete("FilterMapping is obsolete. Use MappingSources instead.", true)]
    [System.Diagnostics.DebuggerDisplay("{FilterId}")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class FilterMapping
    {
        /// <summary>
        /// Gets a string identifier for the filter.  This will be used to compasre against <see cref="PropertyMapping.FilterMapping"/>.
        /// </summary>
        public string FilterId { get; private set; }

        /// <summary>
        /// Gets the old subitems property identifier.  Only valid if not <c>null</c>.
        /// </summary>
        public int? OldSubitemsProperty { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterMapping"/> class.
        /// </summary>
        /// <param name="filterId">A string identifier for the filter.  This will be used to compare against <see cref="PropertyMapping.FilterMapping"/>.</param>
        /// <param name="oldSubitemsProperty">The old subitems property identifier.  Only valid if not <c>null</c>.</param>
        public FilterMapping(string filterId, int? oldSubitemsProperty)
        {
            // Either argument may be null; a null FilterId matches any filter.
            this.FilterId = filterId;
            this.OldSubitemsProperty = oldSubitemsProperty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterMapping"/> class.
        /// </summary>
        public FilterMapping() : this(null, null)
        {
        }

        /// <summary>
        /// Determines if the two different filter mappings are compatible with each other.
        /// </summary>
        /// <param name="otherFilterMapping">The other filter mapping.</param>
        /// <returns><c>True</c> if the property mappings are compatible, <c>false</c> if they are incompatible.</returns>
        public bool IsCompatible(FilterMapping otherFilterMapping)
        {
            // A null argument throws NullReferenceException, because its FilterId is read before
            // any null check.
            return this.IsCompatible(otherFilterMapping.FilterId);
        }

        /// <summary>
        /// Determines if the two different filter mappings are compatible with each other.
        /// </summary>
        /// <param name="otherFilterId">The other filter id.</param>
        /// <returns><c>True</c> if the property mappings are compatible, <c>false</c> if they are incompatible.</returns>
        public bool IsCompatible(string otherFilterId)
        {
            // Null on either side acts as a wildcard, so an unfiltered mapping is compatible with
            // every filter.
            if (this.FilterId == null || otherFilterId == null)
            {
                return true;
            }
            else
            {
                // Ids are compared ordinally, so "A" and "a" are incompatible.
                return this.FilterId.Equals(otherFilterId, StringComparison.Ordinal);
            }
        }
    }
}
