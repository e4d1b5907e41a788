using System.Threading.Tasks;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Interface for DFIR transforms in this project.
    /// These transforms can implement the Execute method and leave
    /// DFIR in a not visually recompilable state.
    /// </summary>
    public interface IAsyncDfirTransform : IDfirTransformBase
    {
        /// <summary>
        /// Executes a transform on a <see cref="DfirRoot"/>.
        /// </summary>
        /// <param name="dfirRoot">
        /// The <see cref="DfirRoot"/> on which the transform is to execute.
        /// </param>
        /// <param name="cancellationToken">
        /// A cancellation token for the transform. You should call ThrowIfCancellationRequested in your main work loop.
        /// </param>
        Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken);
    }
}
