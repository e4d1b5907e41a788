namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The contract under which the referenced-file service of an envoy that references a source file is exported (309's
    /// type definitions export theirs under it; 206's export cache names it). Written new: declared in no part of this
    /// generation.
    /// </summary>
    public interface ISourceFileReferenceService : IReferencedFileService
    {
    }

    // The source file's service is that service; it (with the envoy's other services) is told when its model is about to
    // be written (EnvoyService.OnModelSavingAsync).
    public partial class SourceFileReferencedFileService : ISourceFileReferenceService
    {
    }
}
