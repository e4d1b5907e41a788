using System;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI
{
    /// <summary>
    /// Describes a mapping between a classic branded property to a next-gen XML branded property.
    /// </summary>
    [Obsolete("PropertyMapping is obsolete. Use MappingSources instead.", true)]
    [System.Diagnostics.DebuggerDisplay("{OldId} -> {NewName}")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class PropertyMapping
    {
        /// <summary>
        /// Gets the classic property ID.
        /// </summary>
        public int OldId { get; private set; }

        /// <summary>
        /// Gets the next-gen XML property name.
        /// </summary>
        public string NewName { get; private set; }

        /// <summary>
        /// Gets the filter mapping.
        /// </summary>
        public FilterMapping FilterMapping { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMapping"/> class.
        /// </summary>
        /// <param name="oldId">The classic property ID.</param>
        /// <param name="newName">The next-gen XML property name.</param>
        public PropertyMapping(int oldId, string newName) : this(oldId, newName, new FilterMapping())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMapping"/> class.
        /// </summary>
        /// <param name="oldId">The classic property ID.</param>
        /// <param name="newName">The next-gen XML property name.</param>
        /// <param name="filterMapping">The filtered next-gen XML property names for the classic property.</param>
        public PropertyMapping(int oldId, string newName, FilterMapping filterMapping)
        {
            // An OldId of -1 is what the parser stores when the id fails to parse.
            this.OldId = oldId;
            this.NewName = newName;
            this.FilterMapping = filterMapping;
        }
    }
}
