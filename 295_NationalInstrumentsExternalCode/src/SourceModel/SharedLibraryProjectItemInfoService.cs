using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Service to get project item information for a SharedLibrary.
    /// </summary>
    public class SharedLibraryProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
    { }
}
