using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Encapsulates rules necessary for GMRD Integration Node dropped from the palette on a GVI:
   ///
   /// 1) A node without twins in other contexts is kept only in the context it belongs to.
   ///
   /// 2) A node with a twin of the same kind in another context takes the target of that twin.
   ///
   /// 3) A node whose only twins are of the other kind is deleted.
   /// </summary>
   public class DspIntegrationNodeRule : BatchRule
   {
      /// <summary>
      /// Handles all the logic described in the comment above this class.
      /// </summary>
      /// <param name="transactions">TransactionItemCollection</param>
      /// <param name="context">IRuleExecuteContext</param>
      protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
      {
         // Runs only in the final pass of a palette drop; moves, pastes and loads of existing
         // nodes are left alone so their targets are never rewritten here.
         if (!context.ShouldRunFinalRules ||
            !context.HasTag(typeof(PaletteDropTag)))
         {
            return;
         }

         foreach (TransactionItem transactionItem in transactions)
         {
            // A transaction item can describe a host or an FPGA insert, so both checks run on
            // every item and at most one matches.
            var hostNodeChange = transactionItem.AsOwnerChange<HostDspIntegrationNode, Element>();
            if (hostNodeChange.IsValid &&
               hostNodeChange.ChangeType == OwnerComponentChangeType.Insert)
            {
               var hostNode = hostNodeChange.Component;
               // Counts are per linked VI, not per node: a VI holding several matching nodes still
               // adds one.
               CountTwinsInOtherContexts(hostNode, hostNode.Guid, out var hostVersionCount, out var fpgaVersionCount);
               // No matching version in host or fpga. Keep the node only when it is on the host.
               if (hostVersionCount == 0 && fpgaVersionCount == 0)
               {
                  // With no twin anywhere, a host node survives only on a host diagram, so
                  // dropping it on an FPGA diagram removes it.
                  if (!IntegrationNodeHelpers.IsNodeOnHost(hostNode))
                  {
                     hostNode.Delete();
                  }
               }
               // Matching version in host context only. Take over its target.
               else if (hostVersionCount > 0 && fpgaVersionCount == 0)
               {
                  // Only an untargeted node is changed; an existing target is kept.
                  SetTargetIfNeeded(hostNode);
               }
               // Matching version in fpga context only. Delete current version from palette drop.
               else if (hostVersionCount == 0 && fpgaVersionCount > 0)
               {
                  // A host node may not join a family whose only twins are FPGA nodes.
                  hostNode.Delete();
               }
               // Should never be able to drag and drop more then one context twin.
               else
               {
                  // Twins of both kinds are not expected from a single drop; the node is left as
                  // it is and only logged.
                  Log.ReportError(2560128500u, "Invalid state while dropping GMRD call on a GVI.");
               }
            }

            var fpgaNodeChange = transactionItem.AsOwnerChange<FpgaDspIntegrationNode, Element>();
            if (fpgaNodeChange.IsValid &&
               fpgaNodeChange.ChangeType == OwnerComponentChangeType.Insert)
            {
               var fpgaNode = fpgaNodeChange.Component;
               CountTwinsInOtherContexts(fpgaNode, fpgaNode.Guid, out var hostVersionCount, out var fpgaVersionCount);
               // No matching version in host or fpga. Keep the node only when it is not on the host.
               if (hostVersionCount == 0 && fpgaVersionCount == 0)
               {
                  // Mirror of the host case: with no twin, an FPGA node survives only off the
                  // host.
                  if (IntegrationNodeHelpers.IsNodeOnHost(fpgaNode))
                  {
                     fpgaNode.Delete();
                  }
               }
               // Matching version in fpga context only. Take over its target.
               else if (hostVersionCount == 0 && fpgaVersionCount > 0)
               {
                  SetTargetIfNeeded(fpgaNode);
               }
               // Matching version in host context only. Delete current version from palette drop.
               else if (hostVersionCount > 0 && fpgaVersionCount == 0)
               {
                  // An FPGA node may not join a family whose only twins are host nodes.
                  fpgaNode.Delete();
               }
               // Should never be able to drag and drop more then one context twin.
               else
               {
                  Log.ReportError(2869934804u, "Invalid state while dropping GMRD call on a GVI.");
               }
            }
         }
      }

      /// <summary>
      /// Counts the twins by guid, or by identifier when the node has no guid.
      /// </summary>
      /// <param name="node">Node</param>
      /// <param name="guid">string</param>
      /// <param name="hostTwinCount">Out Param</param>
      /// <param name="fpgaTwinCount">Out Param</param>
      private static void CountTwinsInOtherContexts(Node node, string guid,out int hostTwinCount, out int fpgaTwinCount)
      {
         // A null or empty guid cannot tell twins apart, so matching falls back to the identifier.
         if (string.IsNullOrEmpty(guid))
         {
            CountTwinsAcrossAllOthersContextsUsingIdentifiers(node, out hostTwinCount, out fpgaTwinCount);
            return;
         }

         CountTwinsAcrossAllOtherContextsUsingGuids(node, guid, out hostTwinCount, out fpgaTwinCount);
      }

      /// <summary>
      /// Using Guids count the number of twins in each context
      /// </summary>
      /// <param name="node"> Current node</param>
      /// <param name="guid"> Guid to compare</param>
      /// <param name="hostTwinCount">Out param</param>
      /// <param name="fpgaTwinCount">Out Param</param>
      private static void CountTwinsAcrossAllOtherContextsUsingGuids(Node node, string guid, out int hostTwinCount, out int fpgaTwinCount)
      {
         hostTwinCount = 0;
         fpgaTwinCount = 0;
         // A node not yet owned has no envoy to find linked VIs through, so both counts stay zero.
         if (node.Owner == null)
         {
            return;
         }

         // The cast yields null for a linked definition that is not a VirtualInstrument, and the
         // block diagram access then throws.
         foreach (VirtualInstrument v in Envoy.GetEnvoy(node.Owner).LoadedLinkedEnvoys.Select(linkedEnvoy => linkedEnvoy.ReferenceDefinition as VirtualInstrument))
         {
            // The whole diagram is walked twice per VI, once per node kind, so cost grows with
            // diagram size times linked VI count.
            if (v.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<HostDspIntegrationNode>().Any(n => n.Guid == guid))
            {
               hostTwinCount++;
            }

            if (v.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<FpgaDspIntegrationNode>().Any(n => n.Guid == guid))
            {
               fpgaTwinCount++;
            }
         }
      }

      /// <summary>
      /// Using Identifiers count the number of twins in each context
      /// </summary>
      /// <param name="node">Current Node</param>
      /// <param name="hostTwinCount">Out Param</param>
      /// <param name="fpgaTwinCount">Out Param</param>
      private static void CountTwinsAcrossAllOthersContextsUsingIdentifiers(Node node, out int hostTwinCount, out int fpgaTwinCount)
      {
         hostTwinCount = 0;
         fpgaTwinCount = 0;
         if (node.Owner == null)
         {
            return;
         }

         // Same walk as the guid version, but nodes match when their identifier equals the dropped
         // node's identifier.
         foreach (VirtualInstrument v in Envoy.GetEnvoy(node.Owner).LoadedLinkedEnvoys.Select(linkedEnvoy => linkedEnvoy.ReferenceDefinition as VirtualInstrument))
         {
            if (v.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<HostDspIntegrationNode>().Any(n => n.Identifier == node.Identifier))
            {
               hostTwinCount++;
            }

            if (v.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<FpgaDspIntegrationNode>().Any(n => n.Identifier == node.Identifier))
            {
               fpgaTwinCount++;
            }
         }
      }

      /// <summary>
      /// If this node has been dragged into a new context with a twin, set its target
      /// to the name of another native method call with the same identifier.
      /// </summary>
      /// <param name="node">MocCommon MethodCall. Can be a Host of Fpga MethodCall</param>
      private static void SetTargetIfNeeded(MocCommonMethodCall node)
      {
         // Built on every call; the comparison below relies on QualifiedName equality with this
         // value.
         QualifiedName EmptyMethodCallTarget = new(string.Empty, "NationalInstruments", "LabVIEW", "DspDiagram", "EmptyDspMethodCall", "Empty");
         // Only a node still holding the empty placeholder target takes a twin's target, so a node
         // that already has one keeps it.
         if (node.Owner == null ||
             (node.Target != EmptyMethodCallTarget))
         {
            return;
         }

         var linkedVIs = Envoy.GetEnvoy(node.Owner).LoadedLinkedEnvoys.Select(linkedEnvoy => linkedEnvoy.ReferenceDefinition as VirtualInstrument);
         if (node is FpgaDspIntegrationNode || node is HostDspIntegrationNode)
         {
            // GetFirstLinkedNode returns null when no VI has a node of the same runtime type under
            // this identifier, and reading its Target then throws.
            var other = GetFirstLinkedNode(node, linkedVIs);
            node.Target = other.Target;
         }
         else
         {
            Log.ReportError(4291947692u, "Invalid state while dropping Dsp Integration Node"); 
         }
      }

      /// <summary>
      /// Get the node with the same twin that is already loaded. It can be a Host Or Fpga twin
      /// </summary>
      /// <typeparam name="T">MocCommonMethodCall: HostDspIntegrationNode or FpgaDspIntegrationNode</typeparam>
      /// <param name="existing"> The current node</param>
      /// <param name="linkedVIs">Collection of linkedVIs are scanned to match the twin</param>
      /// <returns></returns>
      private static T GetFirstLinkedNode<T>(T existing, System.Collections.Generic.IEnumerable<VirtualInstrument> linkedVIs) where T : Content
      {
         // The runtime type is compared, so a host node never matches an FPGA node even when the
         // identifiers are equal.
         Type initiallyGrabbedNodeType = existing.GetType();
         Content? matchingNode;
         foreach (VirtualInstrument v in linkedVIs)
         {
            // The lookup uses each VI's identifier dictionary, not the guid, and the first VI in
            // enumeration order with a match wins.
            bool hasKey = v.TransactionRecruiter.IdentifierDictionary.TryGetValue(existing.Identifier, out matchingNode);
            if (hasKey && initiallyGrabbedNodeType == matchingNode.GetType())
            {
               return (T)matchingNode;
            }
         }
         return null;
      }
   }
}
