using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    ///Dfir optimization transform that simplifies/decomposes basic arithmetic operations into physical components.
    /// </summary>
    public class CompoundArithmeticSimplificationDfirTransform : CompoundArithmeticSimplificationCore, IDfirTransform
    {
        /// <summary>
        /// Applies transformation to root.
        /// </summary>
        /// <param name="dfirRoot">The root which will have this transformation applied to.</param>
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
        /// <param name="diagram">Diagram to run transformation on. </param>
        /// <param name="cancellationToken">Check if expensive algorithm is being canceled.</param>
        public void Execute(Diagram diagram, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            // Only compound arithmetic nodes are gathered, and the list is copied first because
            // decomposition removes each node from the diagram.
            var nodes = diagram.GetAllNodes().OfType<CompoundArithmeticNode>().ToList();
            foreach (var node in nodes)
            {
                Decompose(node);
            }
        }

        /// <summary>
        /// Decomposes the passed node replacing it with subcomponents depending on inputs/outputs.
        /// </summary>
        /// <param name="node">Compound Arithmetic node to decompose.</param>
        /// <returns>Nodes contained within decomposition.</returns>
        public override IEnumerable<Node> Decompose(CompoundArithmeticNode node)
        {
            var replacementNodes = new List<Node>();
            // The base decomposition runs only when some input is, or contains, fixed point. Every
            // other node is left in place, and an empty list comes back.
            if (node.OutputTerminal.GetImmediateSinkTerminals() != null
                && node.InputTerminals.Any(t => t.DataType.IsOrContainsFixedPoint()))
            {
                return base.Decompose(node);
            }
            return replacementNodes;
        }
    }
}
