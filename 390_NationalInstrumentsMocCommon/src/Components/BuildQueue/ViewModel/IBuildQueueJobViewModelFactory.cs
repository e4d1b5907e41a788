using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;

namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// Used to produce instances of <see cref="BuildQueueJobViewModel"/>.
    /// </summary>
    public interface IBuildQueueJobViewModelFactory
    {
        /// <summary>
        /// Creates a <see cref="BuildQueueJobViewModel"/> for the given <see cref="IBuildQueueJob"/>.
        /// </summary>
        /// <param name="host">The engine.</param>
        /// <param name="job">The job.</param>
        /// <returns>A new <see cref="BuildQueueJobViewModel"/>.</returns>
        BuildQueueJobViewModel CreateBuildQueueJobViewModel(ICompositionHost host, IBuildQueueJob job);
    }
}
