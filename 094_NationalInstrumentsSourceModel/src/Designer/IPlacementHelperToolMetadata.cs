namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Defines details required by a placement tool helper to help position an element of
    /// arbitrary type. The key is used to determine which helper tool handles an element.
    /// </summary>
    public interface IPlacementHelperToolMetadata
    {
        /// <summary>
        /// Returns the key used to match this Metadata to an element such that helper toles appropriately handled.
        /// </summary>
        /// <remarks>
        /// The placement functionality first checks the TypeName of an element's node,
        /// then if no match was found checks the FullName. This should be adequate for almost all cases.
        /// </remarks>
        string Key { get; }
    }
}
