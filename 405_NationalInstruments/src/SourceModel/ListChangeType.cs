namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a list that an element keeps changed (<see cref="TransactionRecruiterExtensions.EnlistListItem{T}"/>).
    /// </summary>
    public enum ListChangeType
    {
        /// <summary>An item was added at the end.</summary>
        Add,

        /// <summary>An item was inserted at an index.</summary>
        Insert,

        /// <summary>An item was removed.</summary>
        Remove,

        /// <summary>All the items were removed.</summary>
        Clear,

        /// <summary>The item at an index was replaced by another.</summary>
        Set,
        /// <summary>The name 309's literals use for <see cref="Set"/>: the item at an index was replaced.</summary>
        Replace = Set,
        /// <summary>The name 341's cable wires use for <see cref="Set"/>: the item at an index was changed.</summary>
        Modify = Set
    }
}
