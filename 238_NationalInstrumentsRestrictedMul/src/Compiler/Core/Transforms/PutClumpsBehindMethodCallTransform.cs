/*
 * Replaces clump nodes on a diagram with method calls to newly built sub-VIs that hold each
 * clump's contents. Execute first handles HLS clumps, found through GetAllNodes, and then
 * homogeneous clumps, taken only from the diagram's own Nodes. One counter runs across both loops,
 * so every sub-VI gets a distinct name. Each sub-VI is registered with the compile info and, when
 * the implementation token exists, becomes its method call's implementation.
 * PutClumpNodeIntoMethodCall does the per-clump work: it moves the nodes into the sub-VI, adds a
 * data item and accessor per clump terminal, creates the method call, copies attributes and
 * rewires, then removes the clump.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;

using NationalInstruments.Dfir;

using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

using HlsVIUtilities = NationalInstruments.Restricted.Fpga.Compiler.Hls.HlsVIUtilities;
using TransformHelper = NationalInstruments.Restricted.Fpga.Dfir.TransformHelper;


namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// The numbering carries on from the HLS loop into the homogeneous loop: with two HLS clumps,
    /// the first homogeneous sub-VI is numbered 3.
    /// </summary>
    public class PutClumpsBehindMethodCallTransform : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Leaves the diagram untouched when the compile is to be abandoned.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
                return;
            DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            #region Debug Dump File
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Before DSPDClumperTransform");
            #endregion
            
            Diagram diagram = dfirRoot.BlockDiagram;
            int dspClumpCount = 0;

            // Snapshots the clumps into a new list because each iteration removes its clump from
            // the graph, which would break a live enumeration.
            foreach (HLSClumpNode hlsClump in new List<HLSClumpNode>(diagram.GetAllNodes().OfType<HLSClumpNode>()))
            {
                cancellationToken.ThrowIfCanceled();
                dspClumpCount++;
                // The "__HLS__" marker goes into the sub-VI name, and true turns on the HLS-only
                // cleanup of the clump diagram before its nodes are moved.
                Tuple<MethodCall, DfirRoot> methodCallAndSubVi = PutClumpNodeIntoMethodCall(hlsClump, dspClumpCount, "__HLS__", true);
                MethodCall methodCall = methodCallAndSubVi.Item1;
                DfirRoot subVi = methodCallAndSubVi.Item2;
                // Only HLS sub-VIs get their data items hooked to the connector pane here; the
                // homogeneous loop skips this step.
                HlsVIUtilities.HookupDataItemsToConnectorPane(subVi);
                compileInfo.AddVI(subVi);
                #region Add the MethodCall subVis
                var implementationToken = Dfir.Core.MethodCallImplementationAttributes.GetSparseAttributeToken(dfirRoot);
                // When the root has no implementation token, the method call is left without an
                // implementation entry, but the sub-VI is still added to the compile info.
                if (implementationToken != null)
                {
                    implementationToken[methodCall].Implementation = subVi;
                }
                #endregion
                DSPDHelpers.CheckForDuplicateIds(subVi);

                #region Debug Dump File
                DfirDebugHelpers.DSPDWriteDotFile(subVi, "Clump_VI_Ready_for_HLS");
                #endregion
            }

            // Uses diagram.Nodes, so only clumps directly on the top block diagram are found,
            // unlike the GetAllNodes search above.
            foreach (HomogenousClumpNode homogenousClump in new List<HomogenousClumpNode>(diagram.Nodes.OfType<HomogenousClumpNode>()))
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }
                dspClumpCount++;
                Tuple<MethodCall, DfirRoot> methodCallAndSubVi = PutClumpNodeIntoMethodCall(homogenousClump, dspClumpCount, "__HOM__", false);
                MethodCall methodCall = methodCallAndSubVi.Item1;
                DfirRoot subVi = methodCallAndSubVi.Item2;
                compileInfo.AddVI(subVi);
                
                #region Add the MethodCall subVis
                var implementationToken = Dfir.Core.MethodCallImplementationAttributes.GetSparseAttributeToken(dfirRoot);
                if (implementationToken != null)
                {
                    implementationToken[methodCall].Implementation = subVi;
                }
                #endregion
                DSPDHelpers.CheckForDuplicateIds(subVi);

                #region Debug Dump File
                DfirDebugHelpers.DSPDWriteDotFile(subVi, "Homogeneous_Clump_Behind_A_MethodCall");
                #endregion

            }

        // Runs once, after both loops have replaced every clump.
        dfirRoot.PatchAllSourceModelIdsToNearestParent();
        }

        /// <summary>
        /// Returns the new method call, now placed on the clump's parent diagram, and the sub-VI it
        /// calls. dspClumpCount is passed by value, so incrementing it here does not change the
        /// caller's counter.
        /// </summary>
        internal static Tuple<MethodCall, DfirRoot> PutClumpNodeIntoMethodCall(ClumpNode clump, int dspClumpCount,string clumpTypeIndicator, bool isHlsClump)
        {
            DfirRoot parentDfirRoot = clump.DfirRoot;



            // Generate reduced semantics VI, one for each clump
            string samplingFunctionInVIPath = LongPath.GetFileNameWithoutExtension(parentDfirRoot.LastNameStringIdentifier);
            string clumpType = clumpTypeIndicator;

            // With a root named "Filter", the HLS marker and count 1, the sub-VI is named
            // "Filter__HLS__1.gcdl"; the post-increment takes effect after the name is built.
            DfirRoot subVi = DSPDHelpers.CreateSubDfirRoot(samplingFunctionInVIPath + clumpType + dspClumpCount++.ToString(CultureInfo.CurrentCulture) + ".gcdl"
                ,parentDfirRoot.BlockDiagram, isHlsClump);

            Dictionary<Terminal, Terminal> ioTermMap = new Dictionary<Terminal, Terminal>();

            // For HLS clumps, branch nodes, unwired actor clumps and simple clumps are removed
            // before the node group is built, so they are not moved into the sub-VI.
            if (isHlsClump)
            {
            DSPDHelpers.RemoveBranchNodes(clump.Diagram);
            DSPDHelpers.RemoveUnwiredActorClumpNodes(clump.Diagram);
            DSPDHelpers.RemoveSimpleClumpNodes(clump.Diagram);
                }
            #region Dump Debug file
            DfirDebugHelpers.DSPDWriteDotFile(parentDfirRoot, "Clump_VI_First_Pass" + dspClumpCount);
            #endregion

            NodeGroup clumpNodeGroup = new NodeGroup();
            // Copies the node list because moving the nodes changes clump.Diagram.Nodes.
            clumpNodeGroup.AddNodeList(new List<Node>(clump.Diagram.Nodes));
            // Fills ioTermMap during the move; each key is a moved terminal in the sub-VI, and
            // each value is the terminal it was wired to before.
            TransformHelper.DisconnectAndMoveNodeGroupCrossVISafe(clumpNodeGroup, subVi.BlockDiagram, ioTermMap);

            int iDataDebugCount = 0;
            int oDataDebugCount = 0;
            // Connector indexes are shared by inputs and outputs: with two inputs and one output,
            // the inputs take 0 and 1 and the output takes 2.
            int connectorListIter = 0;

            // Collects the pre-move partner terminals in connector order, which is the order the
            // method call terminals are paired with later.
            List<Terminal> parentTermListInNewVI = new List<Terminal>();

            // Build input terminal connections for the new subVi
            string ioStringDebugName = string.Empty;
            ActorAttributes clumpAttr = DspDiagramDfirUtilities.GetActorAttributes(parentDfirRoot, clump);
            foreach (Terminal inTerm in clumpAttr.InputTerminalsDSPDOrdered)
            {
                Terminal inBorderMate = (inTerm.ParentNode as BorderNode).GetInnerTerminal(0, 0);
                // Finds the moved terminal by searching the map's values for the border's inner
                // terminal. If nothing matches, the default pair gives a null key, and the
                // Direction check on the next line throws.
                Terminal clumpInnerTerm = ioTermMap.FirstOrDefault(kvp => kvp.Value == inBorderMate).Key;

                Log.Assert(43343836u, clumpInnerTerm.Direction == Direction.Input, "ClumpToHLSCallTransform assertion failure");
                ioStringDebugName = "Data in " + iDataDebugCount;

                // An input data item is a parameter only on its first passing-rule slot; the
                // output items below reverse the two rules.
                DataItem dataItem = subVi.CreateDataItem(ioStringDebugName,
                                                         clumpInnerTerm.DataType,
                                                         null,
                                                         NIParameterPassingRule.Optional,
                                                         NIParameterPassingRule.NotAParameter,
                                                         connectorListIter);
                dataItem.UpdateConnectorPaneInfo(connectorListIter, "L" + iDataDebugCount);
                // Input values are read inside the sub-VI, so their accessor has an Output
                // terminal that feeds the moved node.
                DataAccessor dataAccessor = DataAccessor.Create(subVi.BlockDiagram,
                                                                dataItem,
                                                                Direction.Output);

                DSPDHelpers.CheckForDuplicateIds(subVi);

                // Records the old partner terminal so the matching method call terminal can be
                // wired to it later.
                parentTermListInNewVI.Add(ioTermMap[clumpInnerTerm]);
                WiringHelpers.WireTogether(dataAccessor.Terminal, clumpInnerTerm, SourceModelIdCollection.Empty, true);

                connectorListIter++;
                iDataDebugCount++;
            }

            // Build output terminal connections for the new subVi
            foreach (Terminal outTerm in clumpAttr.OutputTerminalsDSPDOrdered)
            {
                Terminal outBorderMate = (outTerm.ParentNode as BorderNode).GetInnerTerminal(0, 0);

                Terminal clumpInnerTerm = ioTermMap.FirstOrDefault(kvp => kvp.Value == outBorderMate).Key;

                // The output data item's accessor has an Input terminal, which is wired below to
                // the moved node's output.
                Log.Assert(2007813705u, clumpInnerTerm.Direction == Direction.Output, "ClumpToHLSCallTransform assertion failure");
                ioStringDebugName = "Data out " + oDataDebugCount;

                DataItem onDataItem = subVi.CreateDataItem(ioStringDebugName,
                                       clumpInnerTerm.DataType,
                                       null,
                                       NIParameterPassingRule.NotAParameter,
                                       NIParameterPassingRule.Optional,
                                       connectorListIter);
                // Output labels count from zero on their own, so the first output at connector
                // index 2 is labelled "R0".
                onDataItem.UpdateConnectorPaneInfo(connectorListIter, "R" + oDataDebugCount);
                DataAccessor onDataAccessor = DataAccessor.Create(
                    subVi.BlockDiagram,
                    onDataItem,
                    Direction.Input);

                DSPDHelpers.CheckForDuplicateIds(subVi);

                parentTermListInNewVI.Add(ioTermMap[clumpInnerTerm]);
                WiringHelpers.WireTogether(onDataAccessor.Terminal, clumpInnerTerm, SourceModelIdCollection.Empty, true);
                connectorListIter++;
                oDataDebugCount++;
            }

            #region WireIoToMethodCall
            // The method call is created on the clump's parent diagram, so it sits where the clump
            // sat.
            MethodCall methodCall = MethodCall.Create(clump.ParentDiagram, subVi);
            methodCall.SetSourceModelIds(clump.SourceModelIds);
            // Carries the clump's execution time and initiation interval over to the method call's
            // actor attributes.
            DspDiagramDfirUtilities.InitializeActorAttributes(methodCall, subVi.LastNameStringIdentifier, clumpAttr.ExecutionTime.SingleValue, clumpAttr.InitiationInterval.SingleValue);

            Terminal[] previousVITerms = parentTermListInNewVI.ToArray();
            Terminal[] newMethodCallTerms = methodCall.Terminals.ToArray();
            // The pairing below is by index, so it relies on the method call terminals following
            // the connector indexes assigned above.
            Log.Assert(978821926u, previousVITerms.Count() == newMethodCallTerms.Count(), "ClumpToHLSCallTransform assertion failure");

            for (int index = 0; index < previousVITerms.Count(); index++)
            {
                Terminal newTerm = newMethodCallTerms[index];
                Terminal oldTerm = previousVITerms[index];

                DspDiagramDfirUtilities.GetActorAttributes(methodCall).AddTerminal(newTerm);

                List<Terminal> oldInnerTerms = new List<Terminal>();
                TerminalAttributes oldTermAttributes;
                BorderNode oldBorderNode = oldTerm.ParentNode as BorderNode;
                // A partner outside this clump's border is wired to directly and supplies its own
                // terminal attributes.
                if (oldBorderNode == null || oldBorderNode.ParentNode != clump)
                {
                    oldInnerTerms.Add(oldTerm);
                    oldTermAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(methodCall.DfirRoot, oldTerm);
                }
                else
                {
                    var oldOuterTerm = oldBorderNode.GetOuterTerminal(0);
                    oldTermAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(methodCall.DfirRoot, oldOuterTerm);
                    // For a border terminal of this clump, the outer terminal supplies the
                    // attributes. An input border fans out to every immediate sink of the outer
                    // terminal.
                    if (oldTerm.IsInput)
                    {
                        oldInnerTerms.AddRange(WiringHelpers.GetImmediateSinkTerminals(oldOuterTerm));
                    }
                    else
                    {
                        // For an output border, the ultimate source is preferred, and the
                        // immediate source is used when no ultimate source is found.
                        Terminal ultimateSource = WiringHelpers.GetUltimateSourceTerminal(oldOuterTerm);
                        if (ultimateSource != null)
                        {
                            oldInnerTerms.Add(ultimateSource);
                        }
                        else
                        {
                            oldInnerTerms.Add(WiringHelpers.GetImmediateSourceTerminal(oldOuterTerm));
                        }
                    }
                }
                // Terminal attributes are copied before wiring, so each method call terminal keeps
                // the token settings of the clump terminal it replaces.
                oldTermAttributes.CopyAttributeFieldsTo(DspDiagramDfirUtilities.GetTerminalAttributes(newTerm), new NodeCopyInfo());
                foreach (Terminal innerTerm in oldInnerTerms)
                {
                    WiringHelpers.WireTogether(newTerm, innerTerm, SourceModelIdCollection.Empty, true);
                }
            }
            #endregion

       // Removed last, after every outer connection has been rewired to the method call.
       clump.RemoveFromGraphWithUnwire();

            return new Tuple<MethodCall, DfirRoot>(methodCall, subVi);
        }
    }
}
