using System.Collections.Immutable;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    ///Dfir optimizaiton transform that convert complex fixed point primitives into operations on operations using real portions
    /// of the values.
    /// </summary>
    public sealed class ComplexFixedPointSimplificationDfirTransform : ComplexFixedPointSimplificationCore, IDfirTransform
    {
        #region IDfirTransform

        /// <summary>
        /// Applies transformation to root.
        /// </summary>
        /// <param name="dfirRoot">The root which will have transformation applied to.</param>
        /// <param name="cancellationToken">Check if expensive algorithm is being canceled.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            Execute(dfirRoot.BlockDiagram, cancellationToken);
        }

        /// <summary>
        /// Applies transformation to given diagram.
        /// </summary>
        /// <param name="diagram">Diagram to run transformation on.</param>
        /// <param name="cancellationToken">Check if expensive algorithm is being canceled.</param>
        public void Execute(Diagram diagram, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            // The node list is copied before the loop because Decompose rewires and removes nodes,
            // which would otherwise change the collection being enumerated.
            var nodes = diagram.GetAllNodes().ToList();
            foreach (Node node in nodes)
            {
                // Only nodes with at least one complex fixed-point terminal are rewritten; every
                // other node is left untouched.
                if (node.Terminals.Any(t => t.DataType.IsAnyComplexFixedPoint()))
                {
                    // The dynamic cast picks the Decompose overload that matches the node's
                    // runtime type, so each primitive kind reaches its own handler in the base
                    // class.
                    Decompose((dynamic)node);
                }
            }
        }

        #endregion
    }
}
