/*
 * Decomposes each SquarePrimitive whose terminals include a complex fixed-point scalar or array
 * type into a multiply, skipping all work if cancellation was already requested.
 */
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Linq;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Simple transform to decompose squares into a multiply.
    /// </summary>
    public sealed class SquareSimplificationTransform : IDfirTransform
    {
        /// <see cref="IDfirTransformBase.Execute"/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked once, before the scan, so decomposition is not interrupted
            // midway.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // ToList snapshots the matches because Decompose removes each square from the graph
            // while the list is being walked.
            dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<SquarePrimitive>()
                .Where(s => s.Terminals.Any(t => t.DataType.IsAnyComplexFixedPointArrayOrScalar()))
                .ToList()
                .ForEach(prim =>
                    {
                        // An unconnected output leaves the square untouched.
                        SquareSimplification.Decompose(prim);
                    });
        }
    }
}
