using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Wraps each actor that has an unwired terminal, and that no earlier clumping put in a clump, into an
    /// <see cref="UnwiredActorClumpNode"/>: the clump's terminals are the actor's wired terminals, in DSPD order, and the
    /// clump takes the actor's attributes. Runs after <see cref="ConstantAndBranchClumpingTransform"/>.
    /// </summary>
    public class UnwiredActorClumpingTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            // Recorded first, so the diagram does not change while its node list is read.
            foreach (var actor in dfirRoot.BlockDiagram.Nodes.Where(IsUnwiredActor).ToList())
            {
                var clumpNode = UnwiredActorClumpNode.Create(actor.ParentDiagram);
                DspDiagramDfirUtilities.InitializeActorAttributes(clumpNode, "UnwiredActorClump");
                var clumpAttributes = DspDiagramDfirUtilities.GetActorAttributes(clumpNode);
                var actorAttributes = DspDiagramDfirUtilities.GetActorAttributes(dfirRoot, actor);
                actorAttributes.CopyAttributeFieldsTo(clumpAttributes, new NodeCopyInfo());
                clumpAttributes.IsOnSourceModelDiagram = false;

                var terminalOrder = actorAttributes.InputTerminalsDSPDOrdered
                    .Concat(actorAttributes.OutputTerminalsDSPDOrdered)
                    .Where(terminal => terminal.IsConnected)
                    .ToList();
                var nodeGroup = new NodeGroup();
                nodeGroup.AddNodeList(new List<Node> { actor });
                ClumpingUtilities.PutNodesIntoClump(dfirRoot, clumpNode, nodeGroup, terminalOrder, null, null);
                ClumpingUtilities.UpdateDfirAttributesForSimpleOrUnwiredActorClump(clumpNode, actor);
            }

            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After UnwiredActorClumpingTransform");
        }

        /// <summary>
        /// An actor (no wire, port, tunnel, constant, branch, feedback node, structure or method call) with a terminal
        /// that no wire reaches.
        /// </summary>
        private static bool IsUnwiredActor(Node node)
        {
            return !(node is Wire
                     || node is DataAccessor
                     || node is Structure
                     || node is BorderNode
                     || node is Constant
                     || node is BranchNode
                     || node is FeedbackInputNode
                     || node is FeedbackOutputNode
                     || node is MethodCall)
                   && node.Terminals.Any(terminal => !terminal.IsConnected);
        }
    }
}
