namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Metadata interface for the IPropertyNodeFilter extension.
    /// </summary>
    public interface IControlReferencePropertyNodeFilterMetadata
    {
        /// <summary>
        /// Indicates the type name of the reference whose properties can be filtered.
        /// </summary>
        string SupportedProxyTypeName { get; }

        /// <summary>
        /// Same as the UniqueIdentifier on the Composition part.
        /// </summary>
        string UniqueIdentifier { get; }
    }
}
