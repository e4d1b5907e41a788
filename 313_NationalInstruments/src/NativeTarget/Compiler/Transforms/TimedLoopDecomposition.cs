/*
 * Rewrites each timed loop in a dataflow graph into a native timed loop whose left and right ears
 * are fed and read through property nodes over a private-data cluster. ExecuteAsync starts a
 * recursive walk at the block diagram. On each diagram, every timed loop has its timing source
 * settings captured and four property nodes built. Each timing built-in border node's wired
 * terminals are moved onto property items, the loop is swapped for a native loop by moving its
 * diagrams and rewiring tunnels and order connections, and the property nodes are then wired to
 * the new ears. Nested structures are visited afterwards, and method calls inside a native timed
 * loop, at any depth, are marked to preallocate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// This transform decomposes timed loop border nodes into ear clusters for native
    /// </summary>
    public class TimedLoopDecomposition : IAsyncDfirTransform
    {
        /// <summary>
        /// Decomposes all LeftEars and RightEars built-ins into ear clusters for native
        /// </summary>
        /// <param name="dfirRoot">The dfir to transform</param>
        /// <param name="cancellationToken">A user cancellation token</param>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The top-level diagram is not inside any timed loop, so the walk starts with
            // preallocation off; only descent into a NativeTimedLoop turns it on.
            await ExecuteDiagramRecursiveAsync(dfirRoot.BlockDiagram, cancellationToken, preallocateAllVIs: false);
        }

        private async Task ExecuteDiagramRecursiveAsync(Diagram diagram, CompileCancellationToken cancellationToken, bool preallocateAllVIs)
        {
            // Cancellation at entry throws, whereas the check between structures further down
            // returns without throwing.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // Set all VIs in the subtree called by an earcluster to respect preallocate setting. The shared clone merge transform uses the
            // same flag when determining whether or not the call can replace a single shared clone.
            if (preallocateAllVIs)
            {
                SetAllVIsToPreallocate(diagram);
            }

            // The snapshot is needed because each iteration removes the TimedLoop from
            // diagram.Nodes and adds a NativeTimedLoop, which would change a live enumeration.
            foreach (var timedLoop in diagram.Nodes.OfType<TimedLoop>().ToArray())
            {
                // This must run before the border nodes are removed further down, because it reads
                // whether the timing source's inputs are wired; the captured values also seed the
                // default constants built on the next line.
                var timingSourceInfo = CaptureTimingSourceInfo(timedLoop.LeftTimingSourceBorderNode);
                // All four property nodes exist before any rewiring; the inner ones are placed on
                // the old loop's first diagram and travel with its contents when the diagrams are
                // moved.
                var earClusterProperties = TimedLoopEarClusterProperties.Create(timedLoop, timingSourceInfo);
                var leftElements = new List<DfirElement>();
                var rightElements = new List<DfirElement>();

                // Snapshotted with ToArray because each border node removes itself from
                // BorderNodes during the loop body.
                foreach (var borderNode in timedLoop.BorderNodes.Where(IsTimedLoopBuiltIn).ToArray())
                {
                    ReplaceWithAssociatedPrivateDataPropertyNodes(borderNode, earClusterProperties);
                    // Input-direction border nodes become sources of model ids for the left ear,
                    // all others for the right; they are removed from the graph but remain usable
                    // as id sources.
                    var nodesList = borderNode.Direction == Direction.Input ? leftElements : rightElements;
                    nodesList.Add(borderNode);
                }

                var nativeTimedLoop = ReplaceWithNativeTimedLoopUsingDropAndRewire(timedLoop, timingSourceInfo, leftElements, rightElements);
                // Wiring must follow the replacement, since the ears exist only on the native
                // loop.
                earClusterProperties.WireToNativeTimedLoopEars(nativeTimedLoop);
            }

            // Taken after the replacements, so the snapshot holds the new NativeTimedLoops rather
            // than the removed TimedLoops, and their moved diagrams are visited with preallocation
            // on.
            var structures = diagram.Nodes.OfType<Structure>().ToArray();

            for (int i = 0; i < structures.Length; i++)
            {
                var structure = structures[i];

                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                await structure.Diagrams.ToArray().ForEachAsync(async d =>
                {
                    // The flag is true inside a native timed loop and stays true for every diagram
                    // nested below one, because it is passed down unchanged.
                    await ExecuteDiagramRecursiveAsync(d, cancellationToken, structure is NativeTimedLoop || preallocateAllVIs);
                });
            }
        }

        /// <summary>
        /// Marks only method calls placed directly on this diagram; calls in nested structures are
        /// marked when the recursion reaches their diagrams with the flag still set.
        /// </summary>
        private static void SetAllVIsToPreallocate(Diagram diagram)
        {
            foreach (MethodCall call in diagram.Nodes.OfType<MethodCall>())
            {
                SharedCloneAllocationStrategyHelpers.SetShouldPreallocate(call);
            }
        }

        /// <summary>
        /// Holds one loop's four property nodes over the private-data type: a write node on the
        /// parent diagram feeding the left ear, a read node inside reading the left ear, a write
        /// node inside feeding the right ear, and a read node on the parent diagram reading the
        /// right ear.
        /// </summary>
        private class TimedLoopEarClusterProperties
        {
            public static TimedLoopEarClusterProperties Create(Structure structure, NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo)
            {
                return new TimedLoopEarClusterProperties
                {
                    LeftOuterProperties = CreateLeftOuterWriteNodeWithDefaultsConstant(structure.ParentDiagram, defaultTimingInfo),
                    LeftInnerProperties = CreateReadNode(structure.Diagrams[0]),
                    RightInnerProperties = CreateRightInnerWriteNodeWithDefaultsConstant(structure.Diagrams[0], defaultTimingInfo),
                    RightOuterProperties = CreateReadNode(structure.ParentDiagram)
                };
            }

            /// <summary>
            /// On each side the source model ids are copied before wiring, because the wiring
            /// helpers may remove an empty property node from the graph.
            /// </summary>
            public void WireToNativeTimedLoopEars(NativeTimedLoop loop)
            {
                CopySourceModelIdsToEar(LeftOuterProperties, loop.LeftEar.GetOuterTerminal(0));
                WireInputConfiguration(LeftOuterProperties, loop.LeftEar.GetOuterTerminal(0));
                CopySourceModelIdsToEar(LeftInnerProperties, loop.LeftEar.GetInnerTerminal(0, 0));
                ConnectOutputUnbundleIfWired(loop, LeftInnerProperties);

                CopySourceModelIdsToEar(RightInnerProperties, loop.RightEar.GetInnerTerminal(0, 0));
                WireInputConfiguration(RightInnerProperties, loop.RightEar.GetInnerTerminal(0, 0));
                CopySourceModelIdsToEar(RightOuterProperties, loop.RightEar.GetOuterTerminal(0));
                // Unlike the left inner read node, the right outer read node is never removed,
                // because an error item is added to it when it lacks one.
                ConnectOutputUnbundleAndAddAutoErrorHandling(RightOuterProperties, loop);
            }

            private static void ConnectOutputUnbundleAndAddAutoErrorHandling(PropertyNode propertyNode, NativeTimedLoop loop)
            {
                // When an item for the error field already exists, nothing is added and no
                // automatic error handler is created.
                if (!HasProperty(propertyNode, NativeTimedLoopPrivateData.ErrorFieldName))
                {
                    var wrapper = AddPropertyItemForField(propertyNode, NIFieldAccessPolicies.ReadOnly, NativeTimedLoopPrivateData.ErrorFieldName);

                    // This should never be visible on a timed loop, so we need to
                    // copy source model ids to it to point it back to the timed loop.
                    var createErrorCluster = AutomaticErrorHandlerNode.Create(propertyNode.ParentDiagram, traceErrorOutOccurred: true);
                    // The added error item feeds a new automatic error handler node created with
                    // error tracing enabled.
                    WiringHelpers.WireTogether(wrapper.Terminal, createErrorCluster.ErrorInTerminal, SourceModelIdSource.Automatic);
                    createErrorCluster.SetSourceModelIds(propertyNode);
                }

                // The instance input is wired from the right ear's outer terminal on both
                // branches.
                WiringHelpers.WireTogether(loop.RightEar.GetOuterTerminal(0), propertyNode.InstanceInTerminal, SourceModelIdSource.Automatic);
            }

            private static PropertyItemTerminalWrapper AddPropertyItemForField(PropertyNode propertyNode, NIFieldAccessPolicies access,
                string fieldName)
            {
                // The item's data type is looked up from the private-data definition by field
                // name.
                return propertyNode.AddPropertyItem(access, NativeTimedLoopPrivateData.GetFieldType(fieldName), fieldName);
            }

            private static bool HasProperty(PropertyNode propertyNode, string fieldName)
            {
                return MatchingPropertyItems(propertyNode, fieldName).Any();
            }

            private static EnumerableView<PropertyItemTerminalWrapper> MatchingPropertyItems(PropertyNode propertyNode, string fieldName)
            {
                var field = new PropertyPath(fieldName);
                // Items are matched by comparing PropertyPath values, and ToList fixes the result
                // so items added afterwards do not show up in the view.
                return new EnumerableView<PropertyItemTerminalWrapper>(propertyNode.PropertyItems.Where(item => item.Property.Path.Equals(field)).ToList());
            }
            private static void ConnectOutputUnbundleIfWired(NativeTimedLoop loop, PropertyNode properties)
            {
                // A read node with no items has nothing to read, so it is removed instead of being
                // left connected to the ear.
                if (properties.PropertyItems.Any())
                {
                    WiringHelpers.WireTogether(loop.LeftEar.GetInnerTerminal(0, 0), properties.InstanceInTerminal, SourceModelIdSource.Automatic);
                }
                else
                {
                    properties.RemoveFromGraphWithUnwire();
                }
            }

            private static void CopySourceModelIdsToEar(PropertyNode properties, Terminal earTerm)
            {
                // The ids go to both the ear node and the specific ear terminal, so each maps back
                // to the border nodes the property node replaced.
                earTerm.ParentNode.MergeSourceModelIdsAfter(properties);
                earTerm.MergeSourceModelIdsAfter(properties);
            }

            private static void WireInputConfiguration(PropertyNode propertyNode, Terminal configurationTerminal)
            {
                if (propertyNode.PropertyItems.Any())
                {
                    // When the write node has items, its updated instance output drives the ear
                    // terminal.
                    WiringHelpers.WireTogether(propertyNode.InstanceOutTerminal, configurationTerminal, SourceModelIdSource.Automatic);
                }
                else
                {
                    // When there are no properties, we can wire any input constants directly into the ears which
                    // shortcuts a bit so that the constants are directly feeding the timing source and/or timing data child nodes.
                    var sourceTerminal = WiringHelpers.GetImmediateSourceTerminal(propertyNode.InstanceInTerminal);
                    // The source terminal is read before this call because unwiring drops the
                    // connection from the default constant.
                    propertyNode.RemoveFromGraphWithUnwire();
                    WiringHelpers.WireTogether(sourceTerminal, configurationTerminal, SourceModelIdSource.Automatic);
                }
            }

            private static PropertyNode CreateLeftOuterWriteNodeWithDefaultsConstant(Diagram parentDiagram, NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo)
            {
                // The left outer write node sits on the loop's parent diagram, outside the loop,
                // and starts from left-ear defaults derived from the captured timing info.
                return CreateWriteNodeWithDefaultDataConstant(parentDiagram,
                    NativeTimedLoopPrivateData.CreateLeftEarDefaultInput(defaultTimingInfo).BuildValue());
            }

            private static PropertyNode CreateRightInnerWriteNodeWithDefaultsConstant(Diagram parentDiagram, NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo)
            {
                // The right inner write node sits on the loop's inner diagram and starts from
                // right-ear defaults derived from the same timing info.
                return CreateWriteNodeWithDefaultDataConstant(parentDiagram,
                    NativeTimedLoopPrivateData.CreateRightEarDefaultInput(defaultTimingInfo).BuildValue());
            }

            private static PropertyNode CreateReadNode(Diagram parentDiagram)
            {
                // Read nodes get no constant; their instance input is wired later from an ear
                // terminal.
                var propertyNode = PropertyNode.Create(parentDiagram, NativeTimedLoopPrivateData.Type, false);
                BorderNodeDecompositionHelpers.MarkAsPartOfDecomposedBorderNode(propertyNode);

                return propertyNode;
            }

            private static PropertyNode CreateWriteNodeWithDefaultDataConstant(Diagram parentDiagram, object data)
            {
                var propertyNode = PropertyNode.Create(parentDiagram, NativeTimedLoopPrivateData.Type, false);
                // The constant supplies the starting private-data value that the write node's
                // items are applied to.
                var constantNode = Constant.Create(parentDiagram, data, NativeTimedLoopPrivateData.Type);

                WiringHelpers.WireTogether(constantNode.OutputTerminal, propertyNode.InstanceInTerminal, SourceModelIdSource.Automatic);

                // Both the write node and its constant are marked, not only the property node.
                BorderNodeDecompositionHelpers.MarkAsPartOfDecomposedBorderNode(propertyNode);
                BorderNodeDecompositionHelpers.MarkAsPartOfDecomposedBorderNode(constantNode);

                return propertyNode;
            }

            public PropertyNode LeftOuterProperties { get; private set; }
            public PropertyNode LeftInnerProperties { get; private set; }
            public PropertyNode RightInnerProperties { get; private set; }
            public PropertyNode RightOuterProperties { get; private set; }
        }

        internal static bool IsTimedLoopBuiltIn(Node node)
        {
            // Only these four border node kinds are decomposed; tunnels and other border nodes are
            // carried over through the node copy mapping.
            return node is TimingSourceBorderNode
                   || node is TimingStatisticsBorderNode
                   || node is ExecutionSystemBorderNode
                   || node is TimingErrorBorderNode;
        }

        private static void ReplaceWithAssociatedPrivateDataPropertyNodes(BorderNode borderNode, TimedLoopEarClusterProperties earProperties)
        {
            // For a left (input) border node, input terminals map to the outer write node and
            // outputs to the inner read node; for a right border node, inputs map to the inner
            // write node and outputs to the outer read node.
            var propertyNode = borderNode.Direction == Direction.Input ? earProperties.LeftOuterProperties : earProperties.RightInnerProperties;
            var twinPropertyNode = borderNode.Direction == Direction.Input ? earProperties.LeftInnerProperties : earProperties.RightOuterProperties;

            // Create property nodes on either side of the border node to replace the ear
            foreach (var oldTerminal in borderNode.Terminals.Where(Terminal.IsConnectedPredicate))
            {
                RewireBorderNodeTerminalToAssociatedPrivateDataPropertyNode(oldTerminal, oldTerminal.IsInput ? propertyNode : twinPropertyNode);
            }

            // Ids are merged into both nodes even when one of them received no items.
            propertyNode.MergeSourceModelIdsAfter(borderNode);
            twinPropertyNode.MergeSourceModelIdsAfter(borderNode);

            // with the property nodes made, drop the ear (and unwire)
            borderNode.RemoveFromGraphWithUnwire();
        }

        private static void RewireBorderNodeTerminalToAssociatedPrivateDataPropertyNode(Terminal terminal,
            PropertyNode bundleNode)
        {
            // The field is named from the terminal identifier; input terminals become write-only
            // items and output terminals read-only items.
            var nativeFieldName = TimedLoopSourceToNativeDfir.GetNativeFieldName(terminal.Identifier);
            var access = terminal.Direction == Direction.Input ? NIFieldAccessPolicies.WriteOnly : NIFieldAccessPolicies.ReadOnly;
            var wrapper = bundleNode.AddPropertyItem(access, NativeTimedLoopPrivateData.GetFieldType(nativeFieldName), new PropertyPath(nativeFieldName));
            wrapper.Terminal.SetSourceModelIds(terminal);

            // The terminal that was wired to the border node is connected to the new item, before
            // the border node is removed with unwiring.
            terminal.ConnectedTerminal.ConnectTo(wrapper.Terminal);
        }
        
        private NativeTimedLoop ReplaceWithNativeTimedLoopUsingDropAndRewire(
            Loop loopToReplace, NativeTimedLoopDefaultTimingSourceInfo timingInfo, 
            IEnumerable<DfirElement> leftSourceModelIdSources, IEnumerable<DfirElement> rightSourceModelIdSources)
        {
            // Filled by the creation call below with mappings from the old loop's diagrams and
            // terminals to those of the new loop; every later step relies on it.
            var oldToNewCopyInfo = new NodeCopyInfo();
            var nativeTimedLoop = NativeTimedLoop.CreateFromLoopWithoutCopyingContents(loopToReplace, loopToReplace.ParentDiagram, oldToNewCopyInfo, timingInfo);

            // Disconnect all of the diagrams from the old loop and attach them to the new one.
            foreach (var oldDiagram in loopToReplace.Diagrams)
            {
                // Diagrams are moved before the outer tunnels are reconnected, and the old loop is
                // removed only at the end, because each step reads connections still held by the
                // old loop.
                MoveContentsToMappedDiagramAndReconnect(oldDiagram, oldToNewCopyInfo);
            }

            // Reconnect the tunnels to the new container's mirrored tunnels
            ConnectMappedOuterTerminalsToInputs(loopToReplace, oldToNewCopyInfo);

            // Connect any order-isolation connections that were on the old container to the new container
            CopyOrderConnections(loopToReplace, nativeTimedLoop);

            // Merge the model ids of O/I left ears and right ears into the corresponding
            // O/I ears for the native timed loop.
            nativeTimedLoop.LeftEar.MergeSourceModelIdsForNodeAndTerminals(leftSourceModelIdSources);
            nativeTimedLoop.RightEar.MergeSourceModelIdsForNodeAndTerminals(rightSourceModelIdSources);

            // Remove the loop from the graph once all of its connections have been mapped into the new loop.
            loopToReplace.RemoveFromGraphWithUnwire();

            return nativeTimedLoop;
        }

        private static void CopyOrderConnections(Loop loopToReplace, NativeTimedLoop nativeTimedLoop)
        {
            // Order-only dependencies are recreated on the new loop so upstream and downstream
            // ordering is kept once the old loop is removed.
            foreach (var upstreamNode in loopToReplace.OrderUpstreamNodes)
            {
                Node.CreateOrderConnection(upstreamNode, nativeTimedLoop);
            }

            foreach (var downstreamNode in loopToReplace.OrderDownstreamNodes)
            {
                Node.CreateOrderConnection(nativeTimedLoop, downstreamNode);
            }
        }

        private static void ConnectMappedOuterTerminalsToInputs(Loop oldLoop, NodeCopyInfo oldToNewCopyInfo)
        {
            foreach (var oldOuterTerm in oldLoop.Terminals)
            {
                // The mapping is looked up for every outer terminal, but only connected ones get
                // their peer attached to the new terminal.
                var newOuterTerm = oldToNewCopyInfo.GetMappingFor(oldOuterTerm);
                if (oldOuterTerm.IsConnected)
                {
                    oldOuterTerm.ConnectedTerminal.ConnectTo(newOuterTerm);
                }
            }
        }

        /// <summary>
        /// Dissolve an old loop into a new loop. Each diagram is removed from the old loop and placed into the new one
        /// via tunnel mirroring. The old loop can then be removed and the old to new mapped terminals will already have
        /// all of the correct connections.
        /// </summary>
        private static void MoveContentsToMappedDiagramAndReconnect(Diagram oldDiagram, NodeCopyInfo oldToNewCopyInfo)
        {
            var nodeGroup = new NodeGroup();
            // The group collects every node on the old diagram, including the inner property nodes
            // created for the ears.
            oldDiagram.Nodes.ForEach(nodeGroup.AddNode);

            var newDiagram = (Diagram)oldToNewCopyInfo.GetMappingFor(oldDiagram);

            var oldMirroredToLocalTerminals = new Dictionary<Terminal, Terminal>();
            var extractedOrderConnections = new HashSet<OrderConnection>();
            // Moving the group fills the dictionary with pairs of old mirrored terminal and new
            // local terminal, so the wiring across the diagram boundary can be restored below.
            newDiagram.DisconnectAndMove(nodeGroup, oldMirroredToLocalTerminals, extractedOrderConnections);

            foreach (var terminal in nodeGroup.PerimeterTerminals)
            {
                Terminal newLocal;
                // Perimeter terminals with no entry in the dictionary are left as they are.
                if (oldMirroredToLocalTerminals.TryGetValue(terminal, out newLocal))
                {
                    var oldLocal = oldToNewCopyInfo.GetMappingFor(newLocal);
                    // The terminal mapped from the new local terminal is connected to the moved
                    // node's perimeter terminal, restoring the wire that crossed the old diagram's
                    // edge.
                    oldLocal.ConnectTo(terminal);
                }
            }
        }

        private static NativeTimedLoopDefaultTimingSourceInfo CaptureTimingSourceInfo(TimingSourceBorderNode timingSource)
        {
            // Records whether the Source and Structure inputs are wired, together with the alarm
            // name and the default timing source name and type, before the border node is removed.
            bool isSourceWired = TimedLoopPassThroughBuiltInHelpers.GetInputTerminalByName(timingSource, TimingSourceTerminals.Source).IsConnected;
            bool isStructureCountWired = TimedLoopPassThroughBuiltInHelpers.GetInputTerminalByName(timingSource, TimingSourceTerminals.Structure).IsConnected;
            var timingInfo = new NativeTimedLoopDefaultTimingSourceInfo(isSourceWired, isStructureCountWired, timingSource.AlarmName,
                timingSource.DefaultTimingSourceName, timingSource.DefaultTimingSourceType);

            return timingInfo;
        }
    }
}
