using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Linq;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Iterates through the diagram and changes While Loop with no condition terminal by inserting the While Loop condition terminal with False constant.
    /// </summary>
    public sealed class NativeInfiniteWhileLoopDecomposition : IDfirTransform
    {
        /// <summary>
        /// Executes the diagram's decomposition.
        /// </summary>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked only once, before the walk; a request arriving during
            // decomposition is not seen until later transforms.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
            Decompose(dfirRoot.BlockDiagram);
        }

        private void Decompose(Diagram diagram)
        {
            // copy the nodes because we're modifying the diagram while iterating through them
            foreach (var node in diagram.Nodes.ToArray())
            {
                // Only structures are visited; plain nodes cannot hold a while loop, and nested
                // loops are reached through each structure's diagrams.
                if (node is Structure structure)
                {
                    Decompose(structure);
                }
            }
        }

        private void Decompose(Structure structure)
        {
            // Loops that already have a condition are left as they are; adding a second one would
            // replace or conflict with the user's wiring.
            if (structure is WhileLoop whileLoop && whileLoop.LoopCondition == null)
            {
                var condition = whileLoop.CreateLoopCondition(LoopConditionType.StopIfTrue);

                // A constant false wired to a Normal condition never stops the loop, so the loop
                // keeps the infinite behaviour it had without a condition.
                WiringHelpers.WireTogether(Constant.Create(whileLoop.Diagram, false).OutputTerminal, condition.InputTerminal, SourceModelIdSource.NoSourceModelId);
            }

            // Recursion covers loops nested at any depth, including inside a loop that was just
            // given a condition.
            foreach (var diagram in structure.Diagrams)
            {
                Decompose(diagram);
            }
        }
    }
}
