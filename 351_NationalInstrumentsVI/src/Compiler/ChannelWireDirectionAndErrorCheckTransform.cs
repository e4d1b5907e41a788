/*
 * Validates and rewrites channel-typed wires in a dataflow graph, records channel errors as graph
 * messages, and prepares each channel web for later compile stages. ExecuteAsync runs part zero,
 * which finds every wired channel endpoint, walks each connected web of wires through structure
 * tunnels, and cuts each endpoint away onto a temporary data item. If wires were cut, semantic
 * analysis runs on that cut graph before part one. Part one merges the cut wires back together and
 * removes the temporaries. It then turns channel outputs into inputs, adds an initialize
 * placeholder constant wherever a web has no source, and stamps writer and reader counts onto
 * accessor types. Part zero must run first, because part one finds the temporaries by their name
 * prefix, and disable-structure active frames are looked up through one instance-level set.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Instance state is the semantic analyzer and the set of disable structures consulted before
    /// refreshing an active frame; both are used across the whole ExecuteAsync run.
    /// </summary>
    public sealed class ChannelWireDirectionAndErrorCheckTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Outcome of part zero; ExecuteAsync uses it to choose between doing nothing, running part
        /// one alone, or running semantic analysis and then part one.
        /// </summary>
        private enum PartZeroResult
        {
            FoundNothingChannelRelated = 0,
            FoundSomeChannelTerminals = 1,
            FoundSomeChannelTerminalsAndWires = 2
        }

        /// <summary>
        /// Role of a terminal on a channel wire when directions are rebuilt: DataAccessor and
        /// InsideTunnel terminals become sources, and every other class becomes a sink.
        /// </summary>
        private enum TerminalClassification
        {
            DataAccessor = 0,
            RegularNode = 1,
            OutsideTunnel = 2,
            InsideTunnel = 3,
            BadConstant = 4
        }

        /// <summary>
        /// The analyzer is run only when part zero actually cut wires apart.
        /// </summary>
        public ChannelWireDirectionAndErrorCheckTransform(SemanticAnalysisTransform semanticAnalyzer)
        {
            _semanticAnalyzer = semanticAnalyzer;
        }

        /// <summary>
        /// Cancellation is checked before part zero and again after semantic analysis, but not
        /// inside either part, so a started part always runs to its end.
        /// </summary>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            var partZeroResult = PartZeroSeverAllChannelEndpoints(dfirRoot);
            switch (partZeroResult)
            {
                case PartZeroResult.FoundNothingChannelRelated:
                    break;
                // Channel terminals or constants exist but none is wired, so nothing was cut and
                // semantic analysis is skipped.
                case PartZeroResult.FoundSomeChannelTerminals:
                    await PartOneReunifyAndReverseChannelsAsync(dfirRoot);
                    break;
                // Semantic analysis sees the graph as left by part zero, where each channel
                // endpoint hangs off a temporary data item instead of a shared wire.
                case PartZeroResult.FoundSomeChannelTerminalsAndWires:
                    await _semanticAnalyzer.ExecuteAsync(dfirRoot, cancellationToken);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        CompileCanceledException.ThrowIt();
                    }

                    await PartOneReunifyAndReverseChannelsAsync(dfirRoot);
                    break;
            }
        }

        /// <summary>
        /// Clears earlier channel messages, collects wired channel terminals with error reporting
        /// on, and then handles one web per loop pass. Each pass walks the web from one pending
        /// terminal, removes the web's endpoints from the pending set, and, if the web has no
        /// routing errors, cuts every endpoint and every tunnel cycle onto one new temporary data
        /// item.
        /// </summary>
        private PartZeroResult PartZeroSeverAllChannelEndpoints(DfirRoot dfirRoot)
        {
            // Clearing first keeps reruns from piling up messages, and it means later message
            // checks in ShouldResetReadWriteCounts see only this run's errors.
            DfirMessageHelper.ClearDfirMessagesRecursively(dfirRoot, ChannelErrorCategory);

            var visitor = new FindWiredChannelTerminalsVisitor(true);
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes())
            {
                node.AcceptVisitor(visitor);
            }

            var channelTerminals = visitor.WiredChannelTerminals;
            PartZeroResult result = PartZeroResult.FoundNothingChannelRelated;
            if (visitor.FoundAnythingChannelRelated)
            {
                // For example, a single unwired channel data accessor sets
                // FoundAnythingChannelRelated but adds nothing to the set, giving
                // FoundSomeChannelTerminals.
                result = channelTerminals.Any() ? PartZeroResult.FoundSomeChannelTerminalsAndWires : PartZeroResult.FoundSomeChannelTerminals;
            }

            uint startingDataItemCount = 0; // make unique name for each temp data item
            // The loop always ends: firstMember is put into endpointTerminals, and
            // SetAnyChannelRoutingErrors removes every endpoint that is still pending, firstMember
            // included.
            while (channelTerminals.Any())
            {
                var firstMember = channelTerminals.First();
                var endpointTerminals = new HashSet<Terminal>();
                endpointTerminals.Add(firstMember);
                var spiderWires = new HashSet<Wire>();
                var wire = firstMember.GetWireIfConnected();
                SpiderToFindEndpointTerminals(firstMember, wire, endpointTerminals, spiderWires, true);
                // A web with any routing error is left wired as it is; its endpoints were already
                // removed from the pending set, so it is not visited again.
                if (SetAnyChannelRoutingErrors(channelTerminals, endpointTerminals, spiderWires, out var anySource))
                {
                    continue;
                }

                // The data item is per web and the counter runs across webs, so every web gets its
                // own temporary data item with a unique suffix.
                DataItem? startingDataItem = null;
                // An output endpoint's type is preferred as the web's channel type; with no output
                // endpoint the first member's type is used.
                var startingChannelType = anySource?.DataType ?? firstMember.DataType;
                // startingDataItem starts null for each web and is created by the first CutThread
                // call, then reused by every later cut in the same web. For example, the first web
                // cut gets suffix 0 and the next gets suffix 1.
                endpointTerminals.ForEach((t) => { this.CutEndpoint(t, (anySource != null), startingChannelType, ref startingDataItem, ref startingDataItemCount); });
                // Tunnel cycles are cut onto the same data item as the endpoints of this web.
                spiderWires.ForEach((w) => { CutCycleThreads(w, startingChannelType, ref startingDataItem, ref startingDataItemCount); });
            }

            return result;
        }

        /// <summary>
        /// Removes each endpoint of one web from the pending set and reports three kinds of
        /// problems. An endpoint that was not pending was reached only by walking the web, not
        /// collected as a wired channel terminal, so it gets a cannot-connect error. A second data
        /// accessor in the web is an error on its node. A wire that enters and leaves the same
        /// structure is an error on that wire. anySource returns an output endpoint, or null if
        /// there is none.
        /// </summary>
        private static bool SetAnyChannelRoutingErrors(HashSet<Terminal> channelTerminals, HashSet<Terminal> endpointTerminals, HashSet<Wire> spiderWires, out Terminal? anySource)
        {
            bool anyErrorSet = false;
            anySource = null;
            bool insideTunnelDataAccessorFound = false;
            foreach (var term in endpointTerminals)
            {
                // Remove both tests membership and takes the terminal out of the pending set, so
                // the outer loop makes progress.
                if (!channelTerminals.Remove(term))
                {
                    DfirMessageHelper.SetDfirMessage(term, _errorChannelCannotConnectToTerminal);
                    anyErrorSet = true;
                }
                else
                {
                    if (term.Direction == NationalInstruments.Dfir.Direction.Output)
                    {
                        // When several endpoints are outputs, the last one enumerated is kept;
                        // HashSet enumeration order is not defined.
                        anySource = term;
                    }

                    if (term.ParentNode is DataAccessor)
                    {
                        if (insideTunnelDataAccessorFound)
                        {
                            DfirMessageHelper.SetDfirMessage(term.ParentNode, _errorChannelWireCannotEnterAndLeaveVI);
                            anyErrorSet = true;
                        }

                        insideTunnelDataAccessorFound = true; // we detect 2, just to catch a bug, but one is legal
                    }
                }

            }

            // The |= does not short-circuit, so every wire is checked and each failing wire gets
            // its own message.
            spiderWires.ForEach((w) => { anyErrorSet |= SetErrorIfEnterAndLeaveStructure(w); });
            return anyErrorSet;
        }

        /// <summary>
        /// The order matters: merging must remove the temporary data items before the channel data
        /// items are processed, and the webs are found again afterwards because merging replaced
        /// the wires the cut webs were built from.
        /// </summary>
        private async Task PartOneReunifyAndReverseChannelsAsync(DfirRoot dfirRoot)
        {
            // segment entry #channel# wire -> data item -> leaf #channel# wire-data item locations
            ReunifyChannelWiresAndEliminateTemporaryDataItems(dfirRoot);

            // leaf #channel# wire-data item locations needed for initialization and scoping variables
            FlipDirectionAndUpdateCountsForDataAccessors(dfirRoot);

            var allWebs = SpiderToFindAllWiresMakingUpOneChannelWire(dfirRoot);
            await UpdateCountsAndAddInitializePlaceholdersAsync(allWebs);
        }

        /// <summary>
        /// For each web, every wire's directions are updated, and the first wire that received an
        /// initialize placeholder becomes the web's root wire for counting readers and writers.
        /// </summary>
        private async Task UpdateCountsAndAddInitializePlaceholdersAsync(List<Tuple<HashSet<Terminal>, HashSet<Wire>>> allWebs)
        {
            foreach (var oneWeb in allWebs)
            {
                var endpointTerminals = oneWeb.Item1;
                var spiderWires = oneWeb.Item2;
                Wire? rootWire = null;
                var channelType = FindChannelTypeInWeb(endpointTerminals);
                foreach (var wire in spiderWires)
                {
                    var instantiateWire = await UpdateWireDirectionsAndAddInitializePlaceholderAsync(wire, channelType);
                    rootWire = rootWire ?? instantiateWire;
                }

                UpdateReadWriteCounts(endpointTerminals, rootWire, spiderWires);
                rootWire = null;
            }
        }

        /// <summary>
        /// Starts only from terminals of real nodes, never from wires or tunnels, so tunnels are
        /// only passed through. A terminal whose wire already belongs to a recorded web is skipped,
        /// so each web is recorded once. Errors are off because part zero already reported them.
        /// </summary>
        private List<Tuple<HashSet<Terminal>, HashSet<Wire>>> SpiderToFindAllWiresMakingUpOneChannelWire(DfirRoot dfirRoot)
        {
            var allWebs = new List<Tuple<HashSet<Terminal>, HashSet<Wire>>>();
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().Where((n) => !(n is Wire) && !(n is Tunnel)))
            {
                var terminals = node.Terminals.Where((t) => t.DataType.IsAsyncChannelType());
                foreach (var terminal in terminals)
                {
                    // A null ConnectedTerminal means the terminal is unwired and belongs to no
                    // web.
                    if (terminal.ConnectedTerminal == null) continue;
                    var wire = terminal.GetWireIfConnected();
                    if (allWebs.Any((pair) => pair.Item2.Contains(wire)))
                    {
                        continue; // already got this one
                    }

                    var endpointTerminals = new HashSet<Terminal>();
                    endpointTerminals.Add(terminal);
                    var spiderWires = new HashSet<Wire>();
                    SpiderToFindEndpointTerminals(terminal, wire, endpointTerminals, spiderWires, false);
                    allWebs.Add(new Tuple<HashSet<Terminal>, HashSet<Wire>>(endpointTerminals, spiderWires));
                }
            }

            return allWebs;
        }

        /// <summary>
        /// Undoes the cuts. For each temporary data item, its accessors are grouped by diagram.
        /// Each group's wires are collected, the accessors are unwired and removed, and every wire
        /// but one is merged into the one that remains. For example, one web with two endpoints on
        /// one diagram has four accessors over wires {W, n1, n2}; those reduce to a single wire
        /// carrying all the original terminals.
        /// </summary>
        private static void ReunifyChannelWiresAndEliminateTemporaryDataItems(DfirRoot dfirRoot)
        {
            var temporaryDataItems = dfirRoot.DataItems.Where((i) => i.Name.StartsWith(DataItemNamePrefix, StringComparison.Ordinal)).ToList();
            foreach (var temporaryDataItem in temporaryDataItems)
            {
                foreach (var group in temporaryDataItem.DataAccessors.GroupBy((i) => i.ParentDiagram))
                {
                    // The HashSet removes duplicates, because several wire-side accessors can hang
                    // off the same original wire.
                    var wiresToMerge = group.Select((a) => a.Terminal.GetWireIfConnected()).ToHashSet();
                    foreach (var accessor in group)
                    {
                        // The accessor's branch is unwired before the accessor is removed so that
                        // no wire keeps a branch pointing at a deleted node.
                        WiringHelpers.UnwireJustTheBranch(accessor.Terminal);
                        accessor.RemoveFromGraph();
                    }

                    // Split(1, ...) yields one wire to keep and the remaining wires to merge into
                    // it.
                    wiresToMerge.Split(1, out var firstWireCollection, out var inputWireCollection);
                    Wire firstWire = firstWireCollection.First();
                    foreach (var wireToMerge in inputWireCollection)
                    {
                        MergeWires(firstWire, wireToMerge);
                    }
                }

                // The data item is removed only after all of its accessors are gone.
                temporaryDataItem.RemoveFromGraph();
            }
        }

        /// <summary>
        /// Turns channel data items from outputs into inputs. A channel output on the connector
        /// pane becomes an input passed by value or reference, with its output ignored, and gets
        /// the next index after the highest input index. For example, inputs at indices 0 and 2
        /// plus two channel outputs give those outputs 3 and 4; with no inputs the start of -1
        /// makes the first one 0.
        /// </summary>
        private static void FlipDirectionAndUpdateCountsForDataAccessors(DfirRoot dfirRoot)
        {
            int connectorPaneIndex = dfirRoot.DataItems.Any((i) => i.IsInput) ? dfirRoot.DataItems.Where((i) => i.IsInput).Select((i) => i.ConnectorPaneIndex).Max() : -1;
            foreach (var dataItem in dfirRoot.DataItems)
            {
                if (!dataItem.DataType.IsAsyncChannelType()) continue;
                if (dataItem.IsOnConnectorPane && dataItem.IsOutput)
                {
                    dataItem.ConnectorPaneInputPassingRule = NIParameterPassingRule.ImmediateValueOrReference;
                    dataItem.ConnectorPaneOutputPassingRule = NIParameterPassingRule.Ignored;
                    dataItem.UpdateConnectorPaneInfo(++connectorPaneIndex, dataItem.ConnectorPaneName);
                }

                foreach (var accessor in dataItem.DataAccessors)
                {
                    // Counts are set before the direction flip because
                    // UpdateReadWriteCountsForLonelyAccessor reads the accessor's original
                    // direction to decide between writer and reader.
                    UpdateReadWriteCountsForLonelyAccessor(accessor);
                    // After the flip every channel accessor is a source on the diagram, and its
                    // wire-side peer becomes an input.
                    accessor.Terminal.Direction = NationalInstruments.Dfir.Direction.Output;
                    var connectedTerm = accessor.Terminal.ConnectedTerminal;
                    if (connectedTerm != null)
                    {
                        connectedTerm.Direction = NationalInstruments.Dfir.Direction.Input;
                    }
                }
            }
        }

        /// <summary>
        /// Non-tunnel terminals and outer tunnel terminals always pass. An inner tunnel terminal
        /// passes only the first time its structure is seen on this wire, so a second inner
        /// terminal of the same structure means the wire goes in and comes back out.
        /// </summary>
        private static bool AcceptableTunnelBehavior(HashSet<Structure> structures, Terminal term)
        {
            if (!(term.ParentNode is Tunnel tunnel)) return true;
            if (term == tunnel.GetOuterTerminal()) return true;
            return structures.Add(tunnel.ParentStructure);
        }

        /// <summary>
        /// The structure set is fresh for each wire, so the rule applies per wire. All stops at the
        /// first failing terminal, and the error goes on the wire.
        /// </summary>
        private static bool SetErrorIfEnterAndLeaveStructure(Wire wire)
        {
            var structures = new HashSet<Structure>();
            bool isAcceptable = NodeTerminalsConnectedToWire(wire).All((t) => AcceptableTunnelBehavior(structures, t));

            if (!isAcceptable)
            {
                DfirMessageHelper.SetDfirMessage(wire, _errorChannelWireCannotEnterAndLeaveStructure);
            }

            return !isAcceptable;
        }

        /// <summary>
        /// Non-channel terminals are ignored and return false without any message. Unwired channel
        /// terminals are reported only when setErrorIfUnwired is true.
        /// </summary>
        private static bool AddTerminalToHashIfChannelAndWired(Terminal terminal, HashSet<Terminal> wiredChannelTerminals, bool setErrorIfUnwired)
        {
            if (!terminal.DataType.IsAsyncChannelType())
            {
                return false;
            }

            bool isWired = terminal.GetWireIfConnected() != null;
            if (isWired)
            {
                wiredChannelTerminals.Add(terminal);
            }
            else if (setErrorIfUnwired)
            {
                DfirMessageHelper.SetDfirMessage(terminal, _errorChannelTerminalMustBeWired);
            }

            return isWired;
        }

        /// <summary>
        /// Inside a disable structure this yields at most one terminal, the active frame's
        /// terminal, or none when there is no active frame. Otherwise it yields one inner terminal
        /// per frame; for example, a three-frame structure yields three terminals.
        /// </summary>
        private IEnumerable<Terminal> TunnelActiveInnerTerminals(Tunnel tunnel, DisableStructure? disableStructure)
        {
            // disableStructure may be null outside disable structure.
            // if you are in a disable structure, first case will happen.

            if (disableStructure != null)
            {
                var activeFrame = DisableStructureActiveFrame(disableStructure);
                if (activeFrame == null)
                {
                    yield break; // structure has no active frame
                }

                var term = tunnel.GetInnerTerminal(activeFrame.FrameIndex);
                yield return term;
                yield break;
            }

            var frameCount = tunnel.ParentStructure.Diagrams.Count;
            for (int i = 0; i < frameCount; i++)
            {
                yield return tunnel.GetInnerTerminal(i);
            }
        }

        /// <summary>
        /// UpdateActiveFrame is skipped for structures already in _updatedDisableStructures. The
        /// returned frame can be null, and callers handle that case.
        /// </summary>
        private DisableFrame? DisableStructureActiveFrame(DisableStructure disableStructure)
        {
            if (!_updatedDisableStructures.Contains(disableStructure))
            {
                disableStructure.UpdateActiveFrame();
            }

            return disableStructure.ActiveFrame;
        }

        /// <summary>
        /// Depth-first walk over one channel web. Every terminal on a wire that belongs to a
        /// non-tunnel node is an endpoint. A tunnel is passed through: arriving from inside
        /// continues on the outer wire, and arriving from outside continues into the inner
        /// terminals of every frame, or of the active frame only in a disable structure.
        /// spiderWires is both the result and the visited set, which stops the walk on cycles.
        /// </summary>
        private void SpiderToFindEndpointTerminals(Terminal terminal, Wire wire, HashSet<Terminal> endpointTerminals,
            HashSet<Wire> spiderWires, bool setErrors)
        {
            // Add returns false for a wire already in the set, so each wire is expanded only once.
            if (!spiderWires.Add(wire))
            {
                return; // already visited
            }

            foreach (var otherConnectedToWire in NodeTerminalsConnectedToWire(wire, terminal))
            {
                if (!(otherConnectedToWire.ParentNode is Tunnel tunnel))
                {
                    endpointTerminals.Add(otherConnectedToWire);
                    continue;
                }

                // The error is recorded but the walk continues through the tunnel, so the rest of
                // the web is still found.
                if (tunnel.IsConditional || tunnel.IsAutoIndexed || tunnel.IsConcatenating)
                {
                    DfirMessageHelper.SetDfirMessage(tunnel, _errorChannelTunnelCannotBeIndexingConcatenatingOrConditional);
                }

                var outerTerminal = tunnel.GetOuterTerminal();
                var disableStructure = tunnel.ParentNode as DisableStructure;

                bool checkActiveFrame = true; // tunnels in non-disable structures are always active
                // An inner terminal on an inactive disable frame is treated as an endpoint rather
                // than passed through.
                if (disableStructure != null && otherConnectedToWire != outerTerminal)
                {
                    var activeFrame = DisableStructureActiveFrame(disableStructure);
                    if ((activeFrame != null ? tunnel.GetInnerTerminal(activeFrame.FrameIndex) : null) != otherConnectedToWire)
                    {
                        endpointTerminals.Add(otherConnectedToWire);
                        return; // tunnel is not on the active path through the disable structure
                    }

                    // Arriving through the active frame's own terminal means there are no other
                    // inner terminals to explore.
                    checkActiveFrame = false; // this one is the active tunnel
                }

                bool anyInnerFound = false;
                int totalInnerCount = 0;
                // Arriving from inside leads outward. This counts as one wired inner terminal, so
                // the check at least one inner terminal must be wired cannot fail for this tunnel.
                if (outerTerminal != otherConnectedToWire)
                {
                    var outerWire = outerTerminal.GetWireIfConnected();
                    if (outerWire != null)
                    {
                        SpiderToFindEndpointTerminals(outerTerminal, outerWire, endpointTerminals, spiderWires, setErrors);
                    }
                    else if (setErrors)
                    {
                        DfirMessageHelper.SetDfirMessage(outerTerminal, _errorChannelTerminalMustBeWired);
                    }

                    anyInnerFound = true; // no error anyway
                    totalInnerCount = 1;
                }

                // Looks at every inner terminal except the one just arrived on. For example,
                // arriving from outside on a two-frame structure with only frame 0 wired leaves
                // anyInnerFound true and sets no error.
                if (checkActiveFrame)
                {
                    var unusedInnerTerm = (Terminal?)null;
                    foreach (var innerTerm in TunnelActiveInnerTerminals(tunnel, disableStructure).Where((t) => t != otherConnectedToWire))
                    {
                        ++totalInnerCount;
                        var innerWire = innerTerm.GetWireIfConnected();
                        if (innerWire != null)
                        {
                            anyInnerFound = true;
                            SpiderToFindEndpointTerminals(innerTerm, innerWire, endpointTerminals, spiderWires, setErrors);
                        }
                        else
                        {
                            unusedInnerTerm = innerTerm;
                        }
                    }

                    // we cannot do this until all frames of the tunnel are examined
                    if (setErrors && !anyInnerFound)
                    {
                        // With exactly one inner terminal examined and unwired, unusedInnerTerm is
                        // that terminal and the error goes on it. With two or more unwired, for
                        // example both frames empty, the error goes on the tunnel instead.
                        if (totalInnerCount == 1)
                        {
                            DfirMessageHelper.SetDfirMessage(unusedInnerTerm, _errorChannelTerminalMustBeWired);
                        }
                        else
                        {
                            DfirMessageHelper.SetDfirMessage(tunnel, _errorChannelTunnelAtLeastOneInsideMustBeWired);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Terminals whose node is not one of these four kinds get no entry, so
        /// UpdateWireDirectionsAndAddInitializePlaceholderAsync leaves their direction alone.
        /// Constants fall in the same class as inside tunnels, which makes them sources.
        /// </summary>
        private static Dictionary<Terminal, TerminalClassification> ClassifyTerminals(IEnumerable<Terminal> connectedTerminals)
        {
            var result = new Dictionary<Terminal, TerminalClassification>();
            foreach (var term in connectedTerminals)
            {
                var node = term.ParentNode;
                if (node is DataAccessor)
                {
                    result[term] = TerminalClassification.DataAccessor;
                }
                else if (node is MethodCall)
                {
                    result[term] = TerminalClassification.RegularNode;
                }
                else if (node is Constant)
                {
                    result[term] = TerminalClassification.InsideTunnel;
                }
                else if (node is Tunnel)
                {
                    result[term] = (term == (node as Tunnel)!.GetOuterTerminal()) ? TerminalClassification.OutsideTunnel : TerminalClassification.InsideTunnel;
                }
            }

            return result;
        }

        /// <summary>
        /// Detaches nodeTerminal from the wire and joins the two through a data item. The data item
        /// is created once per web and named with the prefix and the counter, which is then
        /// increased. An Input accessor is hung on a new branch of the original wire. A second
        /// accessor, Output when connectToSink is true and Input otherwise, is wired alone to
        /// nodeTerminal. Every new node and wire takes the original wire's source model ids.
        /// </summary>
        private static void CutThread(Wire wire, Terminal nodeTerminal, bool connectToSink, ValriTor channelType, ref DataItem? dataItem, ref uint dataItemCount)
        {
            // connect nodeTerminal to a new data accessor
            // create new input data accessor and connect it to the branch off the wire

            // this is per separate data type of channel
            if (dataItem == null)
            {
                // one per source
                dataItem = wire.DfirRoot.CreateDataItem(DataItemNamePrefix + dataItemCount++, PFTypes.MakeEphemeral(channelType));
                // The data item adapts its type to the diagram through
                // TryGetAcceptableAccessorTypeRegardless.
                dataItem.AdaptToDiagramType = true;
                dataItem.AdaptToDiagramTypeBehavior = TryGetAcceptableAccessorTypeRegardless;
            }

            var accessorWire = DataAccessor.Create(wire.ParentDiagram, dataItem!, NationalInstruments.Dfir.Direction.Input);
            accessorWire.SetSourceModelIds(wire);

            // make one per concrete terminal (in dataitem -> out nodeTerminal)
            // could be multiple per SMO terminal

            var accessorNode = DataAccessor.Create(wire.ParentDiagram, dataItem!, connectToSink ? NationalInstruments.Dfir.Direction.Output : NationalInstruments.Dfir.Direction.Input);
            accessorNode.SetSourceModelIds(wire);

            // reconnect so that our accessorNode -> terminal
            // for the contribution, we need the init-placeholder.  A source will live together with the var node; a sink can join back up with
            // the accessorWire
            WiringHelpers.UnwireJustTheBranch(nodeTerminal);
            var newWire = Wire.Create(nodeTerminal.ParentDiagram, new Terminal[] { nodeTerminal, accessorNode.Terminal });
            newWire.SetSourceModelIds(wire);

            // note that unwire from terminal does not destroy the wire.
            wire.CreateBranch().ConnectTo(accessorWire.Terminal);
        }

        /// <summary>
        /// Only input accessors can get a type here. For an input accessor whose peer is unsourced,
        /// the method looks at what each terminal of the peer's node connects to, drops null and
        /// this accessor's own terminal, and takes the type when a single element remains. In every
        /// other case it sets the out value to Void and returns false.
        /// </summary>
        internal static bool TryGetAcceptableAccessorTypeRegardless(DataAccessor accessor, out ValriTor accessorType)
        {
            // we would like the types on the data item to be the same type on both ends.
            // initialize placeholders make that happen

            if (accessor.Terminal.IsInput)
            {
                // just like var nodes, we try to pick an output that is connected.  If none, we need to grab
                // an unconnected output.
                var otherTerm = accessor.Terminal.ConnectedTerminal;
                if (accessor.Terminal.IsWiredWithSourcedWire())
                {
                    // should not be hit
                    accessorType = otherTerm!.DataType;
                    return true;
                }

                if (otherTerm != null)
                {
                    // otherTerm belongs to the wire, so its parent's terminals are the wire's
                    // branches, and their connected terminals are the node terminals on that wire.
                    var candidates = from t in otherTerm.ParentNode.Terminals select t.ConnectedTerminal;
                    if ((from t in candidates where t != null && t != accessor.Terminal select t).TryGetSingleElement(out var acceptableUnwiredTerm))
                    {
                        accessorType = acceptableUnwiredTerm.DataType;
                        return true;
                    }
                }
            }

            // we are cutting the wire.  Previously, the DataItem was Void, and we have an input accessor

            accessorType = SolvaNia.Void;
            return false;
        }

        /// <summary>
        /// Among the outer tunnel terminals on a wire, every one except the last is cut away as an
        /// Input accessor on the web's data item. For example, three outer terminals lead to two
        /// cuts, and zero or one lead to none.
        /// </summary>
        private static void CutCycleThreads(Wire wire, ValriTor channelType, ref DataItem? dataItem, ref uint dataItemCount)
        {
            // we are going to arbitrarily break it at tunnels

            var outerTunnelTerminals = NodeTerminalsConnectedToWire(wire).Where(TerminalIsOuterOfTunnel).ToList();
            for (int i = 0; i < outerTunnelTerminals.Count - 1; ++i)
            {
                CutThread(wire, outerTunnelTerminals[i], false, channelType, ref dataItem, ref dataItemCount);
            }
        }

        private static bool TerminalIsOuterOfTunnel(Terminal? term)
        {
            return (term?.ParentNode as Tunnel)?.GetOuterTerminal() == term;
        }

        /// <summary>
        /// Only the last segment of the name is compared, against two fixed file names.
        /// </summary>
        private static bool IsChannelCoreFunctionName(QualifiedName name)
        {
            var lastName = name.Last;
            return lastName == ")Channel.gvi" || lastName == "))Channel.gvi";
        }

        /// <summary>
        /// Endpoints come from walking wires, so each one is wired and the null-forgiving operator
        /// holds.
        /// </summary>
        private void CutEndpoint(Terminal term, bool metaWireHasSources, ValriTor channelType,
                                    ref DataItem? dataItem, ref uint dataItemCount)
        {
            var wire = term.GetWireIfConnected()!;
            // For example, when the web has no output endpoint, anySource was null and every
            // endpoint is cut with connectToSink true.
            var connectToSink = term.IsOutput || !metaWireHasSources;
            CutThread(wire, term, connectToSink, channelType, ref dataItem, ref dataItemCount);
        }

        /// <summary>
        /// Channel messages are copied first so errors shown on the merged wire survive its
        /// removal. Each node terminal is then moved to a new branch of mainWire whose direction is
        /// the opposite of the node terminal's. ToList is needed because disconnecting changes the
        /// wire's terminals during enumeration.
        /// </summary>
        private static void MergeWires(Wire mainWire, Wire sinkWire)
        {
            // copy the channel errors of the merged wire to the main wire
            foreach (var message in DfirMessageHelper.GetDfirMessages(sinkWire).Where((m) => m.TransformCategory == ChannelErrorCategory))
            {
                DfirMessageHelper.SetDfirMessage(mainWire, message);
            }

            foreach (var t in NodeTerminalsConnectedToWire(sinkWire).ToList())
            {
                t.Disconnect();
                var newTerm = mainWire.CreateBranch();
                newTerm.Direction = t.Direction.GetOppositeDirection();
                newTerm.ConnectTo(t);
            }

            sinkWire.RemoveFromGraph();
        }

        /// <summary>
        /// Every channel output parameter becomes an input passed by value or reference, with its
        /// output ignored, and gets a call index after the last input. For example, inputs at call
        /// indices 0 and 1 plus one channel output give that output index 2. The signature is then
        /// rebuilt ordered by direction and call index, and each channel terminal on the call is
        /// turned into an input fed by its peer.
        /// </summary>
        private static void FixMethodCallSignature(MethodCall methodCall)
        {
            var newParams = methodCall.MethodSignature.GetCompileParameters().ToList();

            int lastInputParameterIndex = newParams.Any((i) => i.IsIn) ? newParams.Where((i) => i.IsIn).Select((i) => i.CallIndex).Max() : -1;

            // make out channel take a reference
            for (int parameterIndex = 0; parameterIndex < newParams.Count; ++parameterIndex)
            {
                var p = newParams[parameterIndex];
                if (!p.ParameterType.IsAsyncChannelType()) continue;
                if (p.IsOut)
                {
                    newParams[parameterIndex] = new CompileSignatureParameter(p.PositionalName, p.UserVisibleName, p.ParameterType,
                        NIParameterPassingRule.ImmediateValueOrReference, NIParameterPassingRule.Ignored, ++lastInputParameterIndex);
                }
            }

            methodCall.MethodSignature = DfirMethodType.CreateDfirMethodType(methodCall.TargetName, CompileSignatureParameterHelper.OrderByDirectionThenByCallIndex(newParams), methodCall.MethodSignature.GetDeclaringType());
            foreach (var t in methodCall.Terminals)
            {
                if (t.DataType.IsAsyncChannelType())
                {
                    t.Direction = NationalInstruments.Dfir.Direction.Input;
                    var c = t.ConnectedTerminal;
                    if (c != null)
                    {
                        c.Direction = NationalInstruments.Dfir.Direction.Output;
                    }
                }
            }
        }

        /// <summary>
        /// Wire terminals with no connection are dropped, so the result contains only node-side
        /// terminals.
        /// </summary>
        private static IEnumerable<Terminal> NodeTerminalsConnectedToWire(Wire wire)
        {
            return wire.Terminals.Select((t) => t.ConnectedTerminal).Where((t) => t != null)!;
        }

        /// <summary>
        /// Leaves out the terminal the caller arrived from, so a walk does not return to where it
        /// started.
        /// </summary>
        private static IEnumerable<Terminal> NodeTerminalsConnectedToWire(Wire wire, Terminal? exception)
        {
            return NodeTerminalsConnectedToWire(wire).Where((t) => t != exception);
        }

        /// <summary>
        /// True only when at least two node terminals are on the wire, at least one of them is
        /// channel-typed, and every other one is a Void tunnel terminal. For example, a channel
        /// accessor plus a Void tunnel gives true, and a lone channel terminal gives false.
        /// </summary>
        private bool IsChannelWire(Wire wire)
        {
            bool foundRequiredType = false;
            int numberOfNodes = 0;
            foreach (var terminal in NodeTerminalsConnectedToWire(wire))
            {
                if (terminal.DataType.IsAsyncChannelType())
                {
                    foundRequiredType = true;
                }
                else
                {
                    if (!terminal.DataType.IsVoid()) return false;
                    if (!(terminal.ParentNode is Tunnel)) return false;
                }

                ++numberOfNodes;
            }

            return foundRequiredType && numberOfNodes > 1;
        }

        /// <summary>
        /// Rebuilds one wire's directions. Method calls with a set signature get their signature
        /// fixed and never count as sources. DataAccessor and InsideTunnel terminals become sources
        /// and all other classified terminals become sinks. A wire with no source gets a
        /// null-valued constant of the channel type on a new branch, plus a dependency on the
        /// matching Instantiate function. The wire is returned in that case so it can serve as the
        /// root for counting; otherwise the method returns null.
        /// </summary>
        private async Task<Wire?> UpdateWireDirectionsAndAddInitializePlaceholderAsync(Wire wire, ValriTor channelType)
        {
            bool hasSources = false;
            Terminal? term = null;
            foreach (var connectedTerm in ClassifyTerminals(NodeTerminalsConnectedToWire(wire)))
            {
                term = connectedTerm.Key;
                if (term.ParentNode is MethodCall methodCall && methodCall.MethodSignature != ValriTor.Unset)
                {
                    FixMethodCallSignature(methodCall);
                    continue;
                }

                switch (connectedTerm.Value)
                {
                    case TerminalClassification.DataAccessor:
                    case TerminalClassification.InsideTunnel:
                        term.Direction = NationalInstruments.Dfir.Direction.Output;
                        term.ConnectedTerminal!.Direction = NationalInstruments.Dfir.Direction.Input;
                        hasSources = true;
                        break;
                    default:
                        term.Direction = NationalInstruments.Dfir.Direction.Input;
                        term.ConnectedTerminal!.Direction = NationalInstruments.Dfir.Direction.Output;
                        break;
                }
            }

            if (!hasSources)
            {
                // we use initialize placeholder now
                var initPlaceholder = Constant.Create(wire.ParentDiagram, null, channelType);
                initPlaceholder.SetSourceModelIds(wire);
                initPlaceholder.OutputTerminal.SetSourceModelIds(wire);

                // connect to a new branch; no unwiring is necessary.
                var branchTerm = wire.CreateBranch();
                branchTerm.Direction = NationalInstruments.Dfir.Direction.Input;
                branchTerm.ConnectTo(initPlaceholder.OutputTerminal);
                var dfirRoot = wire.DfirRoot;
                var dependeeName = GetDependeeNameForInstantiate(channelType, dfirRoot);
                // since the dependent does not have the meta return type, we can't fill in a declaring type for calling an unknown envoy.
                // From the static definition, the full program name is used.  Since this is dynamic, we don't have the full name
#pragma warning disable PartAwareness003
                var initEnvoy = (await dfirRoot.BlockDiagram.ResolveDependencyAsync(dependeeName.QualifiedName)).FirstOrDefault();
#pragma warning restore PartAwareness003
                var initSignature = initEnvoy.Signature;
                // A Void signature is replaced by one built for the dependee name with a single
                // output parameter of VI reference type at call index 0.
                if (initSignature.IsVoid())
                {
                    // if unbroken, expect meta input pre-populated
                    initSignature = DfirMethodType.CreateForMissingDfirRoot(DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(dependeeName), new CompileSignatureParameter("out", "out", DfirTypes.VIReference, NIParameterPassingRule.Ignored, NIParameterPassingRule.ImmediateValueOrReference, 0).ToEnumerable());
                }
                else if (!initSignature.IsUnset())
                {
                    // A set, non-Void signature is accepted only if it has exactly one parameter
                    // whose output is passed by value or reference and whose type is a VI
                    // reference; any other shape puts an error on the wire.
                    bool errorSetOnWire = true;

                    // error for sample project that has control that doesn't get wired up
                    // these are not preceded by a compile error or a test helper, but apparently this code is being executed.
                    if (initSignature.GetParameters().Where((p) => p.GetOutputParameterPassingRule() == NIParameterPassingRule.ImmediateValueOrReference).TryGetSingleElement(out var returnType) 
                        && returnType.GetDataType().IsVIReference())
                    {
                        // this is a better signature, not the one on the DfirRoot or the connector pane
                        errorSetOnWire = false;
                    }
                    
                    if (errorSetOnWire)
                    {
                        // this isn't actually the best place for the error.  If it was an unwired branch at the compile error check, there would be a compile error message target error at the function.  Users would be unhappier with the experience in this case.
                        DfirMessageHelper.SetDfirMessage(wire, _errorChannelWireInstantiateFunctionIsBroken);
                    }
                }

#pragma warning disable FSA007 // There is only one actual instance being called, so no decision needs to be made as to which one
                var signatureDependency = new SignatureDependency(dependeeName, initSignature);
#pragma warning restore FSA007
                // Both a signature dependency and a runnable existence dependency are tied to this
                // wire.
                dfirRoot.AddDependency(wire, signatureDependency);
                dfirRoot.AddDependency(wire, new RunnableExistenceDependency(dependeeName));
                return wire;
            }

            return null;
        }

        /// <summary>
        /// The qualified name is made of the first enumeration name of the channel's direction type
        /// followed by "Instantiate.gvi", and that first name also serves as the second argument
        /// for naming.
        /// </summary>
        private static DfirDependencyName GetDependeeNameForInstantiate(ValriTor channelType, DfirRoot callerDfirRoot)
        {
            // append instantiate
            channelType.ReadAsyncChannelCoreTypes(out var coreDataType, out var directionType);
            var dirName = directionType.GetEnumerationNames().First();
            var nameParts = new string[] { dirName, "Instantiate.gvi" };
            var compilableName = callerDfirRoot.MakeQualifiedNameForMethodCall(nameParts, dirName);
            var strongDependencyBuildSpec = MethodCall.GetTargetBuildSpec(compilableName, callerDfirRoot);
            return DfirDependencyName.CreateFromCompilableDefinitionName(compilableName, strongDependencyBuildSpec);
        }

        /// <summary>
        /// Sets writer and reader counts for one web. A lone endpoint gets zero and zero. Otherwise
        /// counting starts from the placeholder constant on the root wire, or else from the first
        /// accessor that has no messages. The counts are reset if types differ or channel errors
        /// exist; otherwise endpoints are counted, too many or too few are reported, unbounded
        /// counts are capped at one, and the result is stamped on every accessor in the web.
        /// </summary>
        private void UpdateReadWriteCounts(HashSet<Terminal> endpointTerminals, Wire? rootWire, HashSet<Wire> spiderWires)
        {
            // rootWire is where placeholders stand in for a removed source
            if (endpointTerminals.Count == 1) // a lonely data accessor
            {
                var soloTerminal = endpointTerminals.First();
                if (soloTerminal.ParentNode is DataAccessor accessor)
                {
                    // do not distinguish between source and sink now
                    SetAccessorReadWriteCounts(soloTerminal, accessor, 0, 0);
                }

                return;
            }

            Terminal? startingTerminal;
            if (rootWire != null)
            {
                // rootWire is non-null only when a placeholder constant was added on it, so First
                // finds that constant.
                startingTerminal = NodeTerminalsConnectedToWire(rootWire).First((t) => t.ParentNode is Constant);
            }
            else
            {
                startingTerminal = endpointTerminals.FirstOrDefault((t) => t.ParentNode is DataAccessor && !DfirMessageHelper.HasAnyMessages(t.ParentNode));
            }

            if (ShouldResetReadWriteCounts(startingTerminal, rootWire, endpointTerminals, spiderWires))
            {
                var nodes = endpointTerminals.Select((t) => t.ParentNode).OfType<DataAccessor>();
                foreach (var accessor in nodes)
                {
                    SetAccessorReadWriteCounts(accessor.Terminal, accessor, 0, 0);
                }

                return;
            }

            bool foundAll = true;
            uint writerCount = 0;
            uint readerCount = 0;
            var writerEndpointCollection = new List<Terminal>();
            var readerEndpointCollection = new List<Terminal>();
            // The recursion throws when it meets a tunnel through a terminal other than the outer
            // one.
            try
            {
                ComputeEndpointWriteReadCountRecursive(startingTerminal, ref writerCount, ref readerCount, ref writerEndpointCollection, ref readerEndpointCollection);
            }
            catch (InvalidOperationException)
            {
                // the web could not be untangled; the counts are reset and no count errors are reported
                writerCount = 0;
                readerCount = 0;
                foundAll = false;
            }

            // startingTerminal is non-null here, because a null starting terminal already made
            // ShouldResetReadWriteCounts return true.
            var startingType = startingTerminal!.DataType;
            // A maximum of zero means no limit. For example, with a maximum of one writer and two
            // writers counted, both writer endpoints get the too-many-writers error.
            startingType.ReadAsyncChannelTypeMaximumEndpointCount(out var maxWriters, out var maxReaders);

            if (foundAll)
            {
                if (maxWriters != 0 && writerCount > maxWriters)
                {
                    foreach (var writerEndpoint in writerEndpointCollection)
                    {
                        DfirMessageHelper.SetDfirMessage(writerEndpoint, _errorChannelWireTooManyWriters);
                    }
                }

                if (maxReaders != 0 && readerCount > maxReaders)
                {
                    foreach (var readerEndpoint in readerEndpointCollection)
                    {
                        DfirMessageHelper.SetDfirMessage(readerEndpoint, _errorChannelWireTooManyReaders);
                    }
                }

                // The at-least-one checks apply only to webs with a placeholder, that is, webs
                // whose source is not a data accessor.
                if (rootWire != null)
                {
                    if (writerCount < 1)
                    {
                        DfirMessageHelper.SetDfirMessage(rootWire, _errorChannelNeedsAtLeastOneWriter);
                    }

                    if (readerCount < 1)
                    {
                        DfirMessageHelper.SetDfirMessage(rootWire, _errorChannelNeedsAtLeastOneReader);
                    }
                }
            }

            // For example, an unbounded reader maximum with three readers counted stores a reader
            // count of 1.
            LimitCountToOneIfMaximumIsUnbound(maxWriters, ref writerCount);
            LimitCountToOneIfMaximumIsUnbound(maxReaders, ref readerCount);

            foreach (var accessor in endpointTerminals.Where((t) => t.ParentNode is DataAccessor))
            {
                var dataAccessor = accessor.ParentNode as DataAccessor;
                SetAccessorReadWriteCounts(accessor, dataAccessor!, writerCount, readerCount);
            }
        }

        /// <summary>
        /// Counting is skipped when no starting terminal exists, when endpoint channel types
        /// differ, or when any channel-category message sits on an endpoint, an endpoint's node, or
        /// a wire of the web.
        /// </summary>
        private bool ShouldResetReadWriteCounts(Terminal? startingTerminal, Wire? rootWire, HashSet<Terminal> endpointTerminals, HashSet<Wire> spiderWires)
        {
            if (startingTerminal == null || !AllSameAsyncChannelType(startingTerminal, endpointTerminals))
            {
                return true;
            }

            // the same type has been seen in all places of the web.

            if (endpointTerminals.Any((t) => DfirMessageHelper.IsMessageSet(t, (m) => m.TransformCategory == ChannelErrorCategory)))
            {
                return true;
            }

            // channel-typed endpoints that are not wired and located elsewhere can show errors - need to check
            if (endpointTerminals.Any((t) => DfirMessageHelper.IsMessageSet(t.ParentNode, (m) => m.TransformCategory == ChannelErrorCategory)))
            {
                return true;
            }

            // check for errors on wires
            if (spiderWires.Any((w) => DfirMessageHelper.IsMessageSet(w, (m) => m.TransformCategory == ChannelErrorCategory)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each endpoint must be a channel type with the same core data type and the same direction
        /// type as the starting terminal; any non-channel endpoint gives false.
        /// </summary>
        private static bool AllSameAsyncChannelType(Terminal startingTerminal, HashSet<Terminal> endpointTerminals)
        {
            var startingType = startingTerminal.DataType;
            if (!startingType.IsAsyncChannelType()) return false;
            startingType.ReadAsyncChannelCoreTypes(out var typeInfo, out var directionInfo);
            foreach (var type in endpointTerminals.Select((t) => t.DataType))
            {
                if (!type.IsAsyncChannelType()) return false;
                type.ReadAsyncChannelCoreTypes(out var otherTypeInfo, out var otherDirectionInfo);
                if (typeInfo != otherTypeInfo || directionInfo != otherDirectionInfo) return false;
            }

            return true;
        }

        /// <summary>
        /// Sums writer and reader counts over everything reachable from startingTerminal, recursing
        /// into structures through tunnels. A disable structure contributes only its active frame.
        /// Any other structure contributes the largest count over its frames; for example, frames
        /// with 2 and 1 writers add 2. The endpoint lists still collect endpoints from every frame.
        /// Constants add nothing.
        /// </summary>
        private void ComputeEndpointWriteReadCountRecursive(Terminal startingTerminal,
            ref uint writerCount, ref uint readerCount, ref List<Terminal> writerEndpoints, ref List<Terminal> readerEndpoints)
        {
            var wire = startingTerminal.GetWireIfConnected();
            if (wire == null) return;

            foreach (var term in NodeTerminalsConnectedToWire(wire, startingTerminal))
            {
                if (term.ParentNode is Tunnel tunnel)
                {
                    // not checking the direction of the starting terminal is important; this can be the tunnel instead.

                    if (term != tunnel.GetOuterTerminal(0))
                    {
                        throw new InvalidOperationException("Channel wire has invalid channel syntax; cannot untangle enough to identify reader/writer counts.");
                    }

                    if (tunnel.ParentStructure is DisableStructure disableStructure)
                    {
                        var activeFrame = DisableStructureActiveFrame(disableStructure);
                        var innerTerminal = activeFrame != null ? tunnel.GetInnerTerminal(activeFrame.FrameIndex) : null;
                        if (innerTerminal != null)
                        {
                            ComputeEndpointWriteReadCountRecursive(innerTerminal, ref writerCount, ref readerCount, ref writerEndpoints, ref readerEndpoints);
                        }
                    }
                    else
                    {
                        uint writerMax = 0;
                        uint readerMax = 0;
                        for (int i = 0; i < tunnel.ParentStructure.NumberOfDiagrams; ++i)
                        {
                            var innerTerminal = tunnel.GetInnerTerminal(i);
                            uint innerWriterCount = 0;
                            uint innerReaderCount = 0;
                            ComputeEndpointWriteReadCountRecursive(innerTerminal, ref innerWriterCount, ref innerReaderCount, ref writerEndpoints, ref readerEndpoints);
                            writerMax = Math.Max(writerMax, innerWriterCount);
                            readerMax = Math.Max(readerMax, innerReaderCount);
                        }

                        writerCount += writerMax;
                        readerCount += readerMax;
                    }

                    continue;
                }

                if (term.ParentNode is Constant) continue;

                // The counts come from attributes on the endpoint's data type; an endpoint without
                // them adds nothing.
                uint termWriterCount = GetAttributeOrDefault(term.DataType, ChannelCurrentWriterCountAttributeName);
                if (termWriterCount > 0)
                {
                    writerCount += termWriterCount;
                    writerEndpoints.Add(term);
                }

                termWriterCount = GetAttributeOrDefault(term.DataType, ChannelCurrentReaderCountAttributeName);
                if (termWriterCount > 0)
                {
                    readerCount += termWriterCount;
                    readerEndpoints.Add(term);
                }
            }
        }

        /// <summary>
        /// A missing attribute reads as 0; otherwise the stored value is cast to uint.
        /// </summary>
        private static uint GetAttributeOrDefault(ValriTor dataType, string attributeName)
        {
            var attribute = dataType.TryGetAttributeValue(attributeName);
            if (attribute == null) return 0;
            return (uint)attribute.Value.Value;
        }

        /// <summary>
        /// For example, a maximum of 0 with a count of 4 becomes 1; a count of 0 or 1 is left as it
        /// is.
        /// </summary>
        private static void LimitCountToOneIfMaximumIsUnbound(uint maximum, ref uint endpointCount)
        {
            if (maximum == 0 && endpointCount > 1)
            {
                // no state can be guaranteed and cached across loops
                endpointCount = 1;
            }
        }

        /// <summary>
        /// Zero and zero unless the accessor is inside a channel core function. There, an input
        /// accessor counts as one writer and an output accessor as one reader.
        /// </summary>
        private static void UpdateReadWriteCountsForLonelyAccessor(DataAccessor accessor)
        {
            // If the endpoint is a core function, the channel core function accessor has observable impact
            uint readerCount = 0;
            uint writerCount = 0;
            var term = accessor.Terminal;
            var thisName = term.DfirRoot.Name.SourceName;
            if (IsChannelCoreFunctionName(thisName))
            {
                if (term.Direction == NationalInstruments.Dfir.Direction.Input)
                {
                    writerCount = 1;
                }
                else
                {
                    readerCount = 1; // output is the reader
                }
            }

            SetAccessorReadWriteCounts(term, accessor, writerCount, readerCount);
        }

        /// <summary>
        /// Both counts are written as attributes into a new type, which is assigned to the terminal
        /// and to the data item, so the accessor and its item carry the same type.
        /// </summary>
        private static void SetAccessorReadWriteCounts(Terminal terminal, DataAccessor accessor, uint writerCount, uint readerCount)
        {
            var builder = terminal.DataType.DefineAttributed(ChannelCurrentWriterCountAttributeName, writerCount);
            builder.AddAttribute(ChannelCurrentReaderCountAttributeName, readerCount, true);
            terminal.DataType = builder.CreateType();
            accessor.DataItem.DataType = terminal.DataType;
        }

        /// <summary>
        /// A channel output from a data accessor is returned at once. Otherwise the first channel
        /// output found is used, then the first channel input; Void is returned if the web has no
        /// channel terminal. The enumeration order of the set decides which one is first.
        /// </summary>
        private ValriTor FindChannelTypeInWeb(IEnumerable<Terminal> endpointTerminals)
        {
            var outputType = SolvaNia.Void;
            var inputType = SolvaNia.Void;
            foreach (var terminal in endpointTerminals)
            {
                if (terminal.DataType.IsAsyncChannelType())
                {
                    if (terminal.IsOutput)
                    {
                        if (terminal.ParentNode is DataAccessor)
                        {
                            return terminal.DataType;
                        }

                        outputType = outputType.IsVoid() ? terminal.DataType : outputType;
                    }
                    else
                    {
                        inputType = inputType.IsVoid() ? terminal.DataType : inputType;
                    }
                }
            }

            return outputType.IsVoid() ? inputType : outputType;
        }

        /// <summary>
        /// Every message this transform sets uses this category, which is how old messages are
        /// cleared and how channel errors are found and copied.
        /// </summary>
        public static readonly string ChannelErrorCategory = "NationalInstruments.Compiler.SemanticAnalysis.ChannelWires";
        private static readonly DfirMessage _errorChannelTypeCannotBeAConstant = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTypeCannotBeAConstant);
        private static readonly DfirMessage _errorChannelTerminalMustBeWired = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTerminalMustBeWired);
        private static readonly DfirMessage _errorChannelDataAccessorMustBeOnConnectorPane = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelDataAccessorMustBeOnConnectorPane);
        private static readonly DfirMessage _errorChannelDataAccessorMustBeInTopLevelDiagram = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelDataAccessorMustBeInTopLevelDiagram);
        private static readonly DfirMessage _errorChannelDataAccessorMustBeUnique = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelDataAccessorMustBeUnique);
        private static readonly DfirMessage _errorChannelWireInstantiateFunctionIsBroken = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireInstantiateFunctionIsBroken);
        private static readonly DfirMessage _errorChannelWireCannotEnterAndLeaveVI = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireCannotEnterAndLeaveVI);
        private static readonly DfirMessage _errorChannelWireCannotEnterAndLeaveStructure = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireCannotEnterAndLeaveStructure);
        private static readonly DfirMessage _errorChannelWireTooManyWriters = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireTooManyWriters);
        private static readonly DfirMessage _errorChannelWireTooManyReaders = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelWireTooManyReaders);
        private static readonly DfirMessage _errorChannelTunnelAtLeastOneInsideMustBeWired = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTunnelAtLeastOneInsideMustBeWired);
        private static readonly DfirMessage _errorChannelTunnelCannotBeIndexingConcatenatingOrConditional = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelTunnelCannotBeIndexingConcatenatingOrConditional);
        private static readonly DfirMessage _errorChannelCannotConnectToTerminal = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelCannotConnectToTerminal);
        private static readonly DfirMessage _errorChannelNeedsAtLeastOneWriter = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelNeedsAtLeastOneWriter);
        private static readonly DfirMessage _errorChannelNeedsAtLeastOneReader = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, ChannelErrorCategory, AllModelsOfComputationErrorMessages.ChannelNeedsAtLeastOneReader);
        /// <summary>
        /// Any data item whose name starts with this prefix is treated as temporary and removed
        /// when the cut wires are merged back.
        /// </summary>
        private const String DataItemNamePrefix = "NI.ChannelWireInstance.Temp";
        /// <summary>
        /// Attribute names under which writer and reader counts are stored on channel data types.
        /// </summary>
        private const String ChannelCurrentWriterCountAttributeName = "NI_VI_SourceModel_ChannelCurrentWriterCount";
        private const String ChannelCurrentReaderCountAttributeName = "NI_VI_SourceModel_ChannelCurrentReaderCount";

        private SemanticAnalysisTransform _semanticAnalyzer;
        /// <summary>
        /// Disable structures listed here are not refreshed before their active frame is read.
        /// </summary>
        private readonly HashSet<DisableStructure> _updatedDisableStructures = new HashSet<DisableStructure>();


        /// <summary>
        /// Looks only at data accessors, constants, method calls and call-by-reference nodes;
        /// VisitNode is empty, so every other node is ignored. It collects wired channel terminals
        /// and notes whether any channel type was seen at all.
        /// </summary>
        private class FindWiredChannelTerminalsVisitor : NodeVisitor
        {
            public FindWiredChannelTerminalsVisitor(bool setErrors)
            {
                _setErrors = setErrors;
            }

            public HashSet<Terminal> WiredChannelTerminals { get { return _wiredChannelTerminals; } }
            public bool FoundAnythingChannelRelated { get; private set; } = false;

            protected override void VisitNode(Node node)
            {
            }

            /// <summary>
            /// Non-channel accessors are skipped entirely. Inside a channel core function an
            /// unwired accessor is not an error. The placement rules still apply: the data item
            /// must be on the connector pane, the accessor must be on the top-level diagram, and
            /// the data item must have exactly one accessor.
            /// </summary>
            protected override void VisitDataAccessor(DataAccessor dataAccessor)
            {
                Terminal terminal = dataAccessor.Terminal;
                if (!terminal.DataType.IsAsyncChannelType())
                {
                    return;
                }
                FoundAnythingChannelRelated = true;
                bool isCoreFunction = IsChannelCoreFunctionName(dataAccessor.DfirRoot.Name.SourceName);
                ChannelWireDirectionAndErrorCheckTransform.AddTerminalToHashIfChannelAndWired(terminal, _wiredChannelTerminals, _setErrors && !isCoreFunction);
                if (_setErrors)
                {
                    DataItem accessorDataItem = dataAccessor.DataItem;
                    if (!accessorDataItem.IsOnConnectorPane)
                    {
                        DfirMessageHelper.SetDfirMessage(dataAccessor, ChannelWireDirectionAndErrorCheckTransform._errorChannelDataAccessorMustBeOnConnectorPane);
                    }

                    if (dataAccessor.ParentDiagram != dataAccessor.DfirRoot.BlockDiagram)
                    {
                        DfirMessageHelper.SetDfirMessage(dataAccessor, ChannelWireDirectionAndErrorCheckTransform._errorChannelDataAccessorMustBeInTopLevelDiagram);
                    }

                    if (accessorDataItem.DataAccessors.Count != 1)
                    {
                        DfirMessageHelper.SetDfirMessage(dataAccessor, ChannelWireDirectionAndErrorCheckTransform._errorChannelDataAccessorMustBeUnique);
                    }
                }
            }

            /// <summary>
            /// A channel constant is always an error when errors are enabled. If wired, it is still
            /// collected so its web is checked, but an unwired one gets no separate unwired error.
            /// </summary>
            protected override void VisitConstant(Constant constant)
            {
                Terminal terminal = constant.OutputTerminal;
                if (terminal.DataType.IsAsyncChannelType())
                {
                    FoundAnythingChannelRelated = true;
                    if (_setErrors)
                    {
                        DfirMessageHelper.SetDfirMessage(constant, ChannelWireDirectionAndErrorCheckTransform._errorChannelTypeCannotBeAConstant);
                    }

                    ChannelWireDirectionAndErrorCheckTransform.AddTerminalToHashIfChannelAndWired(terminal, _wiredChannelTerminals, false);
                }
            }

            protected override void VisitMethodCall(MethodCall methodCall)
            {
                // A call to a channel core function is exempt from unwired-terminal errors, but
                // its wired channel terminals are still collected.
                bool isCoreFunction = IsChannelCoreFunctionName(methodCall.TargetName.SourceName);
                foreach (var terminal in methodCall.Terminals)
                {
                    FoundAnythingChannelRelated |= terminal.DataType.IsAsyncChannelType();
                    ChannelWireDirectionAndErrorCheckTransform.AddTerminalToHashIfChannelAndWired(terminal, _wiredChannelTerminals, _setErrors && !isCoreFunction);
                }
            }

            /// <summary>
            /// Unlike method calls, call-by-reference nodes get no core-function exemption, so
            /// every unwired channel terminal is reported when errors are enabled.
            /// </summary>
            protected override void VisitCallByReferenceNode(CallByReferenceNode callByReferenceNode)
            {
                foreach (var terminal in callByReferenceNode.Terminals)
                {
                    FoundAnythingChannelRelated |= terminal.DataType.IsAsyncChannelType();
                    ChannelWireDirectionAndErrorCheckTransform.AddTerminalToHashIfChannelAndWired(terminal, _wiredChannelTerminals, _setErrors);
                }
            }

            private readonly bool _setErrors;
            private readonly HashSet<Terminal> _wiredChannelTerminals = new HashSet<Terminal>();
        }
    }
}
