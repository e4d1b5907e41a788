namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for panel owner support user type definitions
    /// </summary>
    public interface IDataItemPanelOwner
    {
        /// <summary>
        /// True if this data item owner supports user type definitions
        /// </summary>
        bool SupportsUserTypeDefinitions { get; }
    }
}
