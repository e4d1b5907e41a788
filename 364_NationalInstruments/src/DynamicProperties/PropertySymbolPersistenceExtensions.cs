namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Written new (no part of this generation declares it): whether a property is saved for a given owner (and whether
    /// only for a merge), as its metadata for the owner's type says (309's breakpoint conditions, 212's comparison, 341's symbols).
    /// </summary>
    public static class PropertySymbolPersistenceExtensions
    {
        /// <summary>Gets whether the property is saved on the owner.</summary>
        /// <param name="symbol">The property.</param>
        /// <param name="owner">The owner whose type's metadata decides.</param>
        /// <returns>True unless the metadata marks it as not persisted.</returns>
        public static bool GetIsPersisted(this PropertySymbol symbol, object owner) => symbol.GetMetadata(owner).IsPersisted;

        /// <summary>Gets whether the property is written only when a model is generated for a merge.</summary>
        /// <param name="symbol">The property.</param>
        /// <param name="owner">The owner whose type's metadata decides.</param>
        /// <returns>True when the metadata marks it <see cref="PropertySymbolAttributes.ForMergeOnly"/>.</returns>
        public static bool GetForMergeOnly(this PropertySymbol symbol, object owner) => (symbol.GetMetadata(owner).Attributes & PropertySymbolAttributes.ForMergeOnly) != 0;

        /// <summary>Gets whether a copy of the owner takes the property (341's system model copies and copy serializer).</summary>
        /// <param name="symbol">The property.</param>
        /// <param name="owner">The owner whose type's metadata decides.</param>
        /// <returns>True unless the metadata marks it as not copied.</returns>
        public static bool GetIsCopyable(this PropertySymbol symbol, object owner) => symbol.GetMetadata(owner).IsCopyable;
    }
}
