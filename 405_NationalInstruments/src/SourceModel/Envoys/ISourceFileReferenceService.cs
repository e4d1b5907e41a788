using System.Threading.Tasks;
using NationalInstruments.Core;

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

    // The source file's service is that service; it is told when its model is about to be written.
    public partial class SourceFileReferencedFileService : ISourceFileReferenceService
    {
        /// <summary>
        /// Called before the referenced file is written to its storage (309's type definitions mark the envoy as being
        /// saved, so that export notifications wait for the save); does nothing by default.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy whose file is written.</param>
        /// <returns>The task of the preparation.</returns>
        protected virtual Task OnModelSavingAsync(Envoy associatedEnvoy)
        {
            return AsyncHelpers.CompletedTask;
        }
    }
}
