/*
 * Caches one already-completed task for each of three DecompositionTransformResult values, so
 * callers that must return a Task reuse a shared instance instead of allocating one per call; the
 * property and the switch both read these static fields.
 */
using System.Threading.Tasks;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Class with helpers for DecompositionTransformResult.
    /// </summary>
    public static class DecompositionTransformResultHelpers
    {
        /// <summary>
        /// Built once when the type initializes; Task.FromResult yields a finished task, so
        /// awaiting it completes synchronously and every caller gets the same object.
        /// </summary>
        private static readonly Task<DecompositionTransformResult> _didNotDecomposeCompletedTask = Task.FromResult<DecompositionTransformResult>(DecompositionTransformResult.DidNotDecompose);
        private static readonly Task<DecompositionTransformResult> _decomposedIntoSameDiagramCompletedTask = Task.FromResult<DecompositionTransformResult>(DecompositionTransformResult.DecomposedIntoSameDiagram);
        private static readonly Task<DecompositionTransformResult> _decomposedIntoNewStructureCompletedTask = Task.FromResult<DecompositionTransformResult>(DecompositionTransformResult.DecomposedIntoNewStructure);

        /// <summary>
        /// Gets a Task result completed with the DidNotDecompose value.
        /// </summary>
        public static Task<DecompositionTransformResult> DidNotDecomposeCompletedTask
        {
            get
            {
                return _didNotDecomposeCompletedTask;
            }
        }

        /// <summary>
        /// Returns a Task result completed with the DecompositionTransformResult that
        /// corresponds to the input result.
        /// </summary>
        public static Task<DecompositionTransformResult> CompletedTaskFromDecompositionTransformResult(DecompositionTransformResult result)
        {
            // Maps each named value to its cached task; for example, DecomposedIntoNewStructure
            // returns the shared task built from that value rather than a new one.
            switch (result)
            {
                case DecompositionTransformResult.DidNotDecompose:
                    return _didNotDecomposeCompletedTask;
                case DecompositionTransformResult.DecomposedIntoSameDiagram:
                    return _decomposedIntoSameDiagramCompletedTask;
                case DecompositionTransformResult.DecomposedIntoNewStructure:
                    return _decomposedIntoNewStructureCompletedTask;
                default:
                    // Any value outside the three named members, such as an integer cast to the
                    // enum, throws instead of returning a task.
                    throw new System.ArgumentException("Unknown decomposition result", nameof(result));
            }
        }
    }
}
