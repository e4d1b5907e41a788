using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents export metadata that requires an ErrorMessage.
    /// </summary>
    [MetadataViewImplementation(typeof(DisplayInfoExportMetadataViewImplementation))]
    public interface IDisplayInfoExportMetadataView
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        string ErrorMessage { get; }
    }
}
