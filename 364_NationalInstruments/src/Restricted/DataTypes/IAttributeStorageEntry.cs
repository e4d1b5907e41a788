namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// An entry in attribute storage that can be removed or cleared.
    /// </summary>
    internal interface IAttributeStorageEntry
    {
        /// <summary>
        /// Removes the entry with the specified identifier.
        /// </summary>
        /// <param name="id">The identifier of the entry to remove.</param>
        void RemoveEntry(AttributeStorageId id);

        /// <summary>
        /// Clears all entries.
        /// </summary>
        void Clear();
    }
}
