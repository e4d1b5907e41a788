/*
 * Runs one asynchronous decomposition step on a node, given the calling compound decomposition and
 * a cancellation token, and reports the result.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    public interface IDecompositionStep
    {
        Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken);
    }
}
