using System.Threading.Tasks;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Service for resolving external references to a Type Definition Control File (External TD).
    /// </summary>
    public interface ITypeDefinitionReferencedFileService
    {
        /// <summary>
        /// Resolve when the FileDependencyService has finished resolving the async file dependencies for this TD control file.
        /// </summary>
        /// <returns>The task.</returns>
        Task WaitForInitialOnExportsChangedAfterLoadAsync();
    }
}
