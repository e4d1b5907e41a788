namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides the names shown by property nodes for a type.
    /// </summary>
    public interface IPropertyNodeAssetProviderForType
    {
        /// <summary>
        /// Returns the display name of the property filter.
        /// </summary>
        string GetPropertyFilterName(string filterIdentifier);

        string GetPropertyFilterSubItemName(string filterIdentifier, string subItemIdentifier);

        /// <summary>
        /// Returns the display name of a sub-item kind in the filter.
        /// </summary>
        PropertyFilterSubItemKindName GetPropertyFilterSubItemKindName(string filterIdentifier, string subItemKindIdentifier);

        /// <summary>
        /// True when the command to ignore errors inside the node may be enabled.
        /// </summary>
        bool CanEnableIgnoreErrorsInsideNodeCommand();
    }
}
