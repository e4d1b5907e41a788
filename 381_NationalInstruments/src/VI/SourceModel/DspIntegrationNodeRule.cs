using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A rule for handling twin behavior across contexts for DSP Integration node in LabVIEW FPGA and LabVIEW VI.
    /// </summary>
    public class DspIntegrationNodeRule : BatchRule
    {
        /// <summary>
        /// Handles palette drops of DSP integration nodes onto host and FPGA block diagrams.
        /// </summary>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // This rule only runs on palette-drop events:
            if (!context.ShouldRunFinalRules || !context.HasTag(typeof(PaletteDropTag)))
            {
                // Nothing is changed during ordinary edits; twins are only reconciled when a
                // palette drop is committed with the final rules.
                return;
            }

            foreach (var item in transactions)
            {
                // Handle drop event for an integration node onto the Host block diagram.
                var hostAdd = item.AsOwnerChange<HostDspIntegrationNode, Element>();
                if (hostAdd.IsValid && hostAdd.ChangeType == OwnerComponentChangeType.Insert)
                {
                    var addedHostNode = hostAdd.Component;
                    int hostTwinCount, fpgaTwinCount;
                    // The counts are per linked VI, not per node: each VI adds at most one to each
                    // count, however many matching nodes it holds.
                    CountTwinsInOtherContexts(addedHostNode, addedHostNode.Guid, out hostTwinCount, out fpgaTwinCount);

                    // With no twins anywhere, a host node is kept only when it lands on a host
                    // diagram.
                    if (hostTwinCount == 0 && fpgaTwinCount == 0)
                    {
                        // This node is in a totally new target class. 
                        // So should only allow adding the node to the Host block diagram and not the FPGA.
                        if (!IntegrationNodeHelpers.IsNodeOnHost(addedHostNode))
                        {
                            // Call node is being dropped on an LVFPGA block diagram. Delete.
                            addedHostNode.Delete();
                        }
                    }
                    else if (hostTwinCount > 0 && fpgaTwinCount == 0)
                    {
                        // This node is an existing target class but is new to the host block diagram.
                        SetTargetIfNeeded(addedHostNode);
                    }
                    else if (hostTwinCount == 0 && fpgaTwinCount > 0)
                    {
                        // This node is on an existing target class and in the same context as the twin.
                        addedHostNode.Delete();
                    }
                    else
                    {
                        Log.ReportError(2560128500u, "Invalid state while dropping GMRD call on a GVI.");
                    }
                }

                // Handle drop event for an integration node onto the FPGA block diagram.
                var fpgaAdd = item.AsOwnerChange<FpgaDspIntegrationNode, Element>();
                if (fpgaAdd.IsValid && fpgaAdd.ChangeType == OwnerComponentChangeType.Insert)
                {
                    var addedFpgaNode = fpgaAdd.Component;
                    int hostTwinCount, fpgaTwinCount;
                    CountTwinsInOtherContexts(addedFpgaNode, addedFpgaNode.Guid, out hostTwinCount, out fpgaTwinCount);

                    // This branch mirrors the host case with the roles swapped: a first drop
                    // survives only off the host.
                    if (hostTwinCount == 0 && fpgaTwinCount == 0)
                    {
                        // This node is in a totally new target class. 
                        // So should only allow adding the node to the fpga block diagram.
                        if (IntegrationNodeHelpers.IsNodeOnHost(addedFpgaNode))
                        {
                            // Call node is being dropped on a host block diagram. Delete.
                            addedFpgaNode.Delete();
                        }
                    }
                    else if (hostTwinCount == 0 && fpgaTwinCount > 0)
                    {
                        // This node is an existing target class but is new to the fpga block diagram.
                        SetTargetIfNeeded(addedFpgaNode);
                    }
                    else if (hostTwinCount > 0 && fpgaTwinCount == 0)
                    {
                        // This node is on an existing target class and in the same context as the twin.
                        addedFpgaNode.Delete();
                    }
                    else
                    {
                        Log.ReportError(2869934804u, "Invalid state while dropping GMRD call on a GVI.");
                    }
                 }
            }
        }

        private static void CountTwinsInOtherContexts(Node node, string guid, out int hostTwinCount, out int fpgaTwinCount)
        {
            // A null or empty Guid falls back to matching by Identifier instead of by Guid.
            if (string.IsNullOrEmpty(guid))
            {
                CountTwinsAcrossAllOthersContextsUsingIdentifiers(node, out hostTwinCount, out fpgaTwinCount);
            }
            else
            {
                CountTwinsAcrossAllOtherContextsUsingGuids(node, guid, out hostTwinCount, out fpgaTwinCount);
            }
        }

        private static void CountTwinsAcrossAllOtherContextsUsingGuids(Node node, string guid, out int hostTwinCount, out int fpgaTwinCount)
        {
            hostTwinCount = 0;
            fpgaTwinCount = 0;
            
            // An unowned node has no envoy to search, so both counts stay zero and the caller
            // treats the node as brand new.
            if (node.Owner == null)
            {
                return;
            }
            
            // iterate across all contexts                    
            var linkedVIs = Envoy.GetEnvoy(node.Owner).LoadedLinkedEnvoys.Select(linkedEnvoy => linkedEnvoy.ReferenceDefinition as VirtualInstrument);
            
            foreach (var vi in linkedVIs)
            {
                // The whole block diagram is searched breadth-first, so nodes nested inside
                // structures also count as twins.
                if (vi.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<HostDspIntegrationNode>().Any(n => n.Guid == guid))
                {
                    // found host twin in other VI
                    hostTwinCount++;
                }
                
                if (vi.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<FpgaDspIntegrationNode>().Any(n => n.Guid == guid))
                {
                    // found fpga twin in other VI
                    fpgaTwinCount++;
                }
            }           
        }

        private static void CountTwinsAcrossAllOthersContextsUsingIdentifiers(Node node, out int hostTwinCount, out int fpgaTwinCount)
        {
            hostTwinCount = 0;
            fpgaTwinCount = 0;
            
            if (node.Owner == null)
            {
                return;
            }

            // iterate across all contexts
            var linkedVIs = Envoy.GetEnvoy(node.Owner).LoadedLinkedEnvoys.Select(linkedEnvoy => linkedEnvoy.ReferenceDefinition as VirtualInstrument);
            
            foreach (var vi in linkedVIs)
            {
               if (vi.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<HostDspIntegrationNode>().Any(n => n.Identifier == node.Identifier))
                {
                    // found host twin in other VI
                    hostTwinCount++;
                }

                if (vi.BlockDiagram.GetDescendantsBreadthFirst(t => true).OfType<FpgaDspIntegrationNode>().Any(n => n.Identifier == node.Identifier))
                {
                    // found fpga twin in other VI
                    fpgaTwinCount++;
                }
            }
        }

        private static void SetTargetIfNeeded(MocCommonMethodCall node)
        {
            // The target is copied only while it still holds the empty placeholder target, so a
            // target that is already set is never overwritten.
            if (node.Owner == null || node.Target.ToString() != ":NationalInstruments:LabVIEW:DspDiagram:EmptyDspMethodCall:Empty")
            {
                return;
            }

            var linkedVIs = Envoy.GetEnvoy(node.Owner).LoadedLinkedEnvoys.Select(linkedEnvoy => linkedEnvoy.ReferenceDefinition as VirtualInstrument);            
            if (node is FpgaDspIntegrationNode || node is HostDspIntegrationNode)
            {
                // GetFirstLinkedNode can return null when no linked VI holds a node of the same
                // type under this identifier; the next line dereferences the result.
                var existing = GetFirstLinkedNode(node, linkedVIs);
                node.Target = existing.Target;
                return;
            }

            Log.ReportError(4291947692u, "Invalid state while dropping Dsp Integration Node");     

        }

        /// <summary>
        /// A match must have the same identifier and the same concrete type, so a host node never
        /// takes its target from an FPGA node.
        /// </summary>
        private static T GetFirstLinkedNode<T>(T existing, IEnumerable<VirtualInstrument> linkedVIs) where T : Content
        {
            Type nodeType = existing.GetType();
            foreach (var vi in linkedVIs)
            {                                                                        
                Content matchingNodeInVi;
                if (vi.TransactionRecruiter.IdentifierDictionary.TryGetValue(existing.Identifier, out matchingNodeInVi))
                {
                    if (nodeType == matchingNodeInVi.GetType())
                    {
                        return matchingNodeInVi as T;
                    }
                }
            }

            return null;
        }
    }
}
