using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Service that tells whether owned software is refactored.
    /// </summary>
    public interface IOwnedSoftwareRefactorService
    {
        /// <summary>
        /// Gets whether or not hardware that owns this software needs to be refactored when updating.
        /// </summary>
        bool ShouldRefactorOwnedSoftware { get; }
    }
}
