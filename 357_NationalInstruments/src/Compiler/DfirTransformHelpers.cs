using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension methods for the <see cref="IDfirTransform" /> interface.
    /// </summary>
    public static class DfirTransformHelpers
    {
        /// <summary>
        /// A shim for transitioning from synchronous to asynchronous <see cref="IDfirTransformBase.Execute"/> implementations.
        /// Execute the transformation on the Dfir Root.
        /// </summary>
        /// <param name="transform">The transform to execute.</param>
        /// <param name="dfirRoot">The dfir root to execute the transform on.</param>
        /// <param name="cancellationToken">tokens used to check if the task is cancelled</param>
        public static async Task ExecuteTransformAsync(this IDfirTransformBase transform, DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // An async transform is awaited. Every other transform is cast and run in place, which
            // throws InvalidCastException if it implements neither interface.
            if (transform is IAsyncDfirTransform asyncTransform)
            {
                await asyncTransform.ExecuteAsync(dfirRoot, cancellationToken);
            }
            else
            {
                ((IDfirTransform) transform).Execute(dfirRoot, cancellationToken);
            }
        }
    }
}
