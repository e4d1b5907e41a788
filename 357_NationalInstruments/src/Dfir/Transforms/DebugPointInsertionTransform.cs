using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Generates Dfir to store debugging values in buffers associated with nodes that have debugging enabled.
    /// <example>
    /// Decompose Method Calls, data accessors, and constants and save their output terminals into buffers
    /// for a NET Method
    ///     Diagram
    ///       Method Call 1<br/>
    ///       Location: Test;
    /// becomes:
    ///     Diagram
    ///       Method Call 1
    ///         Terminal 1::<br/>
    ///         Location: MethodCall1 0;
    ///       Terminal 1 - >* Buffer 1:<br/>
    ///         Region: Debug Buffer Region;
    /// </example>
    /// </summary>
    public sealed class DebugPointInsertionTransform : IDfirTransform
    {
        private readonly Dictionary<DecompositionTerminalAssociator, DebugPoint> _debugPointsForPluginNodes =
            new Dictionary<DecompositionTerminalAssociator, DebugPoint>();

        #region IDfirTransform interface implementation
       
        /// <inheritdoc/>
        public void Execute([NotNull] DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken)
        {
            // Don't generate debug points if one have been generated already.
            // Debug points may have been generated in the decomposition transform for Parameterized Methods.
            if (dfirRoot.HasNamedBaseAttributeToken(_attributeName))
            {
                return;
            }

            // The marker is created before the diagrams are walked, so it is set even if the walk
            // stops early on cancellation.
            dfirRoot.CreateSparseAttributeToken<bool>(_attributeName);
            Execute(dfirRoot.BlockDiagram, cancellationToken);
        }

        private static readonly AttributeDescriptor _attributeName = new AttributeDescriptor("DebugPointInsertion", true);
        #endregion

        /// <summary>
        /// Creates a debug point for the specified diagram and any child diagrams.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void Execute([NotNull] Diagram diagram, CompileCancellationToken cancellationToken)
        {
            // Cancellation here returns quietly and throws nothing, unlike the other transforms,
            // so the result can lack some debug points.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            if (!diagram.IsDebuggingAllowed())
            {
                // Return if debugging is not allowed. Some transforms explicitly allow debugging to be disabled on the Diagram (SCTL is one example).
                return;
            }

            if (diagram.DfirRoot.InlineIntoCaller)
            {
                // Do not insert debugging information on the diagram if it is meant to be inlined. It will be inlined into the caller diagram.
                return;
            }

            // The node list is taken before any debug points are added, so nodes created by
            // DebugPoint.Create are not visited.
            var nodesToDebug = diagram.Nodes.Where(ShouldDebugNode).ToList();

            // The debug point for the diagram itself is created before the debug points for its
            // nodes.
            AddDebugPointForDiagram(diagram);

            foreach (var node in nodesToDebug)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                InsertDebugPointsForNode(node);
            }

            // Now recursively execute this for child diagrams
            var generatedOutputNodes = diagram.Nodes.OfType<Structure>().ToList();
            foreach (var structure in generatedOutputNodes)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // A structure with a terminal associator was produced by a decomposition and its
                // child diagrams are skipped.
                if (structure.GetTerminalAssociator() != null)
                {
                    // We assume decompositions generate proper debug information during their normal decomposition transform
                    continue;
                }

                if (structure is DisableStructure)
                {
                    // There is only one frame for DisableStructures so we'll skip the rest of the structures
                    Execute(((DisableStructure)structure).ActiveFrame.Diagram, cancellationToken);
                }
                else
                {
                    var diagramsToDebug = structure.Diagrams.ToList();
                    foreach (var childDiagram in diagramsToDebug)
                    {
                        Execute(childDiagram, cancellationToken);
                    }
                }
            }
        }

        private static bool ShouldDebugNode(Node node)
        {
            // Wires, constants and data accessors get no debug point of their own; wired constants
            // and controls are probed through the diagram debug point instead.
            if (node is Wire || node is Constant || node is DataAccessor)
            {
                return false;
            }

            if (node.SourceIdForDebugging.IsEmpty)
            {
                return false;
            }

            // Feedback input nodes are excluded as well.
            if (node is FeedbackInputNode)
            {
                return false;
            }

            return true;
        }

        private void InsertDebugPointsForNode(Node node)
        {
            var associator = node.GetTerminalAssociator();
            if (associator != null)
            {
                // Node was generated by a plugin and may not have debug points already generated for it
                AddDebugPointForPluginNode(node, associator);
            }
            else
            {
                // DataAccessors, Wires, and Constants do not need debug points
                DebugPoint.Create(node.ParentDiagram).RepresentNodeAfterExecutionWithProbes(node);
            }
        }

        private static void AddDebugPointForDiagram(Diagram diagram)
        {
            // Some transforms explicitly allow debugging to be disabled on the SourceIdForDebugging attribute of the Diagram (SCTL is one example).
            if (!diagram.SourceIdForDebugging.IsEmpty)
            {
                var wiredConstantsOrControls = diagram.Nodes.Where(IsWiredConstantOrControl).ToList();

                var debugPoint = DebugPoint.Create(diagram);
                debugPoint.RepresentNodeAfterExecution(diagram);

                // This uses ParentStructure without a null check, so it assumes every diagram
                // reaching here has a parent structure.
                foreach (var bn in diagram.ParentStructure.BorderNodes.Where((bn) => bn.Direction == Direction.Input))
                {
                    // Need to add all probes since the user should be able to see local static variables in real-time
                    for (int i = 0; i < bn.InnerTerminalsPerDiagramCount; i++)
                    {
                        // Every inner terminal of each input border node for this diagram's index
                        // is probed, including static variable values.
                        debugPoint.AddProbe(bn.GetInnerTerminal(diagram.Index, i));
                    }
                }

                foreach (var node in wiredConstantsOrControls)
                {
                    debugPoint.RepresentNodeAfterExecutionWithProbes(node);
                }
            }
        }

        private static bool IsWiredConstantOrControl(Node node)
        {
            if (node is Constant || node is DataAccessor)
            {
                return node.ConnectedOutputs.Any();
            }

            return false;
        }

        private void AddDebugPointForPluginNode(Node node, DecompositionTerminalAssociator associator)
        {
            DebugPoint debugPoint;
            // Nodes that share one associator share a single debug point, so the associated output
            // terminals are probed only once.
            if (!_debugPointsForPluginNodes.TryGetValue(associator, out debugPoint))
            {
                debugPoint = DebugPoint.Create(node.ParentDiagram);
                _debugPointsForPluginNodes.Add(associator, debugPoint);

                foreach (var terminal in associator.GetAllAssociatedOutputTerminals())
                {
                    debugPoint.AddProbe(terminal);
                }
            }

            // Each node sharing the associator is added to the same debug point.
            debugPoint.RepresentNodeAfterExecution(node);
        }
    }
}
