using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Transforms the Channel Wire nodes from generic (allow input AND output) to specific (input OR output)
    /// and updates the Source Model ID properties of the relevant nodes.
    /// </summary>
    public sealed class ChannelWireDirectionAndErrorCheckTransform : IAsyncDfirTransform
    {
        private enum PartZeroResult
        {
            FoundNothingChannelRelated,
            FoundSomeChannelTerminals,
            FoundSomeChannelTerminalsAndWires
        }

        private enum TerminalClassification
        {
            DataAccessor,
            RegularNode,
            OutsideTunnel,
            InsideTunnel,
            BadConstant
        }

        private SemanticAnalysisTransform _semanticAnalyzer;

        private static readonly string DataItemNamePrefix = "NI.ChannelWireInstance.Temp";

        public static readonly string ChannelErrorCategory = "NationalInstruments.Compiler.SemanticAnalysis.ChannelWires";

        private static readonly DfirMessage ErrorChannelTypeCannotBeAConstant = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTypeCannotBeAConstant);
        private static readonly DfirMessage ErrorChannelTerminalMustBeWired = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTerminalMustBeWired);
        private static readonly DfirMessage ErrorChannelDataAccessorMustBeOnConnectorPane = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelDataAccessorMustBeOnConnectorPane);
        private static readonly DfirMessage ErrorChannelDataAccessorMustBeInTopLevelDiagram = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelDataAccessorMustBeInTopLevelDiagram);
        private static readonly DfirMessage ErrorChannelDataAccessorMustBeUnique = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelDataAccessorMustBeUnique);
        private static readonly DfirMessage ErrorChannelWireInstantiateFunctionIsBroken = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireInstantiateFunctionIsBroken);
        private static readonly DfirMessage ErrorChannelWireCannotEnterAndLeaveVI = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireCannotEnterAndLeaveVI);
        private static readonly DfirMessage ErrorChannelWireCannotEnterAndLeaveStructure = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireCannotEnterAndLeaveStructure);
        private static readonly DfirMessage ErrorChannelTerminalNotMaintainedOnAllOverloads = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTerminalNotMaintainedOnAllOverloads);
        private static readonly DfirMessage ErrorChannelWireTooManyWriters = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireTooManyWriters);
        private static readonly DfirMessage ErrorChannelWireTooManyReaders = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireTooManyReaders);
        private static readonly DfirMessage ErrorChannelTunnelAtLeastOneInsideMustBeWired = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTunnelAtLeastOneInsideMustBeWired);
        private static readonly DfirMessage ErrorChannelTunnelCannotBeIndexingConcatenatingOrConditional = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTunnelCannotBeIndexingConcatenatingOrConditional);
        private static readonly DfirMessage ErrorChannelCannotConnectToTerminal = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelCannotConnectToTerminal);
        private static readonly DfirMessage ErrorChannelNeedsAtLeastOneWriter = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelNeedsAtLeastOneWriter);
        private static readonly DfirMessage ErrorChannelNeedsAtLeastOneReader = new DfirMessage(MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelNeedsAtLeastOneReader);
        // End of DFIR messages

        private class FindWiredChannelTerminalsVisitor : NodeVisitor
        {
            private readonly bool _setErrors;
            private readonly HashSet<Terminal> _wiredChannelTerminals = new HashSet<Terminal>();

            public FindWiredChannelTerminalsVisitor(bool setErrors)
            {
                _setErrors = setErrors;
            }

            public HashSet<Terminal> WiredChannelTerminals
            {
                get { return _wiredChannelTerminals; }
            }

            public bool FoundAnythingChannelRelated
            {
                get;
                private set;
            }

            protected override void VisitNode(Node node)
            {
            }

            protected override void VisitDataAccessor(DataAccessor dataAccessor)
            {
                Terminal accessorTerminal = dataAccessor.Terminal;
                if (!accessorTerminal.DataType.IsAsyncChannelType())
                {
                    return;
                }

                FoundAnythingChannelRelated = true;
                var dfirRoot = dataAccessor.DfirRoot;
                bool isInChannelCoreFunction = IsChannelCoreFunctionName(dfirRoot.Name.Name);
                AddTerminalToHashIfChannelAndWired(accessorTerminal, _wiredChannelTerminals, _setErrors && !isInChannelCoreFunction);
                if (_setErrors)
                {
                    // Data Accessors must be on the connector pane of the VI
                    var dataItem = dataAccessor.DataItem;
                    if (!dataItem.IsOnConnectorPane)
                    {
                        dataAccessor.SetDfirMessage(ErrorChannelDataAccessorMustBeOnConnectorPane);
                    }

                    if (dataAccessor.ParentDiagram != dfirRoot.BlockDiagram)
                    {
                        dataAccessor.SetDfirMessage(ErrorChannelDataAccessorMustBeInTopLevelDiagram);
                    }

                    if (dataItem.DataAccessors.Count != 1)
                    {
                        dataAccessor.SetDfirMessage(ErrorChannelDataAccessorMustBeUnique);
                    }
                }
            }

            protected override void VisitConstant(Constant constant)
            {
                Terminal constantTerminal = constant.OutputTerminal;
                if (constantTerminal.DataType.IsAsyncChannelType())
                {
                    FoundAnythingChannelRelated = true;

                    if (_setErrors)
                    {
                        // Channel constants are invalid.  The right way to have a constant is to do an Instantiate call.
                        constant.SetDfirMessage(ErrorChannelTypeCannotBeAConstant);
                    }

                    AddTerminalToHashIfChannelAndWired(constantTerminal, _wiredChannelTerminals, false);
                }
            }

            protected override void VisitMethodCall(MethodCall methodCall)
            {
                bool isInChannelCoreFunction = IsChannelCoreFunctionName(methodCall.TargetName.Name);
                foreach (Terminal methodTerminal in methodCall.Terminals)
                {
                    FoundAnythingChannelRelated |= methodTerminal.DataType.IsAsyncChannelType();
                    AddTerminalToHashIfChannelAndWired(methodTerminal, _wiredChannelTerminals, _setErrors && !isInChannelCoreFunction);
                }
            }

            protected override void VisitCallByReferenceNode(CallByReferenceNode callByReferenceNode)
            {
                foreach (Terminal terminal in callByReferenceNode.Terminals)
                {
                    FoundAnythingChannelRelated |= terminal.DataType.IsAsyncChannelType();
                    AddTerminalToHashIfChannelAndWired(terminal, _wiredChannelTerminals, _setErrors);
                }
            }
        }

        public ChannelWireDirectionAndErrorCheckTransform(SemanticAnalysisTransform semanticAnalyzer)
        {
            _semanticAnalyzer = semanticAnalyzer;
        }

        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");

            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // Part zero severs every channel web into endpoints joined by temporary DataItems.
            // Semantic analysis only needs to run again when wired channel terminals were found,
            // because only then was the graph rewritten.
            var partZeroResult = PartZeroSeverAllChannelEndpoints(dfirRoot);
            if (partZeroResult != PartZeroResult.FoundNothingChannelRelated)
            {
                if (partZeroResult == PartZeroResult.FoundSomeChannelTerminalsAndWires)
                {
                    // Semantic analysis runs between the two parts so that the temporary DataItems
                    // and accessors created by part zero get their types inferred before part one
                    // reunifies them.
                    await _semanticAnalyzer.ExecuteAsync(dfirRoot, cancellationToken);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        CompileCanceledException.ThrowIt();
                    }
                }

                // Part one runs whenever anything channel related was found, even with no wires,
                // so that lonely accessors still get their reader and writer counts set.
                await PartOneReunifyAndReverseChannelsAsync(dfirRoot);
            }
        }

        /// <summary>
        /// Part Zero meta-wires together the "endpoints" of each weblet of terminal/wire/channel-terminal.
        /// Any endpoints that have meta-channels with no sources are cut so they become endpoints (DataAccessors if there are not already other Constant/input Terminals).
        /// Any metaWire cycles are cut into threads (also ending with DataAccessors).
        /// </summary>
        /// <param name="dfirRoot">The DFIR root whose endpoints are to be reunified.</param>
        /// <returns>Indicates whether no channel terminals were found, some were found, or some were found and wired.</returns>
        private PartZeroResult PartZeroSeverAllChannelEndpoints(DfirRoot dfirRoot)
        {
            // Only messages in this transform's category are cleared, so messages from other
            // transforms survive a rerun of this pass.
            dfirRoot.ClearDfirMessagesRecursively(ChannelErrorCategory);

            // The visitor is created with setErrors true, so unwired channel terminals and
            // misplaced accessors are reported during this scan.
            var visitor = new FindWiredChannelTerminalsVisitor(true);
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes())
            {
                node.AcceptVisitor(visitor);
            }

            var wiredChannelTerminals = visitor.WiredChannelTerminals;

            var partZeroResult = PartZeroResult.FoundNothingChannelRelated;
            if (visitor.FoundAnythingChannelRelated)
            {
                partZeroResult = wiredChannelTerminals.Any() ? PartZeroResult.FoundSomeChannelTerminalsAndWires : PartZeroResult.FoundSomeChannelTerminals;
            }

            // SetAnyChannelRoutingErrors removes every endpoint of the current web from
            // wiredChannelTerminals, and the first terminal is always in its own endpoint set.
            // Each pass therefore shrinks the set, which guarantees the loop ends.
            uint dataItemCount = 0;
            while (wiredChannelTerminals.Any())
            {
                var terminal = wiredChannelTerminals.First();
                var endpointTerminals = new HashSet<Terminal>();
                endpointTerminals.Add(terminal);
                var spiderWires = new HashSet<Wire>();

                var firstWire = terminal.GetWireIfConnected();
                // The starting terminal is excluded from the spider, so only the far side of its
                // wire is explored. It is already in the endpoint set.
                SpiderToFindEndpointTerminals(terminal, firstWire, endpointTerminals, spiderWires, true);

                // Get any source, or failing that, get any endpoint (we use this to find the type of the this "meta-wire").
                // Cut all endpoint channels from source or destination
                if (!SetAnyChannelRoutingErrors(wiredChannelTerminals, endpointTerminals, spiderWires, out Terminal anySource))
                {
                    DataItem dataItem = null;
                    // When no endpoint is a sink, no source type exists, and the starting
                    // terminal's type is used to type the temporary DataItem.
                    var startingChannelType = (anySource != null) ? anySource.DataType : terminal.DataType;

                    // Every endpoint and every tunnel cycle in one web shares a single DataItem,
                    // created lazily by the first CutThread. That is how part one can find the
                    // pieces again and merge them.
                    endpointTerminals.ForEach((Terminal t) => { CutEndpoint(t, anySource != null, startingChannelType, ref dataItem, ref dataItemCount); });
                    // Cycle threads are cut only after the endpoints, so they reuse the same
                    // DataItem and counter.
                    spiderWires.ForEach((Wire w) => { CutCycleThreads(w, startingChannelType, ref dataItem, ref dataItemCount); });
                }
            }

            return partZeroResult;
        }


        private static bool SetAnyChannelRoutingErrors(
            HashSet<Terminal> channelTerminals,
            HashSet<Terminal> endpointTerminals,
            HashSet<Wire> spiderWires,
            out Terminal anySource)
        {
            bool anyErrorSet = false;
            anySource = null;
            bool foundAnAccessor = false;

            // Assert that each endpoint terminal is wired to a channel terminal
            foreach (var endpointTerminal in endpointTerminals)
            {
                // Remove doubles as a membership test. An endpoint that was not in the wired
                // channel set is a non-channel terminal reached through a channel wire.
                if (!channelTerminals.Remove(endpointTerminal))
                {
                    // We may have found a non-channel at the other end of the channel wire
                    endpointTerminal.SetDfirMessage(ErrorChannelCannotConnectToTerminal);
                    anyErrorSet = true;
                    continue;
                }

                // A terminal with Sink direction is treated as the web's source side here. The
                // last one found wins, and any single one is enough to type the web.
                if (endpointTerminal.Direction == Direction.Sink)
                {
                    anySource = endpointTerminal;
                }

                var isAccessor = endpointTerminal.ParentNode as DataAccessor != null;
                if (isAccessor)
                {
                    // A second DataAccessor on one web would mean the channel both enters and
                    // leaves the VI, so the error goes on that accessor's node.
                    if (foundAnAccessor)
                    {
                        // Only one variable can be on this wire.  All others are actually reading or writing the current data flowing through the wire.
                        endpointTerminal.ParentNode.SetDfirMessage(ErrorChannelWireCannotEnterAndLeaveVI);
                        anyErrorSet = true;
                    }

                    foundAnAccessor = true;
                }
            }

            // Asserts that no endpoint terminals are wired to a terminal inside AND outside a single structure.
            spiderWires.ForEach((Wire w) => { anyErrorSet |= SetErrorIfEnterAndLeaveStructure(w); });

            return anyErrorSet;
        }

        /// <summary>
        /// Reunifies any "endpoint" threads to create metaWires, removes channel tunnels and DataItems.
        /// Then repairs any FlipDirection errors by adding initializer type nodes where appropriate.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root whose endpoints are to be reunified.</param>
        private async Task PartOneReunifyAndReverseChannelsAsync(DfirRoot dfirRoot)
        {
            // In addition to undoing the internals of part Zero:
            //   Direction Diffusion
            //   Tunnel to terminal transition
            //   User DataItem/DataAccessor termination
            ReunifyChannelWiresAndEliminateTemporaryDataItems(dfirRoot);

            // A DataAccessor can be hooked only to Sources.  Place on wire and flip direction.
            // No updating after this step (if Error) is allowed to change error status.
            FlipDirectionAndUpdateCountsForDataAccessors(dfirRoot);

            // Spider through wires and tunnels - same as part Zero, get all web endpoints
            var spiderWiresAndEndpointTerminalList = SpiderToFindAllWiresMakingUpOneChannelWire(dfirRoot);

            await UpdateCountsAndAddInitializePlaceholdersAsync(spiderWiresAndEndpointTerminalList);
        }

        private async Task UpdateCountsAndAddInitializePlaceholdersAsync(List<System.Tuple<HashSet<Terminal>, HashSet<Wire>>> allWebs)
        {
            foreach (var endpointAndSpiderWires in allWebs)
            {
                // Set the direction of all wire transport terminals (both nodes and terminals), and
                //   actual wire direction!
                // Add constant for unattached source terminals.
                var endpointTerminals = endpointAndSpiderWires.Item1;
                HashSet<Wire> spiderWires = endpointAndSpiderWires.Item2;
                Wire rootWire = null;
                var channelType = FindChannelTypeInWeb(endpointTerminals);

                foreach (var wire in spiderWires)
                {
                    // The wire update is awaited in sequence, not in parallel, because it edits
                    // the shared diagram and registers dependencies on the root.
                    var potentialRoot = await UpdateWireDirectionsAndAddInitializePlaceholderAsync(wire, channelType);
                    if (rootWire == null)
                    {
                        // Healthy apps will only return a non-null initializeWire on a single wire in the spiderWires list.
                        // If 0, the web is being deleted.
                        // If 2+, only the first one is kept as the root wire.
                        rootWire = potentialRoot;
                    }
                }

                UpdateReadWriteCounts(endpointTerminals, rootWire, spiderWires);
                // Resetting here keeps the root wire from carrying over into the next web.
                rootWire = null;
            }
        }

        private List<System.Tuple<HashSet<Terminal>, HashSet<Wire>>> SpiderToFindAllWiresMakingUpOneChannelWire(DfirRoot dfirRoot)
        {
            var channelUtilities = new List<System.Tuple<HashSet<Terminal>, HashSet<Wire>>>();

            // Wires and tunnels are only transport, so only nodes that can end a channel are used
            // as starting points for the spider.
            var potentialEndpointNodes = dfirRoot.BlockDiagram.GetAllNodes().Where(n => !((n is Wire) || (n is Tunnel)));
            foreach (var node in potentialEndpointNodes)
            {
                var autoWiredTerminals = node.Terminals.Where(t => t.DataType.IsAsyncChannelType());
                foreach (var terminal in autoWiredTerminals)
                {
                    if (terminal.ConnectedTerminal != null)
                    {
                        var wire = terminal.GetWireIfConnected();
                        // A wire already claimed by an earlier web is skipped, so each web is
                        // collected once even though it has several endpoint nodes.
                        if (!channelUtilities.Any(pair => pair.Item2.Contains(wire)))
                        {
                            var endpointTerminals = new HashSet<Terminal>();
                            endpointTerminals.Add(terminal);
                            var spiderWires = new HashSet<Wire>();
                            // setErrors is false because errors for these webs were already set in
                            // part zero. Spidering again must not duplicate them.
                            SpiderToFindEndpointTerminals(terminal, wire, endpointTerminals, spiderWires, false);
                            channelUtilities.Add(new System.Tuple<HashSet<Terminal>, HashSet<Wire>>(endpointTerminals, spiderWires));
                        }
                    }
                }
            }

            return channelUtilities;
        }

        #region Step One part A

        /// <summary>
        /// Find all channel DataItems (metaWires) that have 2 or more endpoints.
        /// Delete the unwired or dangling channel DataItems
        /// Remove the metaWire and the channel terminal nodes.
        /// </summary>
        /// <param name="dfirRoot">The dfirRoot to search for metaWires with multiple endpoints.</param>
        private static void ReunifyChannelWiresAndEliminateTemporaryDataItems(DfirRoot dfirRoot)
        {
            EnumerableView<DataItem> temporaryDataItems = dfirRoot.DataItems;
            // Only the temporary DataItems created by CutThread carry this prefix. The user's own
            // DataItems are left alone here.
            var metaWires = temporaryDataItems.Where(i => i.Name.StartsWith(DataItemNamePrefix, System.StringComparison.Ordinal));
            // ToList takes a snapshot first, because removing metaWire from the graph changes
            // dfirRoot.DataItems while it is being enumerated.
            foreach (var metaWire in metaWires.ToList()) // we will destroy as we go...
            {
                // Accessors are grouped by diagram, because wires can be merged only within one
                // diagram. One DataItem may have been cut in several nested diagrams.
                var accessorDiagrams = metaWire.DataAccessors.GroupBy(i => i.ParentDiagram);
                foreach (var accessorDiagram in accessorDiagrams)
                {
                    // The wires are captured before the accessors are unwired, since unwiring
                    // detaches the accessor terminals from them.
                    var accessorTerminalWires = accessorDiagram.Select(a => a.Terminal.GetWireIfConnected()).ToHashSet();

                    foreach (var accessor in accessorDiagram)
                    {
                        // Remove and delete the relevant endpoints.
                        accessor.Terminal.UnwireJustTheBranch();
                        accessor.RemoveFromGraph();
                    }

                    // The wires are split into one main wire and the rest. Each remaining wire is
                    // folded into the main one, so each diagram ends with a single wire per web.
                    accessorTerminalWires.Split(1, out var IEnumerableOneWire, out var remainingIEnumerableWires);
                    var theMainMetaWire = IEnumerableOneWire.First();
                    foreach (var wireToMerge in remainingIEnumerableWires)
                    {
                        MergeWires(theMainMetaWire, wireToMerge);
                    }
                }

                // The temporary DataItem is removed only after all of its accessors are gone, so
                // no accessor is left pointing at a deleted item.
                metaWire.RemoveFromGraph();
            }
        }
        #endregion

        #region Step One part B

        /// <summary>
        /// Flip the direction of all source channel terminals inside a VIs DataAccessors and sink the updated value where approriate.
        /// Initial direction corresponds to original channel writes in the BD, and the logic is the same.
        /// </summary>
        /// <param name="dfirRoot">Any DFIR root composed of DataItems and DataAccessors of async channel type.</param>
        private static void FlipDirectionAndUpdateCountsForDataAccessors(DfirRoot dfirRoot)
        {
            // Find next open Top and Bottom future ConnectorPaneIndices
            int maxConnectorPaneIndex = dfirRoot.DataItems.Any(i => i.IsInput) ? dfirRoot.DataItems.Where(i => i.IsInput).Select(i => i.ConnectorPaneIndex).Max() : -1;

            foreach (var dataItem in dfirRoot.DataItems)
            {
                if (dataItem.DataType.IsAsyncChannelType())
                {
                    // Note: While the DataItem should always be added to the reference source, the index can technically be anything, since no one cares if there
                    //   are dots or gaps ConnectorPaneIndex numbers.  However, we patiently ensure there are no gaps, and all outputs are after all inputs.  Revisit if needed.
                    // Don't worry that as we add these outputs we're telling LabVIEW less information at the edit time.  From the outside,
                    //   we do not change the connector pane at all.  This is all happening inside the build.
                    if (dataItem.IsOnConnectorPane && dataItem.IsOutput)
                    {
                        dataItem.ConnectorPaneInputPassingRule = NIParameterPassingRule.Recommended;
                        dataItem.ConnectorPaneOutputPassingRule = NIParameterPassingRule.NotAllowed;
                        dataItem.UpdateConnectorPaneInfo(++maxConnectorPaneIndex, dataItem.ConnectorPaneName);
                    }

                    foreach (var dataAccessor in dataItem.DataAccessors)
                    {
                        // Error on channel DataAccessors that belong to channel core function DFIR roots, where both read and write count would be (1, 1)
                        UpdateReadWriteCountsForLonelyAccessor(dataAccessor);
                        // An accessor terminal always ends as a sink. Its wired partner, if any,
                        // becomes the source.
                        dataAccessor.Terminal.Direction = Direction.Sink;
                        var sourceAccessorTerminal = dataAccessor.Terminal.ConnectedTerminal;
                        if (sourceAccessorTerminal != null)
                        {
                            // Discover direction in actual transform!
                            sourceAccessorTerminal.Direction = Direction.Source;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return whether the specified terminal is an inner terminal of more than one structure.
        /// </summary>
        /// <returns>False if the specified Terminal is an inner border terminal to more than one structure, true otherwise.</returns>
        private static bool AcceptableTunnelBehavior(HashSet<Structure> structures, Terminal term)
        {
            var tunnel = term.ParentNode as Tunnel;
            if (tunnel == null)
            {
                return true;
            }

            // Outer terminals can be connected to multiple structures
            // Inner terminals cannot be connected to more than one structure
            if (term == tunnel.GetOuterTerminal())
            {
                return true;
            }

            // Returns true iff this Tunnel is not located in a Structure that has already been found.
            return structures.Add(tunnel.ParentStructure);
        }

        /// <summary>
        /// Spiders through the specified wire and asserts no wire transport structure that
        ///  spans the channel wire causes multiple wires to enter/exit a single structure.
        /// </summary>
        /// <param name="wire">The wire to spider through.</param>
        /// <returns>Returns true if any error was set, else false.</returns>
        private static bool SetErrorIfEnterAndLeaveStructure(Wire wire)
        {
            var structures = new HashSet<Structure>();
            // The result is true only when every terminal passes, despite the variable's name. A
            // false result means some structure was both entered and left.
            bool anyTerminalBadlyWired = NodeTerminalsConnectedToWire(wire).All(t => AcceptableTunnelBehavior(structures, t));
            if (!anyTerminalBadlyWired)
            {
                wire.SetDfirMessage(ErrorChannelWireCannotEnterAndLeaveStructure);
            }

            // The return value is true when the error was set.
            return !anyTerminalBadlyWired;
        }

        /// <summary>
        /// If the specified terminal is a channel terminal, add it to the specified set.
        /// </summary>
        private static bool AddTerminalToHashIfChannelAndWired(Terminal terminal, HashSet<Terminal> wiredChannelTerminals, bool setErrorIfUnwired)
        {
            if (!terminal.DataType.IsAsyncChannelType())
            {
                return false;
            }

            // A channel terminal counts as wired only if a wire is attached. Unwired ones are
            // either reported or silently ignored, depending on the caller.
            var add = terminal.GetWireIfConnected() != null;
            if (add)
            {
                wiredChannelTerminals.Add(terminal);
            }
            else if (setErrorIfUnwired)
            {
                // Don't allow unwired channels (but allow other unwired free-standing dangling wires)
                terminal.SetDfirMessage(ErrorChannelTerminalMustBeWired);
            }

            return add;
        }

        // Returns an IEnumerable for forward iteration, but only contains the viewRefNum for the active frame
        //   from the specified disableStructure.  If the active frame is not known, return all inner frames.
        private IEnumerable<Terminal> TunnelActiveInnerTerminals(Tunnel tunnel, DisableStructure disableStructure)
        {
            // With no disable structure, every frame's inner terminal is returned. With a disable
            // structure whose active frame is unknown, nothing is returned.
            if (disableStructure != null)
            {
                var activeFrame = DisableStructureActiveFrame(disableStructure);
                if (activeFrame != null)
                {
                    // Always at Terminal index 0.  Only one terminal for channels.
                    var activeInnerTerminal = tunnel.GetInnerTerminal(activeFrame.FrameIndex, 0);
                    yield return activeInnerTerminal;
                }
            }
            else
            {
                var frameCount = tunnel.ParentStructure.Diagrams.Count;
                for (int i = 0; i < frameCount; i++)
                {
                    yield return tunnel.GetInnerTerminal(i, 0);
                }
            }
        }

        private DisableFrame DisableStructureActiveFrame(DisableStructure disableStructure)
        {
            // The set is only read here and is never filled, so UpdateActiveFrame runs on every
            // call.
            if (!_updatedDisableStructures.Contains(disableStructure))
            {
                disableStructure.UpdateActiveFrame();
            }

            return disableStructure.ActiveFrame;
        }

        private readonly HashSet<DisableStructure> _updatedDisableStructures = new HashSet<DisableStructure>();

        /// <summary>
        /// Start at the specified terminal and populates sets wires, input/dataAccessor endpoints, and output/dataAccessorEndpoint terminals.
        /// </summary>
        /// <param name="terminal">Initial terminal search from (no spidering will happen on this side of the Terminal)</param>
        /// <param name="wire">Initial wire to spider (tries to get you one step outside the loop)</param>
        /// <param name="endpointTerminals">Set of all Terminals on all wires.  All are channel type.  All are either Source or Sink.  All (aside from one) are endpoints.</param>
        /// <param name="spiderWires">The entire web of given meta-wire, aside from transport wires inside tunnels (since those deemed inaccessible from inside anyway)</param>
        /// <param name="setErrors">Checks various ways that wires and tunnels could improperly be wired.  This method returns when an error is detected.</param>
        private void SpiderToFindEndpointTerminals(Terminal terminal, Wire wire, HashSet<Terminal> endpointTerminals, HashSet<Wire> spiderWires, bool setErrors)
        {
            // The visited set of wires stops the recursion on cycles through tunnels. The first
            // visit claims the wire.
            if (!spiderWires.Add(wire))
            {
                // already spidered this wire
                return;
            }

            foreach (var otherConnectedToWire in NodeTerminalsConnectedToWire(wire, terminal))
            {
                var tunnel = otherConnectedToWire.ParentNode as Tunnel;
                if (tunnel == null)
                {
                    endpointTerminals.Add(otherConnectedToWire);
                    continue;
                }

                // The error is set even when setErrors is false. Spidering then continues through
                // the tunnel anyway.
                if (tunnel.IsConditional || tunnel.IsAutoIndexed || tunnel.IsConcatenating)
                {
                    // Cannot meta-wire through a tunnel that may have zero outputs, or may make copies of other Tunnels
                    tunnel.SetDfirMessage(ErrorChannelTunnelCannotBeIndexingConcatenatingOrConditional);
                }

                var outerTunnelTerminal = tunnel.GetOuterTerminal();
                // A tunnel's parent node is its structure, so disableStructure is set when the
                // tunnel belongs to a disable structure.
                var disableStructure = tunnel.ParentNode as DisableStructure;
                var onlyCheckActiveFrame = true;
                if (disableStructure != null && otherConnectedToWire != outerTunnelTerminal)
                {
                    // Outer terminal can be accessed at any point.  Inner terminals can only be observed
                    //   within context of their frames.
                    var collectActiveFrame = DisableStructureActiveFrame(disableStructure);
                    var activeInnerTerminal = collectActiveFrame != null ? tunnel.GetInnerTerminal(collectActiveFrame.FrameIndex, 0) : null;
                    // A non-active inner frame terminal of a disable structure ends the whole
                    // spider call, not just this terminal. It is recorded as an endpoint.
                    if (activeInnerTerminal != otherConnectedToWire)
                    {
                        // Channel wire can only enter but not exit the Disable Structure.  This is an error
                        // The channel wire will stop 1 more channel terminal, so no further errors will be set in this spidering.
                        endpointTerminals.Add(otherConnectedToWire);
                        return;
                    }
                    else
                    {
                        onlyCheckActiveFrame = false;
                    }
                }

                var foundConnectedWire = false;
                int numWiresFoundIncludingInput = 0;
                // When the spider arrives from inside, the outer side is followed next. An unwired
                // outer terminal is an error, because an inside channel needs a connection
                // outside.
                if (outerTunnelTerminal != otherConnectedToWire)
                {
                    var tunnelOuterWire = outerTunnelTerminal.GetWireIfConnected();
                    if (tunnelOuterWire != null)
                    {
                        SpiderToFindEndpointTerminals(outerTunnelTerminal, tunnelOuterWire, endpointTerminals, spiderWires, setErrors);
                    }
                    else
                    {
                        if (setErrors)
                        {
                            // We observed a starting input terminal, and all other terminals are auxiliary/optional.  We need to connect the outside.
                            outerTunnelTerminal.SetDfirMessage(ErrorChannelTerminalMustBeWired);
                        }
                    }

                    foundConnectedWire = true;
                    // The outer terminal counts as one thread, so a plain two-sided tunnel
                    // arriving from inside gives 1 plus its inner terminals.
                    numWiresFoundIncludingInput = 1;    // the outer terminal is definately one of the numbered threads inside
                }

                if (onlyCheckActiveFrame)
                {
                    Terminal firstNonConnectedInsideTerminal = null;
                    // run LabVIEW's algorithm
                    var insideTerminals = TunnelActiveInnerTerminals(tunnel, disableStructure).Where(t => t != otherConnectedToWire);
                    foreach (var insideTerminal in insideTerminals)
                    {
                        numWiresFoundIncludingInput++;
                        var wireConnectedToInsideTerminal = insideTerminal.GetWireIfConnected();
                        if (wireConnectedToInsideTerminal != null)
                        {
                            foundConnectedWire = true;
                            SpiderToFindEndpointTerminals(insideTerminal, wireConnectedToInsideTerminal, endpointTerminals, spiderWires, setErrors);
                        }
                        else
                        {
                            firstNonConnectedInsideTerminal = insideTerminal;
                        }
                    }

                    // When nothing beyond the arrival side is wired, a count of 1 means a simple
                    // tunnel, so the unwired inner terminal gets the error. A larger count puts
                    // the error on the tunnel itself.
                    if (setErrors && !foundConnectedWire)
                    {
                        if (numWiresFoundIncludingInput == 1)
                        {
                            // we have an unconnected Tunnel of 2 terminals without the auxiliary/optional inside them.  Error on the undefined wire!
                            firstNonConnectedInsideTerminal.SetDfirMessage(ErrorChannelTerminalMustBeWired);
                        }
                        else
                        {
                            // we have an unconnected Tunnel of more than 2 terminals -- this is wrong, because all inside threads must be connected.
                            tunnel.SetDfirMessage(ErrorChannelTunnelAtLeastOneInsideMustBeWired);
                        }
                    }
                }
            }
        }
        #endregion

        #region Step Three
        /// <summary>
        /// For each Terminal of given DFIR.Node, either set Direction, add BD constant, or fix all MethodCall overloads.
        /// </summary>
        /// <returns>The wire if a Constant was added to it, otherwise null.</returns>
        /// <param name="wire">The MetaWire web to update directions and add channel constants to.</param>
        /// <param name="channelType">Type to use for adding Constants for a wire that has no endpoints that are writers of non-void types.</param>
        private async Task<Wire> UpdateWireDirectionsAndAddInitializePlaceholderAsync(Wire wire, ValriTor channelType)
        {
            var addConstant = false;
            Terminal terminal = null;
            foreach (var dictEntry in ClassifyTerminals(NodeTerminalsConnectedToWire(wire)))
            {
                terminal = dictEntry.Key;
                var terminalProvidingMethod = terminal.ParentNode as MethodCall;
                if (terminalProvidingMethod != null)
                {
                    FixAllOverridesOfMethodCall(terminalProvidingMethod);
                    continue;
                }

                var terminalClassification = dictEntry.Value;
                // DataAccessor, inside tunnel and Constant terminals become sinks from the wire's
                // point of view. Any such terminal means the web already has a value, so no
                // initializer is needed.
                if (terminalClassification == TerminalClassification.DataAccessor ||
                    terminalClassification == TerminalClassification.InsideTunnel)
                {
                    // A terminal straight from a read-only BD Constant creates no go situation.  Count it as an InsideTunnel.
                    terminal.Direction = Direction.Sink;
                    terminal.ConnectedTerminal.Direction = Direction.Source;
                    addConstant = true;
                }
                else
                {
                    terminal.Direction = Direction.Source;
                    terminal.ConnectedTerminal.Direction = Direction.Sink;
                }
            }

            // When no terminal supplies a value, a channel Constant is branched onto this wire and
            // typed with channelType. This wire then becomes the web's root.
            if (!addConstant)
            {
                // Create Instantiate and constant and wire it up!
                var constant = Constant.Create(wire.ParentDiagram, null, channelType);
                constant.SetSourceModelId(wire.SourceModelIds);
                constant.OutputTerminal.SetSourceModelId(wire.SourceModelIds);
                var firstWireInLinearChainWithAtLeastOneSource = wire.CreateBranch();
                firstWireInLinearChainWithAtLeastOneSource.Direction = Direction.Source;
                firstWireInLinearChainWithAtLeastOneSource.ConnectTo(constant.OutputTerminal);

                // Add Methods
                var dfirRoot = wire.DfirRoot; // We need to know what our caller's root is for VI.Name to update qualified names of overloads.
                var specAndQName = GetSpecAndQNameForInstantiate(channelType, dfirRoot);

                // The Instantiate function for this channel type is resolved. A void result means
                // it was not found, and an unset result means the resolution could not decide.
                var resolvedDependency = await ResolveUtilities.FindResolver(dfirRoot.BlockDiagram).ResolveDependencyAsync(specAndQName.QualifiedName.Name);
                var dependencyOutputType = resolvedDependency.Item1;
                if (dependencyOutputType.IsVoid())
                {
                    // We don't actually have the node in the hierarchy tools.  We're making it up here, so we need to also say it's indirect.
                    dependencyOutputType = DfirRootMethodType.CreateDfirRootMethodTypeForMissingDfirRoot(specAndQName,
                        new CompileSignatureParameter("out", "out", DfirTypes.VIRefnum,
                            NIParameterPassingRule.NotAllowed,
                            NIParameterPassingRule.Recommended,
                            0).ToEnumerable());
                }
                else if (!dependencyOutputType.IsUnset())
                {
                    // The Instantiate target is only sound if it has exactly one output, and that output is a refnum.
                    var instantiateFunctionIsBroken = true;
                    // The target is accepted only when exactly one parameter is a recommended
                    // output and that output is a VI refnum.
                    if (dependencyOutputType.GetParameters().Where(p => p.GetOutputParameterPassingRule() == NIParameterPassingRule.Recommended).TryGetSingleElement(out var outElement) &&
                         outElement.GetDataType().IsVIRefnum())
                    {
                        instantiateFunctionIsBroken = false;
                    }

                    if (instantiateFunctionIsBroken)
                    {
                        wire.SetDfirMessage(ErrorChannelWireInstantiateFunctionIsBroken);
                    }
                }

                var signatureDependency = new SignatureDependency(specAndQName, dependencyOutputType);
                // The dependency is attached to the wire, so the Instantiate signature is tracked
                // for the inserted constant.
                dfirRoot.AddDependencies(wire,
                    dynamicCodeDependencies: null,
                    signatureDependendencies: signatureDependency.ToEnumerable(),
                    runnableExistenceDependencies: null,
                    existenceDependencies: null);

                return wire;
            }

            return null;
        }

        /// <summary>
        /// Get the SpecAndQName for the Instantiate.gvi method that creates the specified type.
        /// </summary>
        private static SpecAndQName GetSpecAndQNameForInstantiate(ValriTor channelType, DfirRoot callerDfirRoot)
        {
            DfirTypes.ReadAsyncChannelCoreTypes(channelType, out ValriTor startID, out ValriTor container);

            // Trim off any tuple context to get to "Instantiate" enumeration and generate qualified name.
            var instantiateEnumValue = container.GetEnumerationNames().First();
            var instantiateQualifiedNameParts = new string[] { instantiateEnumValue, "Instantiate.gvi" };
            var qualifiedNameToResolve = callerDfirRoot.MakeQualifiedNameForMethodCall(instantiateQualifiedNameParts, instantiateEnumValue);
            var buildSpec = MethodCall.GetTargetBuildSpec(qualifiedNameToResolve, callerDfirRoot);

            return new SpecAndQName(buildSpec, qualifiedNameToResolve);
        }

        // This pass calculates all writer and reader counts.
        // I have channel type, ID, Wire, spiderWires, EndpointTerminals, EndpointWires.
        // We are enumerating the reference type to see if it's at its max endpoint number.
        // This is static analysis of the type graph and of the named code graph.

        /// <summary>
        /// Updates the reader and writer count attributes of all accessor terminal endpoints.
        /// </summary>
        /// <param name="endpointTerminals">The terminals to have their reader and writer counts updated.</param>
        /// <param name="rootWire">The root wire (if any), which is the one that initializers were wired to.</param>
        /// <param name="spiderWires">All the wires that were found.</param>
        private void UpdateReadWriteCounts(HashSet<Terminal> endpointTerminals, Wire rootWire, HashSet<Wire> spiderWires)
        {
            // A web with one endpoint has no partner to count. An accessor on it gets 0 and 0
            // directly.
            if (endpointTerminals.Count == 1)
            {
                // If there is a single endpoint terminal and it belongs to a DataAccessor, the channel has
                // no writers or readers on this diagram, so its counts are reset.
                var lonelyTerminal = endpointTerminals.First();
                if (lonelyTerminal.ParentNode is DataAccessor dataAccessor)
                {
                    SetAccessorReadWriteCounts(lonelyTerminal, dataAccessor, 0, 0);
                }
                return;
            }

            Terminal startingTerminal;
            if (rootWire != null)
            {
                // A root wire has the initializer terminal
                startingTerminal = (from t in NodeTerminalsConnectedToWire(rootWire) where t.ParentNode is Constant select t).First();
            }
            else
            {
                // If there was no root wire, then we know that some endpoint must have already been typified, so we just start with the first one
                startingTerminal = endpointTerminals.FirstOrDefault(t => (t.ParentNode is DataAccessor) && !t.ParentNode.HasAnyMessages());
            }

            if (ShouldResetReadWriteCounts(startingTerminal, rootWire, endpointTerminals, spiderWires))
            {
                // If we are resetting the read/write counts, then we will clear what was set and not continue.
                // This happens when:
                // - there were two different types (this is a core compile stage error that is reported elsewhere)
                // - there are no endpoints with any known type, meaning the core functions are broken or it didn't type infer
                // - channel errors were already set on the endpoints or wires.
                foreach (var singleAccessor in endpointTerminals.Select(t => t.ParentNode).OfType<DataAccessor>())
                {
                    SetAccessorReadWriteCounts(singleAccessor.Terminal, singleAccessor, 0, 0);
                }
                return;
            }

            // This is the actual counting logic. The tricky bit is the recursive logic that needs to happen to move inside
            // tunnels. Structures with several frames count the maximum over all their inner terminals.
            bool foundValidWriteReadCounts = true;
            uint writerCount = 0;
            uint readerCount = 0;

            // Track these just for nice error messages: Place an error on the 3rd etc.
            List<Terminal> writerEndpoints = new List<Terminal>();
            List<Terminal> readerEndpoints = new List<Terminal>();

            try
            {
                // The counts accumulate through tunnels. The lists collect every terminal that
                // contributed, so errors can be placed on each one.
                ComputeEndpointWriteReadCountRecursive(startingTerminal, ref writerCount, ref readerCount, ref writerEndpoints, ref readerEndpoints);
            }
            catch (System.InvalidOperationException)
            {
                // The above function throws when the channel syntax around a tunnel isn't conformant.
                // An error has already been reported for this, so the counts are just reset.
                writerCount = 0;
                readerCount = 0;
                foundValidWriteReadCounts = false;
            }

            // Finally, convert the writer and reader counts back into the attributes.
            DfirTypes.ReadAsyncChannelTypeMaximumEndpointCount(startingTerminal.DataType, out var maxWriterEndpoints, out var maxReaderEndpoints);
            // Limit errors are checked only when the walk finished. A maximum of zero means
            // unbounded and is never exceeded.
            if (foundValidWriteReadCounts)
            {
                // Once the limit is exceeded, every writer is marked, not only the extra ones.
                if (maxWriterEndpoints != 0 && writerCount > maxWriterEndpoints)
                {
                    foreach (var writerEndpoint in writerEndpoints)
                    {
                        writerEndpoint.SetDfirMessage(ErrorChannelWireTooManyWriters);
                    }
                }

                if (maxReaderEndpoints != 0 && readerCount > maxReaderEndpoints)
                {
                    foreach (var readerEndpoint in readerEndpoints)
                    {
                        readerEndpoint.SetDfirMessage(ErrorChannelWireTooManyReaders);
                    }
                }

                // We can test the case where we have to add at least one writer or reader to the Channel:
                if (rootWire != null)
                {
                    if (writerCount < 1)
                    {
                        rootWire.SetDfirMessage(ErrorChannelNeedsAtLeastOneWriter);
                    }

                    if (readerCount < 1)
                    {
                        rootWire.SetDfirMessage(ErrorChannelNeedsAtLeastOneReader);
                    }
                }
            }

            // With an unbounded maximum, counts are stored as 0 or 1. For example, 5 writers with
            // a maximum of 0 are stored as 1.
            LimitCountToOneIfMaximumIsUnbound(maxWriterEndpoints, ref writerCount);
            LimitCountToOneIfMaximumIsUnbound(maxReaderEndpoints, ref readerCount);

            // Since we can just reuse what we've calculated earlier, we can just update all the terminals
            foreach (var singleAccessor in endpointTerminals.Where(t => t.ParentNode is DataAccessor))
            {
                var accessor = singleAccessor.ParentNode as DataAccessor;
                SetAccessorReadWriteCounts(singleAccessor, accessor, writerCount, readerCount);
            }
        }

        /// <summary>
        /// Determines whether the read/write counts should be reset or not because we've found enough information to tell it cannot be deduced
        /// </summary>
        /// <param name="startingTerminal">The starting terminal (if any terminals are connected to this wire)</param>
        /// <param name="rootWire">The root wire (if any), which is the one that initializers were wired to.</param>
        /// <param name="endpointTerminals">The endpoint terminals on the wire.</param>
        /// <param name="spiderWires">The the set of wires on the wire web.</param>
        /// <returns>True if the read/write counts should be reset, else false.</returns>
        private bool ShouldResetReadWriteCounts(Terminal startingTerminal, Wire rootWire, HashSet<Terminal> endpointTerminals, HashSet<Wire> spiderWires)
        {
            // If the starting terminal is null, then there's no terminals connected to the wire.
            // If the wire is hooked all different asynchronous channel types then that can't be deduced, so reset the read/write counts.
            if ((startingTerminal == null) || (!AllSameAsynchChannelType(startingTerminal, endpointTerminals)))
            {
                return true;
            }

            // Decline to do work if there are any compile time errors already returned.
            foreach (var endpointTerminal in endpointTerminals)
            {
                // A channel error on an endpoint or its node stops counting, because counts
                // derived from broken wiring would be misleading.
                if (endpointTerminal.IsMessageSet(m => m.TransformCategory == ChannelErrorCategory))
                {
                    return true;
                }

                if (endpointTerminal.ParentNode.IsMessageSet(m => m.TransformCategory == ChannelErrorCategory))
                {
                    return true;
                }
            }

            // Similarly, we'll typically have the structures that we tunnel over had already had errors applied on the
            // tunnel elements within them, but let's cover the case where we don't despite having a tunnel
            foreach (var singleWire in spiderWires)
            {
                if (singleWire.IsMessageSet(m => m.TransformCategory == ChannelErrorCategory))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool AllSameAsynchChannelType(Terminal startingTerminal, HashSet<Terminal> endpointTerminals)
        {
            var startingType = startingTerminal.DataType;
            if (!startingType.IsAsyncChannelType())
            {
                return false;
            }

            DfirTypes.ReadAsyncChannelCoreTypes(startingType, out var startId, out var startContainer);
            foreach (var otherType in endpointTerminals.Select(t => t.DataType))
            {
                if (!otherType.IsAsyncChannelType())
                {
                    // Unless we're willing to drop down to raw pointers and assume their references are consistent,
                    // we should properly give up on this channel and flag the whole thing as an error.
                    return false;
                }

                DfirTypes.ReadAsyncChannelCoreTypes(otherType, out var otherId, out var otherContainer);
                // Channels match only if both the ID and the container types are equal. Other
                // attributes, such as the counts, are ignored.
                if (otherId != startId || otherContainer != startContainer)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This recursive method goes through the terminal's wire and starts tabulating the writer and reader count -- the complexity lies in how to
        /// deal with tunnels in different structure.
        /// </summary>
        /// <param name="startingTerminal">The terminal whose wire is counted.</param>
        /// <param name="writerCount">The running writer count.</param>
        /// <param name="readerCount">The running reader count.</param>
        private void ComputeEndpointWriteReadCountRecursive(Terminal startingTerminal, ref uint writerCount, ref uint readerCount,
                                                            ref List<Terminal> writerEndpoints, ref List<Terminal> readerEndpoints)
        {
            var wire = startingTerminal.GetWireIfConnected();
            if (wire == null)
            {
                return;
            }

            // Go through each terminal in the wire and add up the writer and reader counts (if the indirected is tunnel-like)
            foreach (var terminalInWire in NodeTerminalsConnectedToWire(wire, startingTerminal))
            {
                var tunnel = terminalInWire.ParentNode as Tunnel;

                // If the terminal is not on a tunnel, its counts are read from its type attributes. Constants
                // are not counted, and the rest of the code handles the receiver.
                if (tunnel == null)
                {
                    // The Constant initializer is neither a reader nor a writer.
                    if (terminalInWire.ParentNode is Constant)
                    {
                        continue;
                    }

                    var innerWriterCount = GetAttributeOrDefault(terminalInWire.DataType, ChannelCurrentWriterCountAttributeName);
                    if (innerWriterCount > 0)
                    {
                        writerCount += innerWriterCount;
                        writerEndpoints.Add(terminalInWire);
                    }

                    var innerReaderCount = GetAttributeOrDefault(terminalInWire.DataType, ChannelCurrentReaderCountAttributeName);
                    if (innerReaderCount > 0)
                    {
                        readerCount += innerReaderCount;
                        readerEndpoints.Add(terminalInWire);
                    }

                    continue;
                }

                // Counting enters tunnels only from their outer side. Reaching an inner terminal
                // means the wiring was not untangled, and the caller turns this exception into
                // reset counts.
                if (terminalInWire != tunnel.GetOuterTerminal(0))
                {
                    throw new System.InvalidOperationException("Channel wire has invalid channel syntax; cannot untangle enough to identify reader/writer counts.");
                }

                // Within a disable structure, once we hit a tunnel, we have to determine what the "active" frame is, and
                // count that as the write/read count for the disable structure.
                var disableStructure = tunnel.ParentStructure as DisableStructure;
                if (disableStructure != null)
                {
                    var activeFrame = DisableStructureActiveFrame(disableStructure);
                    var activeTerminal = activeFrame != null ? tunnel.GetInnerTerminal(activeFrame.FrameIndex, 0) : null;
                    
                    if (activeTerminal != null)
                    {
                        // Only the active frame of a disable structure counts. With an unknown
                        // active frame, nothing inside contributes.
                        ComputeEndpointWriteReadCountRecursive(activeTerminal, ref writerCount, ref readerCount, ref writerEndpoints, ref readerEndpoints);
                    }
                }
                else
                {
                    // For all other structures, just assume that there needs to be at least one reader or one writer from all the
                    // inner frames via the max function.
                    uint readerMaxMax = 0, writerMaxMax = 0;
                    for (int i = 0; i < tunnel.ParentStructure.NumberOfDiagrams; ++i)
                    {
                        var potentialInnerTerminal = tunnel.GetInnerTerminal(i, 0);
                        uint innerWriterCount = 0, innerReaderCount = 0;
                        // Each frame is counted from zero, and only the maximum across frames is
                        // added. For example, frames with 2 and 1 writers add 2, not 3.
                        ComputeEndpointWriteReadCountRecursive(potentialInnerTerminal, ref innerWriterCount, ref innerReaderCount, ref writerEndpoints, ref readerEndpoints);
                        writerMaxMax = System.Math.Max(writerMaxMax, innerWriterCount);
                        readerMaxMax = System.Math.Max(readerMaxMax, innerReaderCount);
                    }
                    writerCount += writerMaxMax;
                    readerCount += readerMaxMax;
                }
            }
        }

        /// <summary>
        /// Get an integer attribute on a ValriTor (returns zero if the attribute doesn't exist)
        /// </summary>
        /// <param name="dataType">A type to get the attribute on</param>
        /// <param name="attributeName">The name of the attribute to get</param>
        /// <returns>The value of the attribute, or zero if the attribute doesn't exist</returns>
        private static uint GetAttributeOrDefault(ValriTor dataType, string attributeName)
        {
            var result = dataType.TryGetAttributeValue(attributeName);
            if (result == null)
            {
                return 0;
            }
            // This cast assumes the attribute's value is boxed as a uint, which matches how
            // SetAccessorReadWriteCounts writes it.
            return (uint)result.Value.Value;
        }

        /// <summary>
        /// This calculation is to actually flip everything around from the maximum based on the underlying type definition to the actually
        /// "counted" number of readers and writers.
        /// </summary>
        /// <param name="maximum">The endpoint count from the underlying type</param>
        /// <param name="endpointCount">The proposed number of writer/reader endpoints (actually to both be flipped so we modify by reference do to defensive programming)</param>
        private static void LimitCountToOneIfMaximumIsUnbound(uint maximum, ref uint endpointCount)
        {
            // When the maximum is unbounded (zero), any count above one is stored as one.
            if ((maximum == 0) && (endpointCount > 1))
            {
                endpointCount = 1;
            }
        }

        /// <summary>
        /// This is just a simple function that will tease out the signficance of a lonely data accessor appropriately.
        /// </summary>
        /// <param name="accessor">The existing data accessor that was connected to nothing.</param>
        private static void UpdateReadWriteCountsForLonelyAccessor(DataAccessor accessor)
        {
            uint writerCount = 0;
            uint readerCount = 0;
            var terminal = accessor.Terminal;
            var dfirRoot = terminal.DfirRoot;
            var name = dfirRoot.Name.Name;
            // Only inside a channel core function does a lonely accessor count as a writer or
            // reader. Everywhere else it stays at 0 and 0.
            if (IsChannelCoreFunctionName(name))
            {
                // It's a channel core function. If the accessor is a source, we're the writer selector (writer count is 1)
                // and if its a sink, we're the reader selector.
                if (terminal.Direction == Direction.Source)
                {
                    writerCount = 1;
                }
                else
                {
                    readerCount = 1;
                }
            }

            // Outside of a channel core function the counts stay zero.
            SetAccessorReadWriteCounts(terminal, accessor, writerCount, readerCount);
        }

        /// <summary>
        /// Does a simple job of constructing the type for attributes and assigning the attribute to the terminal and data item
        /// </summary>
        /// <param name="terminal">The terminal to set the type on</param>
        /// <param name="accessor">The accessor corresponding to the data item to be set</param>
        /// <param name="writerCount">The writer count</param>
        /// <param name="readerCount">The reader count</param>
        private static void SetAccessorReadWriteCounts(Terminal terminal, DataAccessor accessor, uint writerCount, uint readerCount)
        {
            // Instantiate a builder for the attributes
            var dataTypeBuilder = terminal.DataType.DefineAttributed(ChannelCurrentWriterCountAttributeName, writerCount, true);
            dataTypeBuilder.AddAttribute(ChannelCurrentReaderCountAttributeName, readerCount, true);
            // The DataItem's type is set to the new attributed type, so the counts are visible
            // from outside the VI.
            terminal.DataType = dataTypeBuilder.CreateType();
            accessor.DataItem.DataType = terminal.DataType;
        }

        #endregion

        #region Private Utilities

        private const string ChannelCurrentWriterCountAttributeName = "NI_VI_SourceModel_ChannelCurrentWriterCount";
        private const string ChannelCurrentReaderCountAttributeName = "NI_VI_SourceModel_ChannelCurrentReaderCount";
        
        /// <summary>
        /// Finds a central channel type in the specified set of terminals so that we can use it for the value
        /// to inject if there were no other guidance inside the system (for initializing).
        /// </summary>
        /// <param name="endpointTerminals">A set of connected terminals on a sum of wire.</param>
        /// <returns>A type to use in case we have to insert an initializer in the system.</returns>
        private ValriTor FindChannelTypeInWeb(IEnumerable<Terminal> endpointTerminals)
        {
            // Two things could have happened: We might already have a DataAccessor emit or consume the channel type, or
            // we might have outside channel core functions emitting or consuming the channel type. DataAccessors should
            // have the same channel type as the terminals that they are connected to.
            ValriTor inputChannelTypeEndpoint = PFTypes.Void, outputChannelTypeEndpoint = PFTypes.Void;
            foreach (var terminal in endpointTerminals)
            {
                if (terminal.DataType.IsAsyncChannelType())
                {
                    if (terminal.IsOutput)
                    {
                        if (terminal.ParentNode is DataAccessor)
                        {
                            // DataAccessors take priority, so early return.
                            return terminal.DataType;
                        }
                        else if (inputChannelTypeEndpoint.IsVoid())
                        {
                            inputChannelTypeEndpoint = terminal.DataType;
                        }
                    }
                    else if (outputChannelTypeEndpoint.IsVoid())
                    {
                        // Same reasoning as above
                        outputChannelTypeEndpoint = terminal.DataType;
                    }
                }
            }

            return !inputChannelTypeEndpoint.IsVoid() ? inputChannelTypeEndpoint : outputChannelTypeEndpoint;
        }

        /// <summary>
        /// Find all pairs (Terminal[Set], Parent node of Terminal) to aid classification of all objects around an individual meta-channel wire.
        /// </summary>
        /// <returns>Dictionary where Key/Value = Channel Endpoint/ node or Tunnel Parent of Endpoint Terminal..</returns>
        /// <param name="connectedTerminals">Terminals connected to a channel wire where the other end of the collection is another terminal.  May not be a endpoint of a complete metaWire (incremental building).</param>
        private static Dictionary<Terminal, TerminalClassification> ClassifyTerminals(IEnumerable<Terminal> connectedTerminals)
        {
            var terminalMap = new Dictionary<Terminal, TerminalClassification>();
            foreach (var terminal in connectedTerminals)
            {
                var node = terminal.ParentNode;
                if (node is DataAccessor)
                {
                    terminalMap[terminal] = TerminalClassification.DataAccessor;
                }
                else if (node is MethodCall)
                {
                    terminalMap[terminal] = TerminalClassification.RegularNode;
                }
                else if (node is Constant)
                {
                    // A Constant is read-only, so it is treated like an inside tunnel. It counts
                    // as a sink that already holds a value.
                    terminalMap[terminal] = TerminalClassification.InsideTunnel;    // read-only always counts as an inside tunnel
                }
                else if (node is Tunnel)
                {
                    terminalMap[terminal] = terminal == (node as Tunnel).GetOuterTerminal() ? TerminalClassification.OutsideTunnel : TerminalClassification.InsideTunnel;
                }
            }

            return terminalMap;
        }

        /// <summary>
        /// Disconnect the node terminal from the wire and connect both ends through a pair of temporary DataAccessors.
        /// </summary>
        private static void CutThread(Wire wire, Terminal nodeTerminal, bool connectToSink, ValriTor channelType, ref DataItem dataItem, ref uint dataItemCount)
        {
            if (dataItem == null)
            {
                // The counter is passed by ref, but it only increments when a DataItem is created.
                // A web therefore gets a single numbered name.
                dataItem = wire.DfirRoot.CreateDataItem(DataItemNamePrefix + (dataItemCount++), PFTypes.MakeEphemeral(channelType));
                dataItem.AdaptToDiagramType = true;
                // Since the DataItem adapts to the diagram type, semantic analysis can retype it
                // from whatever is wired to its accessors.
                dataItem.AdaptToDiagramTypeBehavior = TryGetAcceptableAccessorTypeRegardless;
            }

            var source = DataAccessor.Create(wire.ParentDiagram, dataItem, Direction.Source);
            source.SetSourceModelId(wire.SourceModelIds);
            // connectToSink chooses whether the accessor on the node's side reads or writes. Cut
            // cycle threads use Source on both sides.
            var sink = DataAccessor.Create(wire.ParentDiagram, dataItem, connectToSink ? Direction.Sink : Direction.Source);
            sink.SetSourceModelId(wire.SourceModelIds);

            // Disconnect tunnel from wire
            nodeTerminal.UnwireJustTheBranch();
            var newWire = Wire.Create(nodeTerminal.ParentDiagram, nodeTerminal, sink.Terminal);
            newWire.SetSourceModelId(wire.SourceModelIds);
            var endOfChainInWireNeedingSource = wire.CreateBranch();
            // The original wire keeps its other connections, and a new branch is connected to the
            // source accessor so that the wire still has an end.
            endOfChainInWireNeedingSource.ConnectTo(source.Terminal);
        }

        internal static bool TryGetAcceptableAccessorTypeRegardless(DataAccessor accessor, out ValriTor accessorType)
        {
            if (accessor.Terminal.IsInput)
            {
                var connectedTerminal = accessor.Terminal.ConnectedTerminal;
                if (accessor.Terminal.IsWiredWithSourcedWire())
                {
                    accessorType = connectedTerminal.DataType;
                    return true;
                }

                if (connectedTerminal != null)
                {
                    // Infer the type backwards from the single other terminal connected to the same node.
                    if (connectedTerminal.ParentNode.Terminals.Select(t => t.ConnectedTerminal).Where(t => t != null && t != accessor.Terminal).TryGetSingleElement(out var terminalConnectedToNode))
                    {
                        accessorType = terminalConnectedToNode.DataType;
                        return true;
                    }
                }
            }

            accessorType = PFTypes.Void;
            return false;
        }

        /// <summary>
        /// For all tunnels pointed towards a given wire, follow spider through and add appropiate jump directions onto tunnel struction with helper thread API.
        /// </summary>
        private static void CutCycleThreads(Wire wire, ValriTor channelType, ref DataItem dataItem, ref uint dataItemCount)
        {
            var tunnels = NodeTerminalsConnectedToWire(wire).Where(t => TerminalIsOuterOfTunnel(t)).ToList();
            // The last outer tunnel terminal is left attached, so the wire keeps a connection
            // after the cuts. With a single tunnel, nothing is cut.
            for (int i = 0; i < tunnels.Count - 1; i++) // we can always stop one away because either on tunnel is a source or we can compile a constant just to stabalize this wire.
            {
                CutThread(wire, tunnels[i], false, channelType, ref dataItem, ref dataItemCount);
            }
        }

        private static bool TerminalIsOuterOfTunnel(Terminal term)
        {
            return (term.ParentNode as Tunnel)?.GetOuterTerminal() == term;
        }

        private static bool IsChannelCoreFunctionName(QualifiedName name)
        {
            var lastToken = name.Last;
            // Core function names are recognised only by their last qualified-name token, in one
            // of two exact spellings.
            return lastToken == ")Channel.gvi" || lastToken == "))Channel.gvi";
        }

        private void CutEndpoint(Terminal term, bool metaWireHasSources, ValriTor channelType, ref DataItem dataItem, ref uint dataItemCount)
        {
            var wire = term.GetWireIfConnected();
            // Outputs always connect as a sink. When the web has no source at all, every endpoint
            // connects as a sink.
            var connectToSink = (term.IsOutput) || !metaWireHasSources;
            CutThread(wire, term, connectToSink, channelType, ref dataItem, ref dataItemCount);
        }

        // Moves the connections and channel errors of the sink wire onto the main wire and removes the sink wire.
        private static void MergeWires(Wire mainWire, Wire sinkWire)
        {
            // Copy all Channel Errors from source to the wire we will delete.
            foreach (var dfirMessage in sinkWire.GetDfirMessages().Where(m => m.TransformCategory == ChannelErrorCategory))
            {
                mainWire.SetDfirMessage(dfirMessage);
            }

            foreach (var otherMetaChannelSubWireBranchEndPoint in NodeTerminalsConnectedToWire(sinkWire))
            {
                // Disconnect the small wire being added in.
                otherMetaChannelSubWireBranchEndPoint.Disconnect();

                // Same code path as Wire::CreateBranch which is needed to avoid overlapping wires.
                Terminal newMergeTerminal = mainWire.CreateBranch();
                // The new branch takes the opposite direction of the endpoint it joins, so data
                // flow through the merged wire stays consistent.
                newMergeTerminal.Direction = otherMetaChannelSubWireBranchEndPoint.Direction.Invert();
                newMergeTerminal.ConnectTo(otherMetaChannelSubWireBranchEndPoint);
            }

            sinkWire.RemoveFromGraph();
        }

        /// <summary>
        /// Rebuild all overloads of the method call so that channel type outputs become inputs,
        /// then update the directions of its channel terminals.
        /// </summary>
        /// <param name="methodCall">The node also involved in the metaChannel that needs its overrides fixed.</param>
        private static void FixAllOverridesOfMethodCall(MethodCall methodCall)
        {
            var newMethodOverloads = new List<ValriTor>();
            var resolvedOverload = methodCall.ResolvedOverload;
            foreach (var valriTor in methodCall.Overloads)
            {
                // Get all existing overloads.
                var paramList = valriTor.GetCompileParameters().ToList();
                // This is the highest input call index, or -1 with no inputs. Converted outputs
                // are numbered after it with no gaps.
                var numInputs = paramList.Any(i => i.IsIn) ? paramList.Where(i => i.IsIn).Select(i => i.CallIndex).Max() : -1;

                // Rearrange the methodCall so that all channel type parameters with
                // channel wires emanating are inputs -- this is dataAccessor behavior
                // Fix the call indices to maintain consistency
                for (int i = 0; i < paramList.Count; i++)
                {
                    var parameter = paramList[i];
                    // Only channel-typed outputs are turned into recommended inputs. Every other
                    // parameter is kept as it is.
                    if (parameter.ParameterType.IsAsyncChannelType() && parameter.IsOut)
                    {
                        paramList[i] = new CompileSignatureParameter(parameter.PositionalName, parameter.UserVisibleName, parameter.ParameterType,
                            NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, ++numInputs);
                    }
                }

                var newOverload = DfirMethodType.CreateDfirMethodType(methodCall.TargetName, CompileSignatureParameterHelper.OrderByDirectionThenByCallIndex(paramList));
                newMethodOverloads.Add(newOverload);
            }

            methodCall.SetOverloads(newMethodOverloads);
            // The resolved overload is saved before and restored after, because replacing the
            // overloads would otherwise lose it.
            methodCall.ResolvedOverload = resolvedOverload;

            // Now flip update directions based on new direction.
            foreach (var methodTerminal in methodCall.Terminals)
            {
                if (methodTerminal.DataType.IsAsyncChannelType())
                {
                    // All channel terminals of the call are set to Source, even those that were
                    // already inputs.
                    methodTerminal.Direction = Direction.Source;
                    var connectedTerminal = methodTerminal.ConnectedTerminal;
                    if (connectedTerminal != null)
                    {
                        connectedTerminal.Direction = Direction.Sink;
                    }
                }
            }
        }

        /// <summary>
        /// Return an enumerable of all terminals connected to the wire.
        /// </summary>
        /// <param name="wire">The wire whose connected terminals are returned.</param>
        private static IEnumerable<Terminal> NodeTerminalsConnectedToWire(Wire wire)
        {
            return wire.Terminals.Select(t => t.ConnectedTerminal).Where(t => t != null);
        }

        /// <summary>
        /// Return an enumerable of all terminals connected to the wire other than the exception.
        /// </summary>
        /// <param name="wire">The wire with terminals described by result.</param>
        /// <param name="exception">A single terminal to exclude from NodeTerminalsConnectedToWire by virtue of it being handled elsewhere.</param>
        private static IEnumerable<Terminal> NodeTerminalsConnectedToWire(Wire wire, Terminal exception)
        {
            return NodeTerminalsConnectedToWire(wire).Where(t => t != exception);
        }

        /// <summary>
        /// True if the wire connects at least one async channel terminal and more than one terminal in total,
        /// where every other terminal is a void-typed tunnel terminal.
        /// </summary>
        /// <returns>True if can legitimately be meta-channels, else false.</returns>
        /// <param name="wire">Wire that is presumed to represent some connection of meta-channel wires.</param>
        private bool IsChannelWire(Wire wire)
        {
            var atLeastOneAsyncChannelType = false;
            var totalTerminals = 0;
            foreach (var terminal in NodeTerminalsConnectedToWire(wire))
            {
                if (terminal.DataType.IsAsyncChannelType())
                {
                    atLeastOneAsyncChannelType = true;
                }
                else
                {
                    if (!terminal.DataType.IsVoid())
                    {
                        return false;
                    }

                    if (!(terminal.ParentNode is Tunnel))
                    {
                        return false;
                    }
                }

                ++totalTerminals;
            }

            // A single channel terminal with no partner is not a channel wire. Other terminals are
            // allowed only if they are void-typed tunnels.
            return atLeastOneAsyncChannelType ? totalTerminals > 1 : false;
        }
        #endregion
    }
}
