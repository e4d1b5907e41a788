/*
 * Wraps each MRD node that is not clumped with a feedback output node in its own sandbox frame on
 * the node's current diagram. The node is moved inside and its attributes are copied onto the
 * frame. When a constant feeds the node's fixed-point conversion, that constant and its wire move
 * into the sandbox too. In that case the node is also marked non-debuggable and the sandbox is
 * recorded as root-level, paired with the constant.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public static class BehavioralSimulationNodeSandbox
   {
      public static void InjectNodeSandboxes(this DfirRoot dfirRoot)
      {
         dfirRoot.GetBehavioralSimulationAttributes().MrdNodes.Where(RequiresSandbox).SafeForEach(InjectNodeSandbox);
      }

      private static void InjectNodeSandbox(Node node)
      {
         var constantDataTypesToPreserve = new List<Node>();
         var constantConnectedToFxpConversionNode = BehavioralSimulationUtilities.GetConstantConnectedToFxpConversionNode(node);
         if (constantConnectedToFxpConversionNode != null)
         {
            constantDataTypesToPreserve.Add(constantConnectedToFxpConversionNode);
            // The constant's output wire is moved along with the constant.
            constantDataTypesToPreserve.Add(constantConnectedToFxpConversionNode.OutputTerminal.GetWireIfConnected());
         }

         var sandbox = node.InjectSandbox(node.ParentDiagram, $"Node Sandbox: {node.GetType().Name}", constantDataTypesToPreserve);
         if (constantConnectedToFxpConversionNode != null)
         {
            var behavioralSimulationAttributes = node.DfirRoot.GetBehavioralSimulationAttributes();
            behavioralSimulationAttributes.AddNonDebuggableNode(node);
            behavioralSimulationAttributes.AddRootLevelSandbox(sandbox, constantConnectedToFxpConversionNode);
         }
      }

      private static Frame InjectSandbox(this Node node, Diagram diagram, string annotation, IEnumerable<Node> additionalNodes)
      {
         var sandbox = BehavioralSimulationUtilities.CreateSandbox(diagram, node, annotation);

         var nodeGroup = new NodeGroup();
         nodeGroup.AddNode(node);

         if (additionalNodes != null)
         {
            nodeGroup.AddNodeList(additionalNodes);
         }

         BehavioralSimulationUtilities.MoveAndReconnectNodes(nodeGroup, sandbox.Diagram);
         BehavioralSimulationUtilities.ReflectAttributes(node, sandbox);

         return sandbox;
      }

      /// <summary>
      /// A frame or a feedback-clumped node is returned unchanged, since these get no sandbox here.
      /// Any other node yields the structure that owns its diagram.
      /// </summary>
      public static Node GetSandbox(this Node node)
      {
         return (node is Frame || node.IsClumped<FeedbackOutputNode>()) ? node : node.ParentDiagram.ParentStructure;
      }

      private static bool RequiresSandbox(Node node)
      {
         return !node.IsClumped<FeedbackOutputNode>();
      }
   }
}
