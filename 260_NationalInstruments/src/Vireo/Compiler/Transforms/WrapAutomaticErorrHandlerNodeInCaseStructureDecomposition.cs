/*
 * Moves each automatic error handler node into the case diagram of a new error case structure
 * built in the node's own diagram. The nodes are listed first, because each pass adds a structure
 * and moves a node, which changes the diagrams being searched.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.Vireo.Compiler.Transforms
{
    /// <summary>
    /// Wraps all AutomaticErrorHandlerNodes in the dfir with a case structure.
    /// </summary>
    public class WrapAutomaticErorrHandlerNodeInCaseStructureDecomposition : IDfirTransform
    {
        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var ahns = dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<AutomaticErrorHandlerNode>()
                .ToList();

            foreach(var ahn in ahns)
            {
                // Wrap a single automatic error handler node in an error case structure.
                var containingCaseStructure = ErrorHelpers.CreateErrorCaseStructure(
                    ahn.ParentDiagram,
                    out _,
                    out int caseDiagramIndex,
                    out var errorIn,
                    out var errorTunnel,
                    out var rightBorderNode);

                // The right border node made by the helper is removed; only the input side is
                // wired here.
                containingCaseStructure.RemoveBorderNodes(new HashSet<BorderNode>() { rightBorderNode });

                // Whatever fed the node's error input is reconnected to the case structure's error
                // input before the node is moved.
                ahn.ErrorInTerminal.ConnectedTerminal.ConnectTo(errorIn);

                containingCaseStructure.Diagrams[caseDiagramIndex].DisconnectAndMove(ahn);

                // Inside the case, the error tunnel's inner terminal feeds the node's error input
                // again.
                WiringHelpers.WireTogether(errorTunnel.GetInnerTerminal(caseDiagramIndex), ahn.ErrorInTerminal, SourceModelIdSource.NoSourceModelId);
            }
        }
    }
}
