/*
 * Removes each data accessor whose terminal takes input but has no wire. The candidates are
 * gathered into a list first, and each one is then unwired and removed from the graph.
 */
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Removes output data accessors whose terminals are not wired.
    /// </summary>
    public class RemoveUnwiredOutputDataAccessors : IDfirTransform
    {
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The list is built before anything is removed, so the graph is not changed while
            // GetAllNodes is being enumerated.
            var unwiredAccessors = dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<DataAccessor>()
                .Where(accessor => accessor.Terminal.Direction == Direction.Input && !accessor.Terminal.IsConnected)
                .ToList();

            foreach (var dataAccessor in unwiredAccessors)
            {
                // Cancellation is checked before each removal. Accessors removed before the throw
                // stay removed.
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                dataAccessor.RemoveFromGraphWithUnwire();
            }
        }
    }
}
