using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.MocCommon;
using NationalInstruments.Dfir.Plugin;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Structure = NationalInstruments.Dfir.Structure;
using Terminal = NationalInstruments.Dfir.Terminal;
using Wire = NationalInstruments.Dfir.Wire;
namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Creates a dataflow wire graph corresponding to the source model of a VI.
    /// </summary>
    public partial class VIDfirBuilder : NationalInstruments.VI.SourceModel.VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
    {
        private readonly CompileCancellationToken _cancellationToken;
        private readonly DfirVIModelMap _map;
        private List<NationalInstruments.SourceModel.Wire> _sourceModelWires;
        private NationalInstruments.Dfir.Diagram _currentDiagram;
        private Action<VIDfirBuilder, DfirRoot> _onDfirRootCreation;
        private readonly ISemanticAnalysisTargetInfo _semanticTargetInfo;
        private bool _mapNodes;

        /// <summary>
        /// Construct an instance of this class.
        /// </summary>
        public VIDfirBuilder(CompileCancellationToken cancellationToken) : this(cancellationToken, null, null)
        {

        }

        /// <summary>
        /// Construct an instance of this class with implementation-specific target options.
        /// </summary>
        public VIDfirBuilder(CompileCancellationToken cancellationToken, ISemanticAnalysisTargetInfo semanticTargetInfo) : this(cancellationToken, null, semanticTargetInfo)
        {
        }

        /// <summary>
        /// Construct an instance of this class with implementation-specific options.
        /// </summary>
        public VIDfirBuilder(CompileCancellationToken cancellationToken, Action<VIDfirBuilder, DfirRoot> onDfirRootCreation, ISemanticAnalysisTargetInfo semanticTargetInfo)
        {
            _cancellationToken = cancellationToken;
            _map = new DfirVIModelMap();
            _sourceModelWires = new List<NationalInstruments.SourceModel.Wire>();
            _onDfirRootCreation = onDfirRootCreation;
            _semanticTargetInfo = semanticTargetInfo;
            _mapNodes = true;
        }

        internal Node BuildSingleNode(NationalInstruments.SourceModel.Node node, Diagram diagramToBuildOn)
        {
            var oldMapNodes = _mapNodes;
            // Source ids are only stamped when the node is in the Updated state. The previous flag
            // and diagram are restored afterwards so that a nested single-node build leaves the
            // outer build's state unchanged.
            _mapNodes = (node.State == ElementState.Updated);
            var oldDiagram = _currentDiagram;
            _currentDiagram = diagramToBuildOn;
            node.AcceptVisitor(this);
            // The visit registers the built node in the map, so the result is read back from the
            // map rather than returned by the visitor.
            var result = _map.GetDfirNode(node);
            _currentDiagram = oldDiagram;
            _mapNodes = oldMapNodes;
            return result;
        }

        /// <summary>
        /// The root of the generated DFIR graph. This value will be set after the Visit() method is called.
        /// </summary>
        public DfirRoot GraphRoot { get; protected set; }

        /// <summary>
        /// The current dataflow graph being constructed.
        /// </summary>
        protected Diagram CurrentDiagram { get { return _currentDiagram; } }

        /// <summary>
        /// The mapping between source models and data-flow graph.
        /// </summary>
        public DfirVIModelMap Map { get { return _map; } }

        /// <summary>
        /// Get the dataflow type for the specified source model type.
        /// </summary>
        /// <param name="dataType">Data type to convert.</param>
        /// <returns>The type to use in the dataflow graph.</returns>
        internal static ValriTor TranslateDataType(ValriTor dataType)
        {
            // An unset source type becomes Void, so a graph terminal never carries an unset type.
            if (!dataType.IsUnset())
                return dataType;
            else
                return SolvaNia.Void;
        }

        /// <summary>
        /// Create all data connections in the graph.
        /// </summary>
        protected void ConnectWires()
        {
            foreach (var sourceModelWire in this.SourceModelWires)
            {
                List<Terminal> graphTerminals = new List<Terminal>();
                List<NationalInstruments.SourceModel.Terminal> modelTerminals = new List<NationalInstruments.SourceModel.Terminal>();

                foreach (var modelTerminal in sourceModelWire.Terminals)
                {
                    if (modelTerminal.ConnectedTerminal != null)
                        graphTerminals.Add(_map.GetDfirTerminal(modelTerminal.ConnectedTerminal));
                    else
                        modelTerminals.Add(modelTerminal);
                }

                // Each source wire becomes exactly one graph wire owned by the graph diagram that
                // maps to the wire's owner. The owner must already be mapped, so wires can only be
                // connected after every node and diagram has been visited.
                var graphWire = Wire.Create((Diagram)_map.GetDfirNode(sourceModelWire.Owner), graphTerminals);
                this.MapNode(sourceModelWire, graphWire);

                //Map connected terminals
                int i = 0;
                // The graph wire's terminals were created in the same order as graphTerminals,
                // which kept source order but dropped unconnected terminals. This loop applies the
                // same filter so index i lines up with the matching graph terminal.
                foreach (var modelTerminal in sourceModelWire.Terminals.Where(t => t.ConnectedTerminal != null))
                {
                    this.MapTerminalAndType(modelTerminal, graphWire.Terminals[i]);
                    i++;
                }

                // unconnected terminals
                foreach (var modelTerminal in modelTerminals)
                {
                    // A source terminal with nothing attached still needs a graph counterpart, so
                    // it is added as a new branch after the connected terminals. That keeps errors
                    // and types reportable on it.
                    Terminal dfirTerm = graphWire.CreateBranch();
                    this.MapTerminalAndType(modelTerminal, dfirTerm);
                }

                // dangling joints
                var numDanglingJoints = sourceModelWire.Joints.Count(j => j.Dangling);
                // Each dangling joint gets a Void-typed branch so the graph keeps as many loose
                // ends as the source shows. The branch is never mapped back to a source terminal.
                for (var d = 0; d < numDanglingJoints; d++)
                    graphWire.CreateBranch().DataType = SolvaNia.Void;
            }
        }

        /// <summary>
        /// Maps a source model node with a dfir node so information can be transferred between the two.
        /// </summary>
        /// <param name="content">A source model node from the VI.</param>
        /// <param name="node">A node from the generated DFIR.</param>
        protected void MapNode(NationalInstruments.SourceModel.Content content, NationalInstruments.Dfir.Node node)
        {
            _map.MapNode(content, node);

            // SetSourceModelIds is a legacy path that idempotently sets the source model ids if the node doesn't already have them.
            if (_mapNodes && !node.HasAnySourceModelIds)
                DfirSourceModelUtilities.SetSourceModelIds(node, content);
        }

        /// <summary>
        /// Maps a source model terminal to a dfir terminal so information can be transferred between the two.
        /// </summary>
        /// <param name="modelTerminal">The source terminal.</param>
        /// <param name="dfirTerminal">The DFIR terminal.</param>
        protected void MapTerminalAndType(NationalInstruments.SourceModel.Terminal modelTerminal, Terminal dfirTerminal)
        {
            _map.MapTerminal(modelTerminal, dfirTerminal);
            if (_mapNodes)
            {
                if (modelTerminal.Owner is NationalInstruments.SourceModel.Content modelTerminalOwner)
                    DfirSourceModelUtilities.SetSourceModelIds(dfirTerminal, modelTerminalOwner, modelTerminal.TerminalIdentifier);
            }
            // The type is applied even when mapping is off, so every mapped terminal gets a usable
            // type either way.
            dfirTerminal.DataType = TranslateDataType(modelTerminal.DataType);
        }

        /// <summary>
        /// Convenience method to map all the nodes and terminals to their dfir correlates.
        /// </summary>
        /// <remarks>terminals must be in same order</remarks>
        /// <param name="modelNode">The source model node.</param>
        /// <param name="dfirNode">The DFIR node.</param>
        protected void MapNodeAndTerminals(NationalInstruments.SourceModel.Wireable modelNode, NationalInstruments.Dfir.Node dfirNode)
        {
            this.MapNode(modelNode, dfirNode);

            // Input terminals
            int i = 0;
            // Terminals are matched by position, so the graph node must expose inputs and outputs
            // in the same order as the source node. ElementAt throws if the graph node has more
            // terminals than the source node.
            foreach (var dfirTerm in dfirNode.InputTerminals)
            {
                this.MapTerminalAndType(modelNode.InputTerminals.ElementAt(i), dfirTerm);
                i++;
            }

            //Output terminals
            i = 0;
            foreach (var dfirTerm in dfirNode.OutputTerminals)
            {
                this.MapTerminalAndType(modelNode.OutputTerminals.ElementAt(i), dfirTerm);
                i++;
            }
        }

        /// <summary>
        /// Maps the terminals and types (as 381's copy of this builder does; 238's DSP diagram builder calls it).
        /// This mapper function works for most nodes assuming model nodes are defined with all of their inputs first.
        /// </summary>
        /// <param name="modelNode">The model node.</param>
        /// <param name="dfirNode">The DFIR node.</param>
        protected void StandardMapTerminalsAndTypes(Connectable modelNode, Node dfirNode)
        {
            // The n-th DFIR input pairs with the n-th model input, and likewise for outputs.
            int i = 0;
            foreach (var dfirTerminal in dfirNode.InputTerminals)
            {
                MapTerminalAndType(modelNode.InputTerminals.ElementAt(i), dfirTerminal);
                i++;
            }

            i = 0;
            foreach (var dfirTerminal in dfirNode.OutputTerminals)
            {
                MapTerminalAndType(modelNode.OutputTerminals.ElementAt(i), dfirTerminal);
                i++;
            }
        }

        /// <summary>
        /// Sets the numeric profiling attributes of the DFIR root from the definition's numeric profiling settings (as 381's copy
        /// of this builder does; 238's DSP diagram builder calls it).
        /// </summary>
        protected static void SetNumericProfilingAttributes(NationalInstruments.MocCommon.SourceModel.FunctionDefinition definition, DfirRoot dfirRoot)
        {
            var dfirRootIncludeInNPAttribute = NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.ExtensionsForNumericProfiling.GetIncludeInNumericProfilingAttribute(dfirRoot);
            dfirRootIncludeInNPAttribute[dfirRoot] = NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.NumericProfilingServiceExtensions.IsIncludedInNumericProfiling(definition);
            var dfirRootNPDataSetIdAttribute = NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.ExtensionsForNumericProfiling.GetNumericProfileDataSetIdAttribute(dfirRoot);
            dfirRootNPDataSetIdAttribute[dfirRoot] = NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.NumericProfilingServiceExtensions.GetNumericProfileDataSet(definition).Id;
        }

        #region Implementation of IMapPluginNodeTerminalAssociators
        /// <inheritdoc />
        public void MapPluginNodeToTerminalAssociator(Node pluginNode, DecompositionTerminalAssociator associator)
        {
            _map.MapPluginNodeToTerminalAssociator(pluginNode, associator);
        }

        /// <inheritdoc />
        public DecompositionTerminalAssociator GetDecompositionTerminalAssociator(Node pluginNode)
        {
            return _map.GetDecompositionTerminalAssociator(pluginNode);
        }
        #endregion


        private void StoreWire(NationalInstruments.SourceModel.Wire wire)
        {
            _sourceModelWires.Add(wire);
        }

        #region IVisitor Implementation

        /// <summary>
        /// A source model ArrayIndex visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="arrayIndex">The source model node to visit.</param>
        public override void VisitArrayIndex(NationalInstruments.VI.SourceModel.ArrayIndex arrayIndex)
        {
            // DFIR array indexing has no special cases today. The general case handles all supported configurations.
            var node = ArrayIndexNode.Create(_currentDiagram, arrayIndex.Rank, arrayIndex.VerticalChunkCount);
            // The rank is applied to the node a second time after creation, so the graph node's
            // dimension count always matches the source rank.
            node.NumberOfDimensions = arrayIndex.Rank;
            MapNode(arrayIndex, node);
            MapTerminalAndType(arrayIndex.ArrayInTerminal, node.ArrayInTerminal);
            // The chunks and indexes are nested as chunk by dimension. For example, 2 chunks at
            // rank 3 map 2 element outputs and 6 index terminals.
            for (int c = 0; c < arrayIndex.VerticalChunkCount; ++c)
            {
                MapTerminalAndType(arrayIndex.GetElementOutTerminal(c), node.GetElementOutTerminal(c));
                for (int i = 0; i < arrayIndex.Rank; i++)
                    MapTerminalAndType(arrayIndex.GetIndexTerminal(c, i), node.GetIndexTerminal(c, i));
            }
        }

        /// <summary>
        /// A source model ArraySubset visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="arraySubset">The source model node to visit.</param>
        public override void VisitArraySubset(NationalInstruments.VI.SourceModel.ArraySubset arraySubset)
        {
            var node = ArraySubsetNode.Create(_currentDiagram, arraySubset.Rank);

            MapNode(arraySubset, node);
            MapTerminalAndType(arraySubset.ArrayInTerminal, node.ArrayInTerminal);
            MapTerminalAndType(arraySubset.ArrayOutTerminal, node.ArrayOutTerminal);
            // Each dimension has one index terminal and one length terminal, so rank 2 maps 4
            // terminals plus the array in and out.
            for (int i = 0; i < arraySubset.Rank; ++i)
            {
                MapTerminalAndType(arraySubset.GetIndexTerminal(i), node.GetIndexTerminal(i));
                MapTerminalAndType(arraySubset.GetLengthTerminal(i), node.GetLengthTerminal(i));
            }
        }

        public override void VisitBlockDiagram(NationalInstruments.VI.SourceModel.BlockDiagram blockDiagram)
        {
            base.VisitBlockDiagram(blockDiagram);
            // Filter errors are attached after the whole diagram is visited, so the nodes they
            // target already exist in the map.
            SetWhitelistingNodeErrors(blockDiagram);
        }

        private void SetWhitelistingNodeErrors(NationalInstruments.VI.SourceModel.BlockDiagram blockDiagram)
        {
            // Set errors introduced by Node Filtering.
            if (blockDiagram.Host != null)
            {
                var appFeatures = blockDiagram.Host.GetSharedExportedValue<Core.IApplicationFeatureSet>();
                if (appFeatures.QueryService<MocCommon.ICompileNodeFilter>().FirstOrDefault() is { } compileNodeFilter)
                {
                    // Limit search to structures to minimize cost. Issues can only be introduced for
                    // a node within a diagram present in each InnerItem.
                    foreach (var node in blockDiagram.GetDescendantsBreadthFirst(c => c is NationalInstruments.SourceModel.Structure || c is NationalInstruments.SourceModel.Diagram).OfType<NationalInstruments.SourceModel.Node>())
                    {
                        var filteredMessages = compileNodeFilter.GetNodeErrorMessages(node);
                        if (filteredMessages.Any())
                        {
                            // A node with no graph counterpart reports its filter errors on the
                            // root, so no message is lost.
                            var graphNode = _map.TryGetDfirNode(node) ?? GraphRoot;
                            foreach (var message in filteredMessages)
                            {
                                graphNode.SetDfirMessage(message);
                            }
                        }
                    }
                }
            }
        }

        public override void VisitBorderNode(NationalInstruments.SourceModel.BorderNode borderNode)
        {
            // Only border nodes that can build their own graph node are accepted. Any other border
            // node throws instead of being silently skipped.
            if (borderNode is IDfirBuilderBorderNodeProvider borderNodeBuilder)
            {
                //Should always be true for IDfirBuilderBorderNodeProvider implementations
                if (borderNode.Multiplicity != BorderNodeMultiplicity.OneToOne
                    && borderNode.Multiplicity != BorderNodeMultiplicity.OneToMany)
                    throw new NotSupportedException("Only border nodes with one-to-one and one-to-many multiplicities are supported right now.");

                //Keep up until tunnels can be bidirectional
                if (borderNode.Relationship != BorderNodeRelationship.AncestorDescendant)
                    throw new NotSupportedException("Only border nodes with ancestor-to-descendant relationship are supported right now.");

                var builderInfo = CreateExtensionNodeTerminalInfo(borderNode);

                var borderNodeDfir = borderNodeBuilder.BuildDfirBorderNode(builderInfo);
                // The terminal counts must match because the loop below falls back to matching
                // terminals by position.
                if (borderNode.Terminals.Count() != borderNodeDfir.Terminals.Count)
                    throw new System.InvalidOperationException("Dfir border node does not have same number of terminals as source model border node.");

                //Reparent the border nodes contents
                //Default is to move the border node into the corresponding diagram for now.  Their will be cases where this isn't true
                //but those are not implemented yet.
                var structureDfir = (Structure)_map.GetDfirNode(borderNode.Structure);
                // The structure must already be mapped, which holds because structures map their
                // own nodes before visiting their border nodes.
                borderNodeDfir.ReparentNodeInto(structureDfir);

                MapNode(borderNode, borderNodeDfir);

                int index = 0;
                foreach (NationalInstruments.SourceModel.BorderNodeTerminal modelTerminal in borderNode.Terminals)
                {
                    // A terminal is first looked up by its identifier. Position is used only when
                    // the name lookup fails, and that case also raises an assertion in debug
                    // builds.
                    var dfirTerminal = builderInfo.GetAssociatedTerminalByName(modelTerminal.TerminalIdentifier);
                    if (dfirTerminal == null)
                    {
                        dfirTerminal = borderNodeDfir.Terminals[index];
                        Debug.Assert(false, "Associated terminal not found by name.");
                    }

                    // The direction is copied from the source before the types are mapped, so the
                    // graph terminal's orientation follows the source rather than the builder's
                    // default.
                    dfirTerminal.Direction = modelTerminal.Direction.ToDfirDirection();
                    MapTerminalAndType(modelTerminal, dfirTerminal);

                    index++;
                }
            }
            else
            {
                // The null-conditional only guards the error message. Any border node reaching
                // this branch throws.
                throw new NotSupportedException($"unhandled type:{borderNode?.GetType()}");
            }
        }

        /// <summary>
        /// A source model BuildArray visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="buildArray">The source model node to visit.</param>
        public override void VisitBuildArray(NationalInstruments.VI.SourceModel.BuildArray buildArray)
        {
            var dfirBuildArray = BuildArrayNode.Create(_currentDiagram, buildArray.InputTerminals.Count(), buildArray.ConcatenateInputsIsRequested);
            MapNodeAndTerminals(buildArray, dfirBuildArray);
        }

        /// <summary>
        /// A source model BuildCluster visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="buildCluster">The source model node to visit.</param>
        public override void VisitBuildCluster(NationalInstruments.VI.SourceModel.BuildCluster buildCluster)
        {
            BuildClusterNode dfirBuildCluster = null;
            // When a build cluster has two inputs and the second one is unconnected, the graph
            // node gets one input instead of two. MapNodeAndTerminals then maps just the first
            // source input, because it iterates the graph node's terminals.
            if (buildCluster.InputTerminals.Count() == 2
                && !buildCluster.GetElementInTerminal(1).Connected)
                dfirBuildCluster = BuildClusterNode.Create(_currentDiagram, buildCluster.InputTerminals.Count() - 1);
            else
                dfirBuildCluster = BuildClusterNode.Create(_currentDiagram, buildCluster.InputTerminals.Count());
            MapNodeAndTerminals(buildCluster, dfirBuildCluster);
        }

        /// <summary>
        /// A source model BuildClusterArray visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="buildClusterArray">The source model node to visit.</param>
        public override void VisitBuildClusterArray(NationalInstruments.VI.SourceModel.BuildClusterArray buildClusterArray)
        {
            var dfirBuildCluster = new BuildClusterArrayNode(_currentDiagram, buildClusterArray.VerticalChunkCount);
            MapNodeAndTerminals(buildClusterArray, dfirBuildCluster);
        }

        /// <summary>
        /// A source model BuildIndexAndBundleClusterArray visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="buildIndexAndBundleClusterArray">The source model node to visit.</param>
        public override void VisitBuildIndexAndBundleClusterArray(NationalInstruments.VI.SourceModel.BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray)
        {
            var dfirBuildIndexAndBundleClusterArray = new BuildIndexAndBundleClusterArrayNode(_currentDiagram, buildIndexAndBundleClusterArray.VerticalChunkCount);
            MapNodeAndTerminals(buildIndexAndBundleClusterArray, dfirBuildIndexAndBundleClusterArray);
        }

        /// <summary>
        /// A source model CallChain visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="callChain">The source model node to visit.</param>
        public override void VisitCallChain(NationalInstruments.VI.SourceModel.CallChain callChain)
        {
            var dfirCallChainNode = new NationalInstruments.Dfir.CallChain(_currentDiagram);
            MapNodeAndTerminals(callChain, dfirCallChainNode);
        }

        /// <summary>
        /// A source model EventStructure visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="eventStructure">The source model node to visit.</param>
        public override void VisitEventStructure(NationalInstruments.VI.SourceModel.EventStructure eventStructure)
        {
            var dfirEvent = EventStructure.Create(_currentDiagram, eventStructure.UseDynamicEvents);
            MapNode(eventStructure, dfirEvent);

            // A newly created event structure already has one diagram, so the first source diagram
            // maps onto it and only the remaining source diagrams create new ones.
            MapNode(eventStructure.NestedDiagrams.First(), dfirEvent.Diagrams.First());
            foreach (var nestedDiagram in eventStructure.NestedDiagrams.Skip(1))
            {
                var subDiagram = dfirEvent.CreateDiagram();
                MapNode(nestedDiagram, subDiagram);
            }

            foreach (var borderNode in eventStructure.BorderNodes)
            {
                NationalInstruments.VI.SourceModel.EventTunnel vitunnel = borderNode as NationalInstruments.VI.SourceModel.EventTunnel;
                // The dynamic registration and timeout nodes are left out because the graph event
                // structure already provides them. They are mapped to those built-in nodes below,
                // so no duplicate tunnels are created.
                if (vitunnel != null
                    && vitunnel != eventStructure.LeftDynamicEventRegistration
                    && vitunnel != eventStructure.RightDynamicEventRegistration
                    && vitunnel != eventStructure.Timeout)
                {
                    var dfirTunnel = dfirEvent.CreateTunnel(vitunnel.PrimaryOuterTerminal.Direction.ToDfirDirection(), TunnelMode.None, TranslateDataType(vitunnel.PrimaryOuterTerminal.DataType), TranslateDataType(vitunnel.PrimaryInnerTerminals.First().DataType));
                    MapNode(vitunnel, dfirTunnel);
                }
            }

            if (eventStructure.LeftDynamicEventRegistration != null)
                MapNode(eventStructure.LeftDynamicEventRegistration, dfirEvent.LeftDynamicEventRegistration);
            if (eventStructure.RightDynamicEventRegistration != null)
                MapNode(eventStructure.RightDynamicEventRegistration, dfirEvent.RightDynamicEventRegistration);
            if (eventStructure.Timeout != null)
                MapNode(eventStructure.Timeout, dfirEvent.Timeout);

            // Border nodes and nested diagrams are visited only after every tunnel and diagram is
            // mapped. The border-node and timeout visitors look these up in the map.
            VisitStructureCore(eventStructure, dfirEvent);

            foreach (var borderNode in eventStructure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            foreach (var nestedDiagram in eventStructure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }

            // idx counts every nested diagram, including those that are not event diagrams. That
            // keeps it aligned with the event data and filter border-node terminals for each
            // diagram.
            int idx = 0;
            foreach (var dfirDiagram in eventStructure.NestedDiagrams)
            {
                var sourceEventDiagram = dfirDiagram as NationalInstruments.VI.SourceModel.EventDiagram;
                if (sourceEventDiagram != null)
                {
                    var dfirRuntimeDiagram = (Diagram)_map.GetDfirNode(sourceEventDiagram);

                    if (sourceEventDiagram.EventDataNode != null)
                    {
                        var dfirPropNode = (PropertyNode)_map.GetDfirNode(sourceEventDiagram.EventDataNode);

                        if (dfirPropNode != null)
                        {
                            // The event data border terminal for this diagram feeds the data
                            // node's instance input. The wire is created here because it has no
                            // source wire, and its id points at the event structure.
                            var dfirWire = Wire.Create(dfirRuntimeDiagram, dfirEvent.EventDataBorderNode.OutputTerminals[idx], dfirPropNode.InstanceInTerminal);
                            if (_mapNodes)
                                DfirSourceModelUtilities.SetSourceModelIds(dfirWire, eventStructure);

                            if (sourceEventDiagram.EventFilterNode != null)
                            {
                                var dfirFilterNode = (PropertyNode)_map.GetDfirNode(sourceEventDiagram.EventFilterNode);

                                if (dfirFilterNode != null)
                                {
                                    // The filter node is chained after the data node: the data
                                    // node's instance output feeds the filter, and the filter's
                                    // output returns to the filter border node at the same index.
                                    var filterControlWire = Wire.Create(dfirRuntimeDiagram, dfirPropNode.InstanceOutTerminal, dfirFilterNode.InstanceInTerminal);

                                    // map the filter input to the high level item source id for the case when multiple event structures
                                    // in the same item is duplicated. In this case, we want the filter node source id to be redirected
                                    // to the owner item so we compute the right source key.
                                    if (_mapNodes)
                                        DfirSourceModelUtilities.SetSourceModelIds(filterControlWire, sourceEventDiagram.EventDataNode);

                                    var dfirTouuWire = Wire.Create(dfirRuntimeDiagram, dfirFilterNode.InstanceOutTerminal, dfirEvent.EventFilterBorderNode.InputTerminals[idx]);
                                    if (_mapNodes)
                                        DfirSourceModelUtilities.SetSourceModelIds(dfirTouuWire, eventStructure);
                                }
                            }
                        }
                    }
                }
                idx++;
            }

            if (_mapNodes)
            {
                // The event data and filter border nodes have no source element of their own, so
                // they and all their terminals take their ids from the event structure.
                DfirSourceModelUtilities.SetSourceModelIds(dfirEvent.EventDataBorderNode, eventStructure);
                foreach (var terminal in dfirEvent.EventDataBorderNode.Terminals)
                    DfirSourceModelUtilities.SetSourceModelIds(terminal, eventStructure);

                DfirSourceModelUtilities.SetSourceModelIds(dfirEvent.EventFilterBorderNode, eventStructure);
                foreach (var terminal in dfirEvent.EventFilterBorderNode.Terminals)
                    DfirSourceModelUtilities.SetSourceModelIds(terminal, eventStructure);
            }
        }

        /// <summary>
        /// A source model CreateUserEvent visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="createUserEvent">The source model node to visit.</param>
        public override void VisitCreateUserEvent(NationalInstruments.VI.SourceModel.CreateUserEvent createUserEvent)
        {
            var node = new CreateUserEventNode(_currentDiagram);
            node.EventName = createUserEvent.EventName;
            this.MapNodeAndTerminals(createUserEvent, node);
        }

        /// <summary>
        /// A source model DestroyUserEvent visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="destroyUserEvent">The source model node to visit.</param>
        public override void VisitDestroyUserEvent(NationalInstruments.VI.SourceModel.DestroyUserEvent destroyUserEvent)
        {
            var node = new DestroyUserEventNode(_currentDiagram);
            this.MapNodeAndTerminals(destroyUserEvent, node);
        }

        /// <summary>
        /// A source model EventDataNode visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="eventDataNode">The source model node to visit.</param>
        public override void VisitEventDataNode(NationalInstruments.VI.SourceModel.EventDataNode eventDataNode)
        {
            var dfirInstanceNode =
                PropertyNode.Create(_currentDiagram, eventDataNode.Instance, eventDataNode.HasErrorTerminals, eventDataNode.HasSubItemTerminal, GetDependenciesFromType(eventDataNode.InstanceDataType, eventDataNode));
            dfirInstanceNode.IgnoreErrorsInsideNode = eventDataNode.IgnoreErrorsInsideNode;

            foreach (NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal propertyItemTerm in eventDataNode.PropertyItemTerminalsInSemanticOrder)
                dfirInstanceNode.AddPropertyItem(propertyItemTerm.Action, TranslateDataType(propertyItemTerm.DataType), propertyItemTerm.Property.OrInvalidProperty());

            MapNode(eventDataNode, dfirInstanceNode);

            // There's an in/out terminals that need to be skipped to map from source model to dfir.
            // They're the first and last terminal respectively.
            var modelTerminals = eventDataNode.TerminalsInVerticalVisualOrder();
            var dfirTerminals = dfirInstanceNode.Terminals.Where(term =>
            term != dfirInstanceNode.InstanceInTerminal && term != dfirInstanceNode.InstanceOutTerminal);
            foreach (var terminalPair in EnumerableHelper.Zip(modelTerminals, (IEnumerable<Terminal>)dfirTerminals))
            {
                MapTerminalAndType(terminalPair.Key, terminalPair.Value);
            }

            if (_mapNodes)
            {
                // The instance terminals are not part of the pairing, so they get their source ids
                // from the node itself.
                DfirSourceModelUtilities.SetSourceModelIds(dfirInstanceNode.InstanceInTerminal, eventDataNode);
                DfirSourceModelUtilities.SetSourceModelIds(dfirInstanceNode.InstanceOutTerminal, eventDataNode);
            }
        }

        /// <summary>
        /// A source model EventFilterNode visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="eventFilterNode">The source model node to visit.</param>
        public override void VisitEventFilterNode(NationalInstruments.VI.SourceModel.EventFilterNode eventFilterNode)
        {
            var dfirInstanceNode =
                PropertyNode.Create(_currentDiagram, eventFilterNode.Instance, eventFilterNode.HasErrorTerminals, eventFilterNode.HasSubItemTerminal, GetDependenciesFromType(eventFilterNode.InstanceDataType, eventFilterNode));
            dfirInstanceNode.IgnoreErrorsInsideNode = eventFilterNode.IgnoreErrorsInsideNode;

            foreach (NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal propertyItemTerm in eventFilterNode.PropertyItemTerminalsInSemanticOrder)
                dfirInstanceNode.AddPropertyItem(propertyItemTerm.Action, TranslateDataType(propertyItemTerm.DataType), propertyItemTerm.Property.OrInvalidProperty());

            MapNode(eventFilterNode, dfirInstanceNode);

            // There's an in/out terminals that need to be skipped to map from source model to dfir.
            // They're the first and last terminal respectively.
            var modelTerminals = eventFilterNode.TerminalsInVerticalVisualOrder();
            var dfirTerminals = dfirInstanceNode.Terminals.Where(term =>
            term != dfirInstanceNode.InstanceInTerminal && term != dfirInstanceNode.InstanceOutTerminal);
            foreach (var terminalPair in EnumerableHelper.Zip(modelTerminals, (IEnumerable<Terminal>)dfirTerminals))
            {
                MapTerminalAndType(terminalPair.Key, terminalPair.Value);
            }

            if (_mapNodes)
            {
                DfirSourceModelUtilities.SetSourceModelIds(dfirInstanceNode.InstanceInTerminal, eventFilterNode);
                DfirSourceModelUtilities.SetSourceModelIds(dfirInstanceNode.InstanceOutTerminal, eventFilterNode);
            }

        }

        /// <summary>
        /// A source model EventTimeout visit hook to map the source model to a DFIR graph.
        /// </summary>
        /// <param name="eventTimeoutNode">The source model node to visit.</param>
        public override void VisitEventTimeoutNode(NationalInstruments.VI.SourceModel.EventTimeoutNode eventTimeoutNode)
        {
            // The timeout node was already created and mapped with its event structure, so this
            // visit only maps its terminals. It therefore relies on the event structure being
            // visited first.
            EventTimeoutNode dfirTimeout = (EventTimeoutNode)_map.GetDfirNode(eventTimeoutNode);

            MapTerminalAndType(eventTimeoutNode.PrimaryOuterTerminal, dfirTimeout.GetOuterTerminal(0));

            int i = 0;
            // Each nested diagram has one inner timeout terminal, indexed in the order of the
            // event structure's diagrams.
            foreach (var nestedDiagram in eventTimeoutNode.EventStructure.NestedDiagrams)
                MapTerminalAndType(eventTimeoutNode.GetPrimaryTerminal(nestedDiagram), dfirTimeout.GetInnerTerminal(i++, 0));
        }

        #endregion
    }
}
