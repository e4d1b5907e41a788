/*
 * Adds debug points and probes to the behavioral simulation graph, then settles its source model
 * ids. InjectDebugPoints gives each MRD node's sandbox an after-execution debug point, and it
 * records interleave and distribute nodes for later probing. ResolveDebuggingArtifacts then probes
 * those recorded outputs, moves root-level sandboxes and MRD constants to the root diagram, and
 * clears ids from nodes that should not keep them. A node's sandbox is taken to be its enclosing
 * structure unless the node is itself a frame or is clumped with a feedback output node.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public static class BehavioralSimulationDebugging
   {
      public static void InjectDebugPoints(this DfirRoot dfirRoot)
      {
         dfirRoot.GetBehavioralSimulationAttributes().MrdNodes.SafeForEach(InjectDebugPoint);
      }

      /// <summary>
      /// The debug point goes on the node's parent diagram and represents that whole diagram, not
      /// the node.
      /// </summary>
      public static DebugPoint CreateBeforeDebugPoint(this Node node, ContentId contentId)
      {
         return CreateDiagramDebugPoint(node.ParentDiagram, contentId);
      }

      public static DebugPoint CreateNodeDebugPoint(this Node node, ContentId contentId, bool createProbes)
      {
         ExtendedQualifiedName newId = node.DfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(contentId);
         return CreateNodeDebugPoint(node, new SourceModelIdCollection(newId), createProbes);
      }

      public static DebugPoint CreateNodeDebugPoint(this Node node, ContentId contentId, params Terminal[] probeTerminals)
      {
         var debugPoint = CreateNodeDebugPoint(node, contentId, false);
         probeTerminals.SafeForEach(debugPoint.AddProbe);
         return debugPoint;
      }

      public static void ResolveDebuggingArtifacts(this DfirRoot dfirRoot)
      {
         var behavioralSimulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();
         var rootDiagram = dfirRoot.BlockDiagram;
         // This single diagram-level debug point on the root diagram collects the probes for every
         // MRD constant moved there below.
         var rootDiagramDebugPoint = CreateDiagramDebugPoint(rootDiagram, BehavioralSimulationUtilities.Identifier(rootDiagram));

         behavioralSimulationAttributes.NodesToProbe.SafeForEach(InjectNodeDebugProbes);
         // Each root-level sandbox is moved to the root diagram and given its debug point before
         // it is inlined.
         behavioralSimulationAttributes.RootLevelSandboxes.SafeForEach(sandbox =>
         {
            var node = sandbox.Item1;
            node.MoveAndReconnectNode(rootDiagram);
            InjectDebugPoint(node);
            node.Inline();
         });
         behavioralSimulationAttributes.MrdConstantNodes.SafeForEach(constant =>
         {
            constant.MoveAndReconnectNode(rootDiagram);
            rootDiagramDebugPoint.AddProbe(constant.OutputTerminal);
         });
         // This runs last, so debug points, method calls, numeric profile nodes and wires feeding
         // debug points keep their ids. Every other node, the root included, loses its ids.
         dfirRoot.GetAllNodesIncludingSelf().Where(ShouldClearId).SafeForEach(node => node.SetSourceModelIds(SourceModelIdCollection.Empty));
      }

      /// <summary>
      /// Places a Boolean case structure in the node's diagram and wires updateProbeSignal to its
      /// selector. The debug point in the true case probes terminalToProbe, so the probe updates
      /// only on iterations where the signal is true.
      /// </summary>
      public static void InjectConditionalDebugProbe(this Terminal terminalToProbe, Node node, Terminal updateProbeSignal)
      {
         var parentDiagram = node.ParentDiagram;

         Diagram trueDiagram;
         Diagram falseDiagram;
         var caseStructure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(parentDiagram, null, "Conditional Probe", out trueDiagram, out falseDiagram);

         BehavioralSimulationUtilities.ConnectTerminals(updateProbeSignal, caseStructure.Selector.GetOuterTerminal(0));

         var conditionalDebugPoint = CreateDiagramDebugPoint(trueDiagram, node.GetActorAttributes().DebugProxyId);
         conditionalDebugPoint.AddProbe(terminalToProbe);

         // The id of the node driving the probed terminal is copied onto the node feeding the
         // debug point's first input, so the probe reports against that source.
         var sourceModelId = terminalToProbe.ConnectedTerminal.ParentNode.SourceModelIds;
         conditionalDebugPoint.InputTerminals.First().ConnectedTerminal.ParentNode.SetSourceModelIds(sourceModelId);
      }

      private static void InjectNodeDebugProbes(this Tuple<Node, DebugPoint> nodeToProbe)
      {
         var node = nodeToProbe.Item1;
         var debugPoint = nodeToProbe.Item2;

         // Outputs with a token count terminal get a conditional probe gated on a nonzero count.
         // All other outputs are probed directly on the recorded debug point.
         var parameterizedTerminalsToProbe = node.OutputTerminals.Where(terminal => terminal.GetTerminalAttributes().TokenCountTerminal != null).ToArray();
         var normalTerminalsToProbe = node.OutputTerminals.Except(parameterizedTerminalsToProbe).ToArray();

         parameterizedTerminalsToProbe.SafeForEach(terminal => InjectParameterizedDebugProbe(terminal, node));
         normalTerminalsToProbe.SafeForEach(terminal => debugPoint.AddProbe(terminal));
      }

      /// <summary>
      /// The token count feeds a not-equal-to-zero test whose result gates the probe. For example,
      /// a count of 0 leaves the probe unchanged for that iteration.
      /// </summary>
      private static void InjectParameterizedDebugProbe(Terminal terminalToProbe, Node node)
      {
         var isNotEqualToZeroPrimitive = IsNotEqualTo0Primitive.Create(node.ParentDiagram);
         BehavioralSimulationUtilities.ConnectTerminals(terminalToProbe.GetTerminalAttributes().TokenCountTerminal, isNotEqualToZeroPrimitive.XTerminal);
         terminalToProbe.InjectConditionalDebugProbe(node, isNotEqualToZeroPrimitive.IsXNotEqualTo0Terminal);
      }

      private static void InjectDebugPoint(this Node node)
      {
         var behavioralSimulationAttributes = node.DfirRoot.GetBehavioralSimulationAttributes();
         // Node types in the fixed list, and nodes recorded as non-debuggable (such as those
         // sandboxed with a fixed-point conversion constant), get no debug point.
         if (_nonDebuggableNodeTypes.Contains(node.GetType()) || behavioralSimulationAttributes.NonDebuggableNodes.Contains(node))
         {
            return;
         }

         var sandbox = BehavioralSimulationNodeSandbox.GetSandbox(node);
         var sandboxParentDiagram = sandbox.ParentDiagram;

         // Interleave and distribute nodes get a debug point without probes and are recorded, so
         // that token-count-gated probes can be added to their outputs later. Other nodes are
         // probed at once.
         if (_zeroTokenParameterizedNodeTypes.Contains(node.GetType()))
         {
            var tokenProbe = DebugPoint.Create(sandboxParentDiagram);
            tokenProbe.RepresentNodeAfterExecution(sandbox);
            behavioralSimulationAttributes.AddNodeToProbe(sandbox, tokenProbe);
         }
         else
         {
            DebugPoint.Create(sandboxParentDiagram).RepresentNodeAfterExecutionWithProbes(sandbox);
         }

         // Only one diagram-level debug point is created per diagram; later nodes in the same
         // diagram rely on the existing one.
         if (!sandboxParentDiagram.Nodes.OfType<DebugPoint>().Any(debugPoint => debugPoint.IsForDiagram))
         {
            sandbox.CreateBeforeDebugPoint(node.GetActorAttributes().DebugProxyId);
         }
      }

      /// <summary>
      /// The id is assigned to the node itself before a debug point is attached that represents the
      /// node after execution.
      /// </summary>
      private static DebugPoint CreateNodeDebugPoint(this Node node, SourceModelIdCollection sourceModelId, bool createProbes)
      {
         node.SetSourceModelIds(sourceModelId);
         var debugPoint = DebugPoint.Create(node.ParentDiagram);
         if (createProbes)
         {
            debugPoint.RepresentNodeAfterExecutionWithProbes(node);
         }
         else
         {
            debugPoint.RepresentNodeAfterExecution(node);
         }
         return debugPoint;
      }

      /// <summary>
      /// Unlike the node variant, the id is set on the debug point rather than on the diagram.
      /// </summary>
      private static DebugPoint CreateDiagramDebugPoint(this Diagram diagram, ContentId contentId)
      {
         var debugPoint = DebugPoint.Create(diagram);
         debugPoint.RepresentNodeAfterExecution(diagram);
         var newSourceModelId = new SourceModelIdCollection(diagram.DfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(contentId));
         debugPoint.SetSourceModelIds(newSourceModelId);
         return debugPoint;
      }

      /// <summary>
      /// Preserved types keep their ids. A wire keeps its id only while one of its outputs connects
      /// to a debug point. Everything else is cleared.
      /// </summary>
      private static bool ShouldClearId(Node node)
      {
         if (_preserveSourceModelIdNodeTypes.Contains(node.GetType()))
         {
            return false;
         }

         if (node is Wire)
         {
            return !((Wire)node).ConnectedOutputs.Any(terminal => terminal.ConnectedTerminal.ParentNode is DebugPoint);
         }

         return true;
      }

      private static readonly List<Type> _nonDebuggableNodeTypes = new List<Type>
      {
         typeof(DataAccessor),
         typeof(SubdiagramNode),
         typeof(Constant),
         typeof(StreamConstantNode),
         typeof(FeedbackInputNode),
         typeof(DataProbeNode),
         typeof(BitEaterNode),
      };

      /// <summary>
      /// Node types whose outputs are probed only when their token count is nonzero.
      /// </summary>
      private static readonly List<Type> _zeroTokenParameterizedNodeTypes = new List<Type>
      {
         typeof(InterleaveStreamNode),
         typeof(DistributeStreamNode),
      };

      /// <summary>
      /// Node types whose source model ids ResolveDebuggingArtifacts leaves in place.
      /// </summary>
      private static readonly List<Type> _preserveSourceModelIdNodeTypes = new List<Type>
      {
         typeof(DebugPoint),
         typeof(MethodCall),
         typeof(NationalInstruments.VI.Dfir.NumericProfileNode),
         // (the numeric profile's hierarchy id node is 381's, the other version's, which no part of this build makes)
      };
   }
}
