using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Handles transforming outlined subroutines DFIR
    /// </summary>
    public class ProcessOutlinedSubroutinesTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Copied once in the constructor so later changes to the caller's sequence have no effect.
        /// </summary>
        private readonly List<ProgressToken> _childProgressTokens;

        /// <summary>
        /// Create the transform
        /// </summary>
        /// <param name="childProgressTokens">Progress tokens to wait for completion before executing</param>
        public ProcessOutlinedSubroutinesTransform(IEnumerable<ProgressToken> childProgressTokens)
        {
            // The progress tokens are for occ subtasks that need to run before this transform is updated.
            // Wait for the subtask to complete before processing subroutines.
            _childProgressTokens = childProgressTokens.ToList();
        }

        /// <summary>
        /// The async <see cref="IAsyncDfirTransform"/> implementation.
        /// </summary>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            //Wait for all child tasks to finish
            await ProgressTokenHelper.WaitForAllTokensAsync(_childProgressTokens, cancellationToken);
            // Check this while we are synchronously executing.
            // This will also check once per async run and cancel any further actions
            if (cancellationToken.IsCancellationRequested)
            {
                // Unlike the decomposer, which returns quietly, cancellation here throws, so later
                // transforms do not run on a partially finished result.
                CompileCanceledException.ThrowIt();
            }
        }
    }
}
