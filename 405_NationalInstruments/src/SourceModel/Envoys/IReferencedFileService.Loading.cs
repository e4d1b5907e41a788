namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: whether a referenced file is being loaded now, as 267's text-code definition and its parse dispatcher
    // ask before they parse (288's data file services hold it already).
    public partial interface IReferencedFileService
    {
        /// <summary>Gets whether the service is loading its file now.</summary>
        bool Loading { get; }
    }

    /// <summary>The service loads through its file storage helper: it is loading while the helper is.</summary>
    public partial class ReferencedFileService
    {
        /// <inheritdoc />
        public bool Loading => FileStorageHelper?.Loading ?? false;
    }

    /// <summary>The service loads through its file storage helper: it is loading while the helper is.</summary>
    public partial class SourceFileReferencedFileService
    {
        /// <inheritdoc />
        public bool Loading => FileStorageHelper?.Loading ?? false;
    }
}
