/*
 * Builds a DFIR graph from a VI source model by visiting source model elements. Each Visit method
 * creates a DFIR node on the current diagram and records it with MapNode. It then pairs the node's
 * terminals with DFIR terminals through MapTerminalAndType, which also copies each translated data
 * type. Source model wires are gathered by StoreWire and joined afterwards by ConnectWires, which
 * looks up DFIR terminals already in the map, so the nodes at both ends must be visited first. The
 * _mapNodes flag decides whether DFIR nodes and terminals also receive source model ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.VariableUtilities;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.BuiltInNodes;
using NationalInstruments.VI.SourceModel.OperationAndMenus;
using Direction = NationalInstruments.SourceModel.Direction;
using DfirDirection = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using NationalInstruments.DataTypes;
using Terminal = NationalInstruments.Dfir.Terminal;
using VI = NationalInstruments.VI.SourceModel.VI;
using Wire = NationalInstruments.SourceModel.Wire;
using Diagram = NationalInstruments.Dfir.Diagram;
using Structure = NationalInstruments.Dfir.Structure;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using CallChain = NationalInstruments.VI.SourceModel.CallChain;
using EventStructure = NationalInstruments.VI.SourceModel.EventStructure;
using PropertyNode = NationalInstruments.Dfir.PropertyNode;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Translates a VI source model to DFIR
    /// </summary>
    public partial class VIDfirBuilder : IVirtualInstrumentVisitor, IDataflowFunctionDefinitionVisitor, IMapPluginNodeTerminalAssociators
    {
        #region Declarations

        /// <summary>
        /// Used to check if a build should be canceled.
        /// </summary>
        private readonly CompileCancellationToken _cancellationToken;

        /// <summary>
        /// DFIR diagram that the Visit methods create new nodes on; BuildSingleNode swaps it out
        /// temporarily and puts it back afterwards.
        /// </summary>
        private Diagram _currentDiagram;
        /// <summary>
        /// Correspondence between source model elements and DFIR elements; ConnectWires,
        /// VisitBorderNode and VisitEventStructure look DFIR elements up here, so an element must
        /// be mapped before any of those lookups reach it.
        /// </summary>
        private readonly DfirVIModelMap _map;
        /// <summary>
        /// Filled by StoreWire and read only by ConnectWires through SourceModelWires.
        /// </summary>
        private List<Wire> _sourceModelWires;

        /// <summary>
        /// Action to be taken after Dfir node is created for the generated VI
        /// </summary>
        private Action<VIDfirBuilder, DfirRoot> _onDfirRootCreation;

        // Flag to indicate whether or not we create new source model IDs for every node and terminal that we visit.
        // This should be set to true when building DFIR for fragments to copy/paste intraVI or keep a run button updated in place.
        // This should be set to false when building DFIR for cache purposes, debugging, or call nodes.
        private bool _mapNodes;

        /// <summary>
        /// Gets the source model wires.
        /// </summary>
        /// <value>The source model wires.</value>
        protected IEnumerable<Wire> SourceModelWires => _sourceModelWires;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a builder with no DfirRoot creation action.
        /// </summary>
        public VIDfirBuilder(CompileCancellationToken cancellationToken)
            : this(cancellationToken, (Action<VIDfirBuilder, DfirRoot>)null)
        {
        }

        /// <summary>
        /// The creation action stamps the given SpecAndQName onto whatever DfirRoot it is handed;
        /// the builder argument is ignored.
        /// </summary>
        public VIDfirBuilder(CompileCancellationToken cancellationToken, SpecAndQName specAndQName)
            : this(cancellationToken, (builder, root) => root.SetSpecAndQName(specAndQName))
        {
        }

        /// <summary>
        /// Every constructor ends here with a fresh map, an empty wire list and node mapping turned
        /// on.
        /// </summary>
        public VIDfirBuilder(CompileCancellationToken cancellationToken, Action<VIDfirBuilder, DfirRoot> onDfirRootCreation)
        {
            _cancellationToken = cancellationToken;
            _map = new DfirVIModelMap();
            _sourceModelWires = new List<Wire>();
            _onDfirRootCreation = onDfirRootCreation;
            // Source model ids are assigned by default; BuildSingleNode is the only shown code
            // that changes this flag.
            _mapNodes = true;
        }

        /// <summary>
        /// Creates a copy of this dfir builder.
        /// </summary>
        /// <returns>A new dfir builder.</returns>
        public VIDfirBuilder CreateCopy()
        {
            // The copy shares the cancellation token and creation action but starts with an empty
            // map, no stored wires, _mapNodes set to true and no GraphRoot.
            return new VIDfirBuilder(_cancellationToken, _onDfirRootCreation);
        }

        /// <summary>
        /// Visits one source node onto a caller-supplied diagram and returns the DFIR node its
        /// Visit method mapped. The current diagram and mapping flag are replaced for the visit and
        /// then restored, so the builder's ongoing state is unchanged after a normal return.
        /// </summary>
        internal Node BuildSingleNode(NationalInstruments.SourceModel.Node node, Diagram diagramToBuildOn)
        {
            var changeNodeMapping = _mapNodes;
            // Only a node in the Valid state gets source model ids on its DFIR elements during
            // this single build.
            _mapNodes = node.State == ElementState.Valid;

            var temp = _currentDiagram;
            _currentDiagram = diagramToBuildOn;
            node.AcceptVisitor(this);
            // The result comes from the map, so it depends on the node's Visit method having
            // called MapNode for this node.
            var result = _map.GetDfirNode(node);
            _currentDiagram = temp;
            _mapNodes = changeNodeMapping;

            return result;
        }

        #endregion

        /// <summary>
        /// Gets the graph root.
        /// </summary>
        /// <value>The graph root.</value>
        public DfirRoot GraphRoot { get; protected set; }

        /// <summary>
        /// Gets the current diagram.
        /// </summary>
        /// <value>The current diagram.</value>
        protected Diagram CurrentDiagram => _currentDiagram;

        /// <summary>
        /// Gets the map.
        /// </summary>
        /// <value>The map.</value>
        public DfirVIModelMap Map => _map;

        #region Conversion Utilities

        /// <summary>
        /// Translates the data type.
        /// </summary>
        /// <param name="dataType">DataType to translate.</param>
        /// <returns>Returns the translated data type.</returns>
        internal static ValriTor TranslateDataType(ValriTor dataType)
        {
            // An unset source type becomes Void, so every mapped DFIR terminal carries a concrete
            // type.
            return dataType.IsUnset() ? PFTypes.Void : dataType;
        }

        /// <summary>
        /// Translates the direction.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <returns>DfirDirection.</returns>
        public static DfirDirection TranslateDirection(Direction direction)
        {
            // Left maps to In, Right to Out and Bidi to InOut; Unset and any value not listed give
            // Invalid.
            switch (direction)
            {
                case Direction.Left:
                    return DfirDirection.In;

                case Direction.Right:
                    return DfirDirection.Out;

                case Direction.Bidi:
                    return DfirDirection.InOut;

                case Direction.Unset:
                default:
                    return DfirDirection.Invalid;
            }
        }

        #endregion

        /// <summary>
        /// Connects the wires.
        /// </summary>
        protected void ConnectWires()
        {
            // For each stored wire, the DFIR wire is created from the DFIR terminals its connected
            // ends attach to. Unconnected ends then become branches, and each dangling joint adds
            // one more Void branch.
            foreach (var wire in this.SourceModelWires)
            {
                var dfirTerminals = new List<Terminal>();
                var unmappedModelTerminals = new List<NationalInstruments.SourceModel.Terminal>();

                foreach (var terminal in wire.Terminals)
                {
                    if (terminal.ConnectedTerminal != null)
                    {
                        // The connected terminal must already be mapped, which is why wires are
                        // joined only after the nodes have been visited.
                        dfirTerminals.Add(_map.GetDfirTerminal(terminal.ConnectedTerminal));
                    }
                    else
                    {
                        // Map to branches afterwards due to negative indexes in a build array making the branches difficult
                        // to determine beforehand.
                        unmappedModelTerminals.Add(terminal);
                    }
                }

                // The wire's owner must already be mapped to a DFIR diagram, or the cast fails.
                var dfirWire = NationalInstruments.Dfir.Wire.Create((Diagram)_map.GetDfirNode(wire.Owner), dfirTerminals);
                this.MapNode(wire, dfirWire);

                // The i-th DFIR wire terminal belongs to the i-th connected model terminal,
                // because the filter below keeps the same terminals in the same order as the loop
                // above. For model ends [A connected, B unconnected, C connected], A maps to
                // dfirWire.Terminals[0], C to [1], and B gets a branch.
                int index = 0;
                var connectedTerminals = from terminal in wire.Terminals where terminal.ConnectedTerminal != null select terminal;
                foreach (var mappedTerminal in connectedTerminals)
                {
                    this.MapTerminalAndType(mappedTerminal, dfirWire.Terminals[index]);
                    index++;
                }

                foreach (var unmappedTerminal in unmappedModelTerminals)
                {
                    var branch = dfirWire.CreateBranch();
                    this.MapTerminalAndType(unmappedTerminal, branch);
                }

                // Dangling-joint branches have no model terminal, so they get no map entry and no
                // source model id, only the Void type.
                int danglingJointCount = wire.Joints.Count(joint => joint.Dangling);
                for (int count = 0; count < danglingJointCount; count++)
                {
                    // Dangling joints are frequently used to show users that an error should be fixed, so we must ensure they are in the Dfir.
                    // These dangling joints don't have source model accessor terminals, so we must create some dummy terminals.
                    var branch = dfirWire.CreateBranch();
                    branch.DataType = PFTypes.Void;
                }
            }
        }

        /// <summary>
        /// Maps the node.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="node">The node.</param>
        protected void MapNode(Content content, Node node)
        {
            // The map entry is recorded whether or not _mapNodes is set; only the source model id
            // depends on the flag.
            _map.MapNode(content, node);
            // We only create a source model id for the DFIR element if there is none.
            // This is to prevent multiple dfir elements from having the same source model id, which is a problem for the build cache, among other things.
            if (_mapNodes && !node.HasAnySourceModelId)
            {
                // This means that the diagram is in a valid state and therefore clients would like node mapping.  This mapping
                // is essential for the live modification scenario.  We also wish to map the DFIR to a particular fragment created
                // from the selection, so we set a source model id on the DFIR here.  
                node.SetSourceModelId(content);
            }
        }

        /// <summary>
        /// Maps the terminal and type.
        /// </summary>
        /// <param name="modelTerminal">The model terminal.</param>
        /// <param name="dfirTerminal">The DFIR terminal.</param>
        protected void MapTerminalAndType(NationalInstruments.SourceModel.Terminal modelTerminal, Terminal dfirTerminal)
        {
            // The terminal is always recorded in the map, but an id is set only while mapping is
            // on and the terminal's extended qualified name is not Empty.
            _map.MapTerminal(modelTerminal, dfirTerminal);
            if (_mapNodes)
            {
                var modelTerminalExtendedQualifiedName = NationalInstruments.SourceModel.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(modelTerminal);
                if (modelTerminalExtendedQualifiedName != ExtendedQualifiedName.Empty)
                {
                    dfirTerminal.SetSourceModelId(modelTerminalExtendedQualifiedName);
                }
            }

            // The type is copied regardless of _mapNodes, with unset types turned into Void.
            dfirTerminal.DataType = TranslateDataType(modelTerminal.DataType);
        }

        /// <summary>
        /// Maps the terminals and types.
        /// This mapper function works for most nodes assuming model nodes are defined with all of their inputs first.
        /// </summary>
        /// <param name="modelNode">The model node.</param>
        /// <param name="dfirNode">The DFIR node.</param>
        protected void StandardMapTerminalsAndTypes(Connectable modelNode, Node dfirNode)
        {
            // Pairs terminals by position, so the DFIR node's input and output counts drive the
            // loops. The model node must have at least as many terminals of each kind, and any
            // extra model terminals stay unmapped. VisitBuildCluster relies on this to drop one
            // input.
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

        #region IMapPluginNodeTerminalAssociators Members

        /// <inheritdoc />
        public void MapPluginNodeToTerminalAssociator(Node pluginNode, DecompositionTerminalAssociator associator)
        {
            // Delegates to the map, so the associators live alongside the node and terminal
            // mappings.
            _map.MapPluginNodeToTerminalAssociator(pluginNode, associator);
        }

        /// <inheritdoc />
        public DecompositionTerminalAssociator GetDecompositionTerminalAssociator(Node pluginNode)
        {
            // Reads the associator back from the map that MapPluginNodeToTerminalAssociator stored
            // it in.
            return _map.GetDecompositionTerminalAssociator(pluginNode);
        }

        #endregion

        /// <summary>
        /// Stores all the wires the visitor comes across.
        /// </summary>
        /// <param name="wire"></param>
        private void StoreWire(Wire wire)
        {
            // Wires are only stored here; they become DFIR wires when ConnectWires runs.
            _sourceModelWires.Add(wire);
        }

        #region Common SourceModel

        public virtual void VisitArrayIndex(ArrayIndex arrayIndex)
        {
            // The DFIR node is sized by the model's rank and vertical chunk count. Each chunk has
            // one element terminal and one index terminal per dimension, so Rank 2 with 3 chunks
            // maps 1 array terminal, 3 element terminals and 6 index terminals.
            var dfirArrayIndex = ArrayIndexNode.Create(_currentDiagram, arrayIndex.Rank, arrayIndex.VerticalChunkCount);
            dfirArrayIndex.NumberOfDimensions = arrayIndex.Rank;

            MapNode(arrayIndex, dfirArrayIndex);

            MapTerminalAndType(arrayIndex.GetInputArrayTerminal(), dfirArrayIndex.ArrayInTerminal);

            for (int v = 0; v < arrayIndex.VerticalChunkCount; v++)
            {
                MapTerminalAndType(arrayIndex.GetElementTerminal(v), dfirArrayIndex.GetElementTerminal(v));
                for (int i = 0; i < arrayIndex.Rank; i++)
                {
                    MapTerminalAndType(arrayIndex.GetIndexTerminal(v, i), dfirArrayIndex.GetIndexTerminal(v, i));
                }
            }
        }

        public virtual void VisitArraySubset(ArraySubset arraySubset)
        {
            // Each dimension has an index and a length terminal, so Rank 2 maps the array in and
            // out terminals plus 2 index and 2 length terminals.
            var dfirArraySubset = ArraySubsetNode.Create(_currentDiagram, arraySubset.Rank);

            MapNode(arraySubset, dfirArraySubset);

            MapTerminalAndType(arraySubset.GetInputArrayTerminal(), dfirArraySubset.ArrayInTerminal);
            MapTerminalAndType(arraySubset.GetOutputArrayTerminal(), dfirArraySubset.ArrayOutTerminal);

            for (int i = 0; i < arraySubset.Rank; i++)
            {
                MapTerminalAndType(arraySubset.GetIndexTerminal(i), dfirArraySubset.GetIndexTerminal(i));
                MapTerminalAndType(arraySubset.GetLengthTerminal(i), dfirArraySubset.GetLengthTerminal(i));
            }
        }

        /// <summary>
        /// No DFIR is produced for a plain function definition.
        /// </summary>
        public void VisitFunctionDefinition(FunctionDefinition functionDefinition)
        {
        }

        /// <summary>
        /// No DFIR is produced for a dataflow function definition.
        /// </summary>
        public void VisitDataflowFunctionDefinition(DataflowFunctionDefinition definition)
        {
        }

        public void VisitBlockDiagram(BlockDiagram blockDiagram)
        {
            // The diagram is visited before filter errors are attached, so that
            // SetWhitelistingNodeErrors can find the DFIR nodes in the map.
            VisitDiagram(blockDiagram);

            this.SetWhitelistingNodeErrors(blockDiagram);
        }

        /// <summary>
        /// Copies error messages from the first ICompileNodeFilter onto the matching DFIR nodes,
        /// and onto GraphRoot for nodes with no DFIR node. Nothing happens when the diagram has no
        /// host or no filter is offered.
        /// </summary>
        private void SetWhitelistingNodeErrors(BlockDiagram blockDiagram)
        {
            if (blockDiagram.Host != null)
            {
                // Only the first filter returned by the feature set is used.
                var filter = blockDiagram.Host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<ICompileNodeFilter>().FirstOrDefault();
                if (filter != null)
                {
                    // The nodes that depend on whitelisting/blacklisting are currently limited to nodes that live in the block diagram
                    // itself or inside of structures.
                    var nodes = blockDiagram.GetDescendantsBreadthFirst(c => c is NationalInstruments.SourceModel.Structure || c is NationalInstruments.SourceModel.Diagram).OfType<NationalInstruments.SourceModel.Node>();

                    // Each message for a node is set individually on the same owner.
                    foreach (var node in nodes)
                    {
                        var errorMessages = filter.GetNodeErrorMessages(node);
                        if (errorMessages.Any())
                        {
                            // If the dfir node is null then the message is associated directly with the DfirRoot.
                            var owner = _map.TryGetDfirNode(node) ?? GraphRoot;
                            foreach (var message in errorMessages)
                            {
                                owner.SetDfirMessage(message);
                            }
                        }
                    }
                }
            }
        }

        public void VisitBorderNode(BorderNode borderNode)
        {
            // Only border nodes that build their own DFIR counterpart are supported; any other
            // kind reaches the NotSupportedException at the end.
            var dfirBorderNodeProvider = borderNode as IDfirBuilderBorderNodeProvider;
            if (dfirBorderNodeProvider != null)
            {
                // Any multiplicity other than one-to-one or one-to-many is rejected before
                // anything is built.
                if (borderNode.Multiplicity != BorderNodeMultiplicity.OneToOne
                    && borderNode.Multiplicity != BorderNodeMultiplicity.OneToMany)
                {
                    throw new NotSupportedException(
                        "Only border nodes with one-to-one and one-to-many multiplicities are supported right now.");
                }

                if (borderNode.Relationship != BorderNodeRelationship.AncestorToDescendant)
                {
                    throw new NotSupportedException(
                        "Only border nodes with ancestor-to-descendant relationship are supported right now.");
                }

                // The terminal info is passed to the provider and reused below to match model
                // terminals to DFIR terminals by name.
                var extensionNodeTerminalInfo = this.CreateExtensionNodeTerminalInfo(borderNode);

                var dfirBorderNode = dfirBorderNodeProvider.BuildDfirBorderNode(extensionNodeTerminalInfo);

                // The index fallback below assumes equal terminal counts, so a mismatch is
                // rejected before any mapping happens.
                if (borderNode.Terminals.Count() != dfirBorderNode.Terminals.Count())
                {
                    throw new InvalidOperationException("Dfir border node does not have same number of terminals as source model border node.");
                }

                // The owning structure must already be mapped; VisitEventStructure maps its
                // structure before visiting its border nodes.
                var dfirParentStructure = (Structure)_map.GetDfirNode(borderNode.Structure);
                dfirBorderNode.ReparentNodeInto(dfirParentStructure);

                MapNode(borderNode, dfirBorderNode);

                int index = 0;
                foreach (BorderNodeTerminal modelTerminal in borderNode.Terminals)
                {
                    // A terminal found by its identifier wins; otherwise the DFIR terminal at the
                    // same position is used.
                    var mappedDfirTerminal = extensionNodeTerminalInfo
                        .GetAssociatedTerminalByName(modelTerminal.TerminalIdentifier)
                        ?? dfirBorderNode.Terminals[index]; // If name mapping fails, index based mapping.

                    Terminal dfirRelative = mappedDfirTerminal;

                    // The DFIR terminal's direction is overwritten with the model terminal's,
                    // replacing whatever the provider set.
                    dfirRelative.Direction = TranslateDirection(modelTerminal.Direction);

                    MapTerminalAndType(modelTerminal, dfirRelative);

                    index++;
                }

                // Returning here keeps a supported border node from falling through to the
                // exception.
                return;
            }

            throw new NotSupportedException();
        }

        public virtual void VisitBuildArray(BuildArray buildArray)
        {
            // The DFIR node gets one input per model input and copies the concatenate and toggle
            // settings, so the standard positional mapping lines up.
            var dfirBuildArray = BuildArrayNode.Create(
                _currentDiagram,
                buildArray.InputTerminals.Count(),
                buildArray.ConcatenateInputs,
                buildArray.CanToggle);

            MapNode(buildArray, dfirBuildArray);

            this.StandardMapTerminalsAndTypes(buildArray, dfirBuildArray);
        }

        public void VisitBuildCluster(BuildCluster buildCluster)
        {
            BuildClusterNode dfirBuildCluster = null;

            // If the source model has no wire into the last terminal, then it is not a null terminal and the dfir node should use
            // that last terminal too.
            if ((buildCluster.InputTerminals.Count() == 2) && !buildCluster.InputTerminals.ElementAt(1).Connected)
            {
                // With exactly two inputs and the second unwired, the DFIR node gets one input,
                // and the standard mapping leaves that second model terminal unmapped. Any other
                // shape, such as three inputs or a wired second input, keeps the full count.
                dfirBuildCluster = BuildClusterNode.Create(_currentDiagram, buildCluster.InputTerminals.Count() - 1);
            }
            else
            {
                dfirBuildCluster = BuildClusterNode.Create(_currentDiagram, buildCluster.InputTerminals.Count());
            }

            MapNode(buildCluster, dfirBuildCluster);

            this.StandardMapTerminalsAndTypes(buildCluster, dfirBuildCluster);
        }

        public void VisitBuildClusterArray(BuildClusterArray buildClusterArray)
        {
            // The DFIR node is sized by the vertical chunk count, and the standard positional
            // mapping pairs its terminals with the model's.
            var dfirBuildClusterArray = new BuildClusterArrayNode(_currentDiagram, buildClusterArray.VerticalChunkCount);

            MapNode(buildClusterArray, dfirBuildClusterArray);

            StandardMapTerminalsAndTypes(buildClusterArray, dfirBuildClusterArray);
        }

        public void VisitBuildIndexAndBundleClusterArray(BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray)
        {
            // Sized by the vertical chunk count like the build cluster array, then mapped
            // positionally.
            var dfirBuildIndexArray = new BuildIndexAndBundleClusterArrayNode(_currentDiagram, buildIndexAndBundleClusterArray.VerticalChunkCount);

            MapNode(buildIndexAndBundleClusterArray, dfirBuildIndexArray);

            StandardMapTerminalsAndTypes(buildIndexAndBundleClusterArray, dfirBuildIndexArray);
        }

        public void VisitBundle(Bundle bundle)
        {
            // Bundle nodes have no DFIR translation here.
            throw new NotSupportedException();
        }

        public void VisitCallChain(CallChain callChain)
        {
            // The call chain is mapped positionally through StandardMapTerminalsAndTypes.
            var chain = new NationalInstruments.Dfir.CallChain(_currentDiagram);

            MapNode(callChain, chain);

            StandardMapTerminalsAndTypes(callChain, chain);
        }

        public void VisitEventStructure(EventStructure eventStructure)
        {
            // Order matters here. Diagrams and tunnels are created and mapped first, then
            // VisitStructureCore runs, then border nodes and nested diagrams are visited. Last,
            // the event data and filter nodes inside each event diagram are wired to the
            // structure's built-in border nodes.
            var dfirEventStructure = NationalInstruments.Dfir.EventStructure.Create(_currentDiagram, eventStructure.UseDynamicEvents);

            MapNode(eventStructure, dfirEventStructure);

            // The first model case is paired with the diagram the DFIR structure already has, and
            // each further case gets a new diagram, so the model must have at least one nested
            // diagram.
            NestedDiagram modelCase = eventStructure.NestedDiagrams.First();
            Diagram dfirDiagram = dfirEventStructure.Diagrams.First();
            MapNode(modelCase, dfirDiagram);

            foreach (NestedDiagram modelCaseDiagram in eventStructure.NestedDiagrams.Skip(1))
            {
                Diagram diagram = dfirEventStructure.CreateDiagram();
                MapNode(modelCaseDiagram, diagram);
            }

            foreach (BorderNode borderNode in eventStructure.BorderNodes)
            {
                EventTunnel eventTunnel = borderNode as EventTunnel;
                // The dynamic registration and timeout terminals are left out because the DFIR
                // structure already has matching nodes, which are mapped below.
                if (eventTunnel != null && eventTunnel != eventStructure.LeftDynamicEventRegistration &&
                    eventTunnel != eventStructure.RightDynamicEventRegistration &&
                    eventTunnel != eventStructure.Timeout)
                {
                    var direction = TranslateDirection(eventTunnel.PrimaryOuterTerminal.Direction);
                    var type = TranslateDataType(eventTunnel.PrimaryOuterTerminal.DataType);
                    var innerType = TranslateDataType(eventTunnel.PrimaryInnerTerminals.First().DataType);
                    // The tunnel takes the direction and type of the outer terminal, and its inner
                    // type comes from the first inner terminal.
                    var tunnel = dfirEventStructure.CreateTunnel(direction, TunnelMode.Default, type, innerType);
                    MapNode(eventTunnel, tunnel);
                }
            }

            if (eventStructure.LeftDynamicEventRegistration != null)
            {
                MapNode(eventStructure.LeftDynamicEventRegistration, dfirEventStructure.LeftDynamicEventRegistration);
            }

            if (eventStructure.RightDynamicEventRegistration != null)
            {
                MapNode(eventStructure.RightDynamicEventRegistration, dfirEventStructure.RightDynamicEventRegistration);
            }

            if (eventStructure.Timeout != null)
            {
                MapNode(eventStructure.Timeout, dfirEventStructure.Timeout);
            }

            this.VisitStructureCore(eventStructure, dfirEventStructure);

            // Border nodes are visited only after the tunnels and special nodes are mapped, so
            // lookups made during those visits can succeed.
            foreach (BorderNode borderNode in eventStructure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            // Nested diagrams are visited before the wiring below, which needs their event data
            // and filter nodes already in the map.
            foreach (NestedDiagram nestedDiagram in eventStructure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }

            // Wire the event data and event filter nodes into the border nodes.
            int index = 0;
            // The index counts every nested diagram, including any that are not event diagrams.
            // Diagram i therefore uses output i of the event data border node and input i of the
            // event filter border node; with three diagrams where only the third is an
            // EventDiagram, it uses index 2.
            foreach (NestedDiagram modelDiagram in eventStructure.NestedDiagrams)
            {
                EventDiagram eventDiagram = modelDiagram as EventDiagram;
                if (eventDiagram != null)
                {
                    Diagram dfirEventDiagram = (Diagram)_map.GetDfirNode(eventDiagram);

                    if (eventDiagram.EventDataNode != null)
                    {
                        // The mapped node is cast to a DFIR property node, which
                        // VisitEventDataNode produces.
                        var dfirEventDataNode = (PropertyNode)_map.GetDfirNode(eventDiagram.EventDataNode);
                        if (dfirEventDataNode != null)
                        {
                            // Connects the structure's event data output for this diagram to the
                            // data node's instance input.
                            var wireDataNode = NationalInstruments.Dfir.Wire.Create(
                                dfirEventDiagram,
                                dfirEventStructure.EventDataBorderNode.OutputTerminals[index],
                                dfirEventDataNode.InstanceInTerminal);
                            if (this._mapNodes)
                            {
                                wireDataNode.SetSourceModelId(eventStructure);
                            }
                        }

                        if (eventDiagram.EventFilterNode != null)
                        {
                            var dfirEventFilterNode = (PropertyNode)_map.GetDfirNode(eventDiagram.EventFilterNode);
                            if (dfirEventFilterNode != null)
                            {
                                // Chains the data node's instance output into the filter node,
                                // then the filter node's output into this diagram's input on the
                                // event filter border node.
                                var wireDataFilterNodes = NationalInstruments.Dfir.Wire.Create(dfirEventDiagram, dfirEventDataNode.InstanceOutTerminal, dfirEventFilterNode.InstanceInTerminal);
                                if (this._mapNodes)
                                {
                                    wireDataFilterNodes.SetSourceModelId(eventDiagram.EventDataNode);
                                }

                                var wireFilterNodeTunnel = NationalInstruments.Dfir.Wire.Create(dfirEventDiagram, dfirEventFilterNode.InstanceOutTerminal, dfirEventStructure.EventFilterBorderNode.InputTerminals[index]);
                                if (this._mapNodes)
                                {
                                    wireFilterNodeTunnel.SetSourceModelId(eventStructure);
                                }
                            }
                        }
                    }
                }
                index++;
            }

            // The event data and filter border nodes and all their terminals take the event
            // structure's id, since no source model element of their own is mapped to them.
            if (this._mapNodes)
            {
                dfirEventStructure.EventDataBorderNode.SetSourceModelId(eventStructure);
                foreach (var terminal in dfirEventStructure.EventDataBorderNode.Terminals)
                {
                    terminal.SetSourceModelId(eventStructure);
                }

                dfirEventStructure.EventFilterBorderNode.SetSourceModelId(eventStructure);
                foreach (var terminal in dfirEventStructure.EventFilterBorderNode.Terminals)
                {
                    terminal.SetSourceModelId(eventStructure);
                }
            }
        }


        public void VisitCreateUserEvent(CreateUserEventNode node)
        {
            // The event name is copied before mapping; the terminals are then paired positionally.
            var userEvent = new CreateUserEvent(_currentDiagram);
            userEvent.EventName = node.EventName;
            MapNode(node, userEvent);

            StandardMapTerminalsAndTypes(node, userEvent);
        }

        public void VisitDestroyUserEvent(DestroyUserEventNode node)
        {
            // Mapped positionally like CreateUserEvent, with no extra settings.
            var userEvent = new DestroyUserEvent(_currentDiagram);

            MapNode(node, userEvent);

            StandardMapTerminalsAndTypes(node, userEvent);
        }


        public void VisitEventDataNode(EventDataNode node)
        {
            // The event data node becomes a DFIR property node built from its instance, its error
            // and sub-item terminal flags and the dependencies of its instance type.
            PropertyNode dfirPropertyNode = PropertyNode.Create(_currentDiagram,
                node.Instance,
                node.HasErrorTerminals,
                node.HasSubItemTerminal,
                GetDependenciesFromType(node.InstanceDataType, node));

            dfirPropertyNode.IgnoreErrorsInsideNode = node.IgnoreErrorsInsideNode;
            // One property item is added per model item terminal in semantic order, each with its
            // action, translated type and property passed through OrInvalidProperty.
            foreach (PropertyItemTerminal modelNodePropertyItemTerminal in node.PropertyItemTerminalsInSemanticOrder)
            {
                NationalInstruments.Dfir.PropertyItem dfirProperty;
                NationalInstruments.Dfir.PropertyItem sourceModelProperty = modelNodePropertyItemTerminal.Property;
                dfirProperty = sourceModelProperty.OrInvalidProperty();

                dfirPropertyNode.AddPropertyItem(
                    modelNodePropertyItemTerminal.Action,
                    TranslateDataType(modelNodePropertyItemTerminal.DataType),
                    dfirProperty);
            }

            MapNode(node, dfirPropertyNode);

            // The source model terminals must match the order of the dfir elements in
            // NationalInstruments.Compiler.DfirBuilder.VisitPropertyNode
            var modelNodeProperties = node.TerminalsInVerticalVisualOrder();
            // Only data item terminals are zipped with the model terminals; the instance in and
            // out terminals are left out and handled below.
            var dataItemDfirTerminals =
                dfirPropertyNode.Terminals.Where(
                    term => term != dfirPropertyNode.InstanceInTerminal && term != dfirPropertyNode.InstanceOutTerminal);
            foreach (var terminal in EnumerableHelper.Zip(modelNodeProperties, dataItemDfirTerminals))
            {
                MapTerminalAndType(terminal.Key, terminal.Value);
            }

            if (_mapNodes)
            {
                // The instance terminals have no model terminal mapped to them, so while mapping
                // is on they take the node's own id.
                dfirPropertyNode.InstanceInTerminal.SetSourceModelId(node);
                dfirPropertyNode.InstanceOutTerminal.SetSourceModelId(node);
            }
        }

        public void VisitEventFilterNode(EventFilterNode node)
        {
            // Builds the filter node the same way as an event data node: a property node with one
            // property item per model item terminal, positional terminal mapping and the node's id
            // on its instance terminals.
            PropertyNode dfirPropertyNode = PropertyNode.Create(_currentDiagram,
                node.Instance,
                node.HasErrorTerminals,
                node.HasSubItemTerminal,
                GetDependenciesFromType(node.InstanceDataType, node));

            dfirPropertyNode.IgnoreErrorsInsideNode = node.IgnoreErrorsInsideNode;
            foreach (PropertyItemTerminal modelNodePropertyItemTerminal in node.PropertyItemTerminalsInSemanticOrder)
            {
                NationalInstruments.Dfir.PropertyItem dfirProperty;
                NationalInstruments.Dfir.PropertyItem sourceModelProperty = modelNodePropertyItemTerminal.Property;
                dfirProperty = sourceModelProperty.OrInvalidProperty();

                dfirPropertyNode.AddPropertyItem(
                    modelNodePropertyItemTerminal.Action,
                    TranslateDataType(modelNodePropertyItemTerminal.DataType),
                    dfirProperty);
            }

            MapNode(node, dfirPropertyNode);

            // The source model terminals must match the order of the dfir elements in
            // NationalInstruments.Compiler.DfirBuilder.VisitPropertyNode
            var modelNodeProperties = node.TerminalsInVerticalVisualOrder();
            var dataItemDfirTerminals =
                dfirPropertyNode.Terminals.Where(
                    term => term != dfirPropertyNode.InstanceInTerminal && term != dfirPropertyNode.InstanceOutTerminal);
            // Model terminals in vertical visual order are paired by position with the DFIR data
            // item terminals, excluding the instance terminals.
            foreach (var terminal in EnumerableHelper.Zip(modelNodeProperties, dataItemDfirTerminals))
            {
                MapTerminalAndType(terminal.Key, terminal.Value);
            }

            if (_mapNodes)
            {
                // As for the event data node, the unmapped instance terminals take the node's id
                // while mapping is on.
                dfirPropertyNode.InstanceInTerminal.SetSourceModelId(node);
                dfirPropertyNode.InstanceOutTerminal.SetSourceModelId(node);
            }
        }


        #endregion
    }
}
