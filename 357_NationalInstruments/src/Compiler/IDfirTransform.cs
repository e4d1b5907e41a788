using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Interface for DFIR transforms in this project.
    /// </summary>
    public interface IDfirTransform : IDfirTransformBase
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
        void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken);
    }
}
