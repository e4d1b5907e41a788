using System;
using System.Linq;
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Defines the <see cref="BehavioralSimulationClumpNode"/> class.
    /// </summary>
    public static class BehavioralSimulationClumpNode
    {
        /// <summary>
        /// Transforms the <see cref="ClumpNode"/> instances in the set of nodes provided to be scheduled by the Replacement native runtime.
        /// </summary>
        /// <param name="dfirRoot">DFIR root of the DFIR graph transform.</param>
        public static void TransformClumpNodes(this DfirRoot dfirRoot)
        {
            // Order is fixed. Constants are moved to the block diagram before any clump is
            // inlined. Non-homogeneous clumps are inlined before homogeneous clumps are wrapped in
            // frames.
            dfirRoot.TransformDuplicateInvariantSubgraphs();
            dfirRoot.TransformNonHomogeneousClumps();
            dfirRoot.TransformHomogeneousClumps();
        }

        /// <summary>
        /// Transforms all duplicate instances of invariant subgraphs attached to non-homogeneous clumps.
        /// </summary>
        private static void TransformDuplicateInvariantSubgraphs(this DfirRoot dfirRoot)
        {
            var bsAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            // Constant and constant subgraph(fxp to fxp) used by a non-homogeneous node to be replicated.
            var replicationCandidates =
                bsAttributes
                    .MrdConstantNodes
                    .Select(constant => Tuple.Create(constant, constant.GetFxpConversionNodeConnectedToConstant()))
                    .ToArray();

            // Duplicate instances of invariant inputs which have originated from multiple nodes. Required to
            // overcome limitation of the numeric prim which allows us to replace the duplicate 'original value'
            // constant with the original constant used in the invariant inputs.
            var duplicateConstants = new List<Tuple<Constant, Node, Tuple<Constant, Node>>>();
            foreach (var duplicateConstantCandidate in dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<Constant>()
                .Except(bsAttributes.MrdConstantNodes))
            {
                // A constant is a duplicate when its SourceModelIds equal those of an MRD
                // constant. The first match wins, and a non-MRD constant with no match is left
                // alone.
                var duplicateConstant =
                    replicationCandidates.FirstOrDefault(constant =>
                        constant.Item1.SourceModelIds == duplicateConstantCandidate.SourceModelIds);
                if (duplicateConstant != null)
                {
                    // The duplicate's conversion node is looked up only when the matched original
                    // has one, so both sides agree on whether a conversion output is rewired.
                    var ultimateDestination = duplicateConstant.Item2 != null
                        ? duplicateConstantCandidate.GetFxpConversionNodeConnectedToConstant()
                        : null;

                    // Store constant, constant's single subgraph destination, and destination of the matching
                    // constant as a tuple.
                    duplicateConstants.Add(Tuple.Create(duplicateConstantCandidate,
                        ultimateDestination, duplicateConstant));
                }
            }

            // Create node groups of the constant, constant subgraph and wire and move them to the block diagram
            foreach (var constantInfo in replicationCandidates)
            {
                var originalConstant = constantInfo.Item1;
                var originalConstantSinkNode = constantInfo.Item2;
                var originalConstantGroup = new NodeGroup();
                originalConstantGroup.AddNode(originalConstant);

                if (originalConstantSinkNode != null)
                {
                    // The conversion node moves out of the clump with its constant and is no
                    // longer marked as needing a multirate harness.
                    originalConstantSinkNode.GetActorAttributes().RequiresMultirateHarness = false;
                    originalConstantGroup.AddNode(originalConstantSinkNode);
                    // The connecting wire joins the group so the constant and its conversion move
                    // together.
                    originalConstantGroup.AddNode(originalConstant.OutputTerminal.GetWireIfConnected());
                }

                BehavioralSimulationUtilities.MoveAndReconnectNodes(originalConstantGroup, dfirRoot.BlockDiagram);
            }

            // Rewire connections between duplicate MRD constant subgraphs and the single relevant MRD constant subgraph.
            foreach (var duplicateConstant in duplicateConstants)
            {
                // Grab duplicate constant and it's destination node
                var duplicateConstantNode = duplicateConstant.Item1;
                // When the original has no conversion node, this is null. In that case the
                // duplicate's constant output is replaced directly and only the constant is
                // removed.
                var duplicateConstantSinkNode = duplicateConstant.Item2;

                // Set source terminal for single mrd constant node.
                // Set sink terminal for all nodes connected to duplicate mrd constant.
                var sourceConnectionOnDuplicate = duplicateConstantSinkNode != null
                    ? duplicateConstantSinkNode.OutputTerminals[0]
                    : duplicateConstantNode.OutputTerminal;

                // Grab single constant from the match tuple and assign destination to whatever constant destination node we have.
                var matchedTuple = duplicateConstant.Item3;
                var destinationConnectionOnSinglePairMatch = matchedTuple.Item2 != null
                    ? matchedTuple.Item2.OutputTerminals[0]
                    : matchedTuple.Item1.OutputTerminal;

                // Rewire single constant subgraph connection to nodes previously connected to duplicate constant.
                BehavioralSimulationUtilities.ReplaceOutputTerminal(sourceConnectionOnDuplicate, destinationConnectionOnSinglePairMatch);

                // Delete the duplicate constant and it's MRD constant destination node.
                duplicateConstantNode.RemoveFromGraphWithUnwire();
                if (duplicateConstantSinkNode != null) duplicateConstantSinkNode.RemoveFromGraphWithUnwire();
            }
        }

        /// <summary>
        /// Determines the final fxp to fxp conversion node connected to the constant in question.
        /// </summary>
        /// <returns>Optimized ultimate fxp to fxp node connected to the constant.</returns>
        private static Node GetFxpConversionNodeConnectedToConstant(this Constant constant)
        {
            // Only the first immediate sink is checked. The result is null when the constant is
            // unconnected or when that sink is not a fixed-point or complex fixed-point conversion
            // fed by this constant.
            if (constant.OutputTerminal.IsConnected)
            {
                var constantClone = constant.OutputTerminal.GetImmediateSinkTerminals().First()
                    .ParentNode;
                if (constantClone is ToFixedPointPrimitive convertConstantToFixedPoint &&
                    convertConstantToFixedPoint.ValueInTerminal.GetSourceTerminal() == constant.OutputTerminal)
                {
                    return convertConstantToFixedPoint;
                }

                if (constantClone is ToComplexFixedPointPrimitive convertConstantToComplexFixedPoint &&
                         convertConstantToComplexFixedPoint.ValueInTerminal.GetSourceTerminal() ==
                         constant.OutputTerminal)
                {
                    return convertConstantToComplexFixedPoint;
                }
            }

            return null;
        }

        /// <summary>
        /// Transforms all non-homogeneous clumps.
        /// </summary>
        private static void TransformNonHomogeneousClumps(this DfirRoot dfirRoot)
        {
            // Inline changes the graph, so the list enumerated is the one EnumerateClumpNodes
            // built in advance.
            EnumerateClumpNodes(dfirRoot, IsNonHomogeneousClump)
               .SafeForEach(clump =>
               {
                   RewirePassthroughConnections(clump);
                   clump.Inline();
               });
        }

        /// <summary>
        /// Transforms all homogeneous clumps.
        /// </summary>
        private static void TransformHomogeneousClumps(this DfirRoot dfirRoot)
        {
            foreach (var clump in EnumerateClumpNodes(dfirRoot, IsHomogeneousClump).ToArray())
            {
                RewirePassthroughConnections(clump);
                // One frame per homogeneous clump. Inner nodes other than wires are tagged with
                // the frame before inlining, because afterwards they can no longer be told apart
                // from other nodes in the frame.
                var clumpFrame = BehavioralSimulationUtilities.CreateFrame(clump.ParentDiagram, null, "Homogenous Clump");
                clump.Diagram.Nodes.NotOfType<Wire, Node>().SafeForEach(node =>
                {
                    node.GetActorAttributes().ClumpFrame = clumpFrame;
                });
                // Move the clump into the frame first, so inlining drops its content into the
                // frame's diagram. Its attributes are then copied onto the frame.
                clump.MoveAndReconnectNode(clumpFrame.Diagram);
                clump.Inline();
                clump.ReflectAttributes(clumpFrame);
            }
        }

        /// <summary>
        /// Gets a list of matching clump nodes.
        /// </summary>
        /// <param name="dfirRoot">DFIR root of the DFIR graph.</param>
        /// <param name="selector">Predicate used to select clump nodes.</param>
        /// <returns>List of matching clump nodes.</returns>
        private static IEnumerable<ClumpNode> EnumerateClumpNodes(DfirRoot dfirRoot,
            Func<ClumpNode, bool> selector)
        {
            // ToList fixes the set before any transform adds, removes or inlines clumps.
            return dfirRoot.BlockDiagram.GetAllNodes().OfType<ClumpNode>().Where(selector).ToList();
        }

        /// <summary>
        /// Determines whether clump node is non-homogeneous.
        /// </summary>
        /// <param name="clump">Clump node.</param>
        /// <returns>Whether clump node is non-homogeneous.</returns>
        private static bool IsNonHomogeneousClump(ClumpNode clump)
        {
            // Clump types that are in neither this list nor the homogeneous one are skipped by
            // both passes.
            return clump is SimpleClumpNode || clump is UnwiredActorClumpNode ||
                   clump is HomogeneousBuddyClumpNode || clump is StaticScheduleClumpNode;
        }

        /// <summary>
        /// Determines whether clump node is homogeneous.
        /// </summary>
        /// <param name="clump">Clump node.</param>
        /// <returns>Whether clump node is homogeneous.</returns>
        private static bool IsHomogeneousClump(ClumpNode clump)
        {
            return clump is HLSClumpNode || clump is HomogenousClumpNode;
        }

        /// <summary>
        /// Rewires passthroughs in a clump node.
        /// </summary>
        /// <param name="clumpNode">Clump node.</param>
        private static void RewirePassthroughConnections(ClumpNode clumpNode)
        {
            // A passthrough is an input tunnel whose inner terminal is wired directly to a border
            // node. Only input tunnels are scanned.
            var tunnels = clumpNode.Tunnels.Where(tunnel => tunnel.Direction == Direction.Input).ToArray();
            foreach (var tunnel in tunnels)
            {
                var innerPassthroughSourceTerminal = tunnel.GetInnerTerminal(0);
                // SafeForEach is used because rewiring removes border nodes, which changes this
                // sink list.
                innerPassthroughSourceTerminal.GetImmediateSinkTerminals().Where(terminal => terminal.ParentNode is BorderNode)
                    .SafeForEach(innerPassthroughSinkTerminal => RewirePassthroughConnection(innerPassthroughSourceTerminal, innerPassthroughSinkTerminal));
            }
        }

        /// <summary>
        /// Rewires a passthrough connection.
        /// </summary>
        /// <param name="innerPassthroughSourceTerminal">Source terminal of inner passthrough structure.</param>
        /// <param name="innerPassthroughSinkTerminal">Sink terminal of inner passthrough structure.</param>
        private static void RewirePassthroughConnection(Terminal innerPassthroughSourceTerminal,
            Terminal innerPassthroughSinkTerminal)
        {
            // Only an input-to-output border pair is rewired. Other border sinks are left
            // untouched.
            if (innerPassthroughSourceTerminal.ParentNode is BorderNode innerPassthroughSourceNode &&
                innerPassthroughSinkTerminal.ParentNode is BorderNode innerPassthroughSinkNode &&
                innerPassthroughSinkNode.Direction == Direction.Output)
            {
                var originalSourceTerminal = innerPassthroughSourceNode.GetOuterTerminal(0).GetImmediateSourceTerminal();
                var outerSinkTerminal = innerPassthroughSinkNode.GetOuterTerminal(0);
                // Sinks are captured before Disconnect, which would otherwise drop them.
                var originalSinkTerminals = outerSinkTerminal.GetImmediateSinkTerminals();
                outerSinkTerminal.Disconnect();
                originalSinkTerminals.SafeForEach(sink =>
                {
                    // Each outer sink is wired straight to whatever fed the input tunnel,
                    // bypassing the clump. The output border node is then removed.
                    BehavioralSimulationUtilities.ConnectTerminals(originalSourceTerminal, sink);
                });
                innerPassthroughSinkNode.RemoveFromGraphWithUnwire();
            }
        }
    }
}
