using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms;
using NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout;
using NationalInstruments.AutoLayout.Algorithms.StagedLayout;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Represents a diagram that displays depenency graph.
    /// </summary>
    public abstract class HierarchyDiagram : RootDiagram
    {
        #region Hierarchy graph

        /// <summary>
        /// Contains the entire hierarchy graph.
        /// </summary>
        public HierarchyGraph DependencyGraph { get; protected set; } = new HierarchyGraph();

        /// <summary>
        /// Builds a dependency graph for the specified entity.
        /// </summary>
        /// <param name="startEnvoy">The entity to start the walk.</param>
        /// <returns>Built hierarchy graph.</returns>
        public async Task<HierarchyGraph> InitializeDependencyGraphAsync(Envoy startEnvoy)
        {
            try
            {
                // Cancel any build still running and drop the old graph and node map before the
                // new walk starts, so the two builds never write into the same graph.
                ClearDependencyGraph();
                StartEnvoyName = GetDocumentIdentifier(startEnvoy);
                HierarchyViewerCeipLogger.HierarchyBuildStart(startEnvoy);
                // ConfigureAwait(true) resumes on the captured context, so the result comes back
                // on the caller's context. The finally block runs after the build finishes, throws
                // or is cancelled.
                return await BuildHierarchyGraphAsync(startEnvoy).ConfigureAwait(true);
            }
            finally
            {
                // Stop and flush run even when the build fails or is cancelled, so every logged
                // start is paired with a stop.
                HierarchyViewerCeipLogger.HierarchyBuildStop(startEnvoy);
                HierarchyViewerCeipLogger.LogAndFlushData(startEnvoy);
            }
        }

        /// <summary>
        /// Builds a dependency graph for the specified scope.
        /// </summary>
        /// <param name="target">The scope to start the walk.</param>
        /// <returns>Built hierarchy graph.</returns>
        public async Task<HierarchyGraph> InitializeDependencyGraphAsync(ITargetScopeService target)
        {
            try
            {
                ClearDependencyGraph();
                StartEnvoyName = GetDocumentIdentifier(target);
                HierarchyViewerCeipLogger.HierarchyBuildStart(target.Envoy);
                return await BuildHierarchyGrpahAsync(target).ConfigureAwait(true);
            }
            finally
            {
                HierarchyViewerCeipLogger.HierarchyBuildStop(target.Envoy);
                HierarchyViewerCeipLogger.LogAndFlushData(target.Envoy);
            }
        }

        /// <summary>
        /// Builds hierarchy graph for this diagram
        /// </summary>
        /// <param name="startEnvoy">The entity to start the walk.</param>
        /// <returns>Built hierarchy graph.</returns>
        protected abstract Task<HierarchyGraph> BuildHierarchyGraphAsync(Envoy startEnvoy);

        /// <summary>
        /// Builds hierarchy graph for this diagram
        /// </summary>
        /// <param name="target">The scope to start the walk.</param>
        /// <returns>Built hierarchy graph.</returns>
        protected abstract Task<HierarchyGraph> BuildHierarchyGrpahAsync(ITargetScopeService target);

        /// <summary>
        /// Initializes or updates the <see cref="HierarchyGraph"/> 
        /// within <see cref="DependencyGraph"/> using the provided <see cref="HierarchyGraph"/> instance.
        /// </summary>
        /// <param name="hierarchyGraph">The hierarchy graph to be replaced in <see cref="DependencyGraph"/>.</param>
        public void InitializeOrUpdateHierarchy(HierarchyGraph hierarchyGraph)
        {
            // The new graph must be in place before mapping, because the mapper reads
            // DependencyGraph. Source-model nodes already in the map are reused only when the same
            // graph node instances appear in the new graph.
            DependencyGraph = hierarchyGraph;

            // Clear nodes, edges and pins, 
            Clear();

            InitializeSourceModelAndDoLayout();
        }

        /// <summary>
        /// Cancels all Hierarchy graph build operations in progress.
        /// </summary>
        private void CancelHierarchyGraphBuildOperationsInProgress()
        {
            // Only if there are any existing operations, we will proceed with cancellation.
            if (HierarchyBuildingCancellationToken.CanBeCanceled)
            {
                // Cancel the current source so running builds that hold its token stop, then
                // replace it so the next build starts with a token that is not yet cancelled.
                _hierarchyBuildingCancellationTokenSource.Cancel();
                _hierarchyBuildingCancellationTokenSource = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// Creates a string that serves as an identifier for a diagram.
        /// </summary>
        protected virtual string GetDocumentIdentifier(Envoy startEnvoy)
        {
            // Only the last segment of the absolute name is used. Two items whose names end in the
            // same segment give the same identifier, and in that case StartEnvoyChanged is not
            // raised.
            return startEnvoy.MakeAbsoluteQualifiedName().Last;
        }

        /// <summary>
        /// Creates a string that serves as an identifier for a diagram.
        /// </summary>
        protected virtual string GetDocumentIdentifier(ITargetScopeService target)
        {
            return target.GetFullScopeDisplayName();
        }

        /// <summary>
        /// Event that is fired when <see cref="StartEnvoyName"/> is updated.
        /// </summary>
        public event EventHandler StartEnvoyChanged;

        /// <summary>
        /// Gets the identifier string that serves for the currently displayed diagram.
        /// </summary>
        public string StartEnvoyName
        {
            get { return _startEnvoyName; }
            private set
            {
                // The event fires only on a real change. Setting the same name again raises
                // nothing.
                if (_startEnvoyName != value)
                {
                    _startEnvoyName = value;
                    StartEnvoyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets a cancellation token that is used by the <see cref="HierarchyDiagram"/> to determine if the hierarchy graph building operation should
        /// continue or be cancelled.
        /// </summary>
        public CancellationToken HierarchyBuildingCancellationToken => _hierarchyBuildingCancellationTokenSource.Token;

        /// <summary>
        /// Default empty hierarchy diagram name
        /// </summary>
        private string _startEnvoyName = string.Empty;
        private CancellationTokenSource _hierarchyBuildingCancellationTokenSource = new CancellationTokenSource();
        #endregion

        /// <summary>
        /// Only the graph, the node map and running builds are reset here. Diagram children and
        /// cached wire paths stay as they are.
        /// </summary>
        internal void ClearDependencyGraph()
        {
            CancelHierarchyGraphBuildOperationsInProgress();
            DependencyGraph = new HierarchyGraph();
            _graphNodeToSourceModelNodeMap.Clear();
        }

        #region HierarchyNode and Wire Creation
        /// <summary>
        /// Wires the terminals of two <see cref="HierarchyNode"/>s. The correct terminals will be created on the nodes as needed.
        /// </summary>
        /// <param name="source">Node that provides the source dependency</param>
        /// <param name="destination">Node that provides the destination dependency</param>
        public void WireBetweenNodes(HierarchyNode source, HierarchyNode destination)
        {
            // A cached route for this exact source and destination wins. In that case no terminals
            // are created here, and the wire is built from the stored path instead.
            if (TryCreateWireFromPathCache(source, destination))
            {
                return;
            }

            // Every outgoing wire of a node shares its single output terminal, while each incoming
            // wire gets an input terminal of its own.
            var startTerminal = source.GetOrCreateOutputTerminal();
            var endTerminal = destination.CreateInputTerminal();

            WireBetween(startTerminal, endTerminal);
        }

        /// <summary>
        /// Removes a wire while also removing now unused terminals from the wire's <see cref="HierarchyNode"/>s.
        /// </summary>
        public void RemoveWire(Wire wire)
        {
            // Cache the route before the terminals go, while they still link the wire to its
            // source and destination nodes. Removing them first would leave nothing to build the
            // cache key from, and the route would be lost.
            CacheWirePath(wire);
            RemoveWireableTerminals(wire);
            base.RemoveWire(wire);
        }

        /// <summary>
        /// Gets or creates a <see cref="HierarchyNode"/> using the given <see cref="HierarchyGraphNode"/>.
        /// </summary>
        /// <param name="graphNode">The <see cref="HierarchyGraphNode"/>.</param>
        /// <returns><see cref="HierarchyNode"/> that was either retrieved or created.</returns>
        public HierarchyNode GetOrCreateSourceModelNode(HierarchyGraphNode graphNode)
        {
            // The lookup is by graph node instance, because HierarchyGraphNode does not override
            // equality. Two graph nodes with the same name in different graphs therefore map to
            // different source-model nodes.
            var node = GetSourceModelNode(graphNode);
            if (node == null)
            {
                node = CreateSourceModelNode(graphNode);
                AddSourceModelNodeToMap(graphNode, node);
            }
            // Initly, all nodes are created as a detached node. Check if node is attached
            // to a parent view. If not, attach the node to the diagram.
            if (node.Diagram == null)
            {
                AddNode(node);
            }

            return node;
        }

        /// <summary>
        /// Gets <see cref="HierarchyNode"/> associated with the given <see cref="HierarchyGraphNode"/>.
        /// </summary>
        /// <param name="graphNode">The <see cref="HierarchyGraphNode"/>.</param>
        /// <returns>Either associated <see cref="HierarchyNode"/> or null if it has not been found.</returns>
        public HierarchyNode GetSourceModelNode(HierarchyGraphNode graphNode)
        {
            _graphNodeToSourceModelNodeMap.TryGetValue(graphNode, out var sourceModelNode);
            return sourceModelNode;
        }

        /// <summary>
        /// Clears children from diagram and removes mapping from HierarchyGraph to HierarchyNode.
        /// </summary>
        public void ClearHierarchyDiagramAndSourceModelMapping()
        {
            // Removing the children and clearing the map together means the next mapping creates
            // fresh nodes instead of reattaching old ones.
            this.RemoveAllChildren();
            _graphNodeToSourceModelNodeMap.Clear();
        }

        /// <summary>
        /// Initializes and runs layout for this source model.
        /// </summary>
        internal void InitializeSourceModelAndDoLayout()
        {
            // Mapping creates the nodes and wires, labels are then applied to every node,
            // including new ones, and layout runs last on the complete diagram.
            InitializeSourceModelFromHierarchyGraph();
            SetNodeLabelVisibility();
            LayoutHierarchyDiagram();
        }

        private void SetNodeLabelVisibility()
        {
            // Iterates over a snapshot, not the live Nodes sequence.
            foreach (var hierarchyNode in HierarchyNodes.ToList())
            {
                hierarchyNode.SetLabelVisible(LabelsVisible);
            }
        }

        /// <summary>
        /// Creates the <see cref="SourceModelDiagramAutoLayoutContext"/> prototype.
        /// </summary>
        /// <returns>the <see cref="SourceModelDiagramAutoLayoutContext"/> prototype</returns>
        public virtual SourceModelDiagramAutoLayoutContext CreateLayoutContext()
        {
            // The layout runs in three stages. The diagram is turned 90 degrees, laid out
            // hierarchically, then turned 270 degrees. The two turns add up to 360, so the result
            // is back in the original orientation.
            var layoutContext = SourceModelDiagramAutoLayoutContext.Create(Host, "StagedLayouter", this);
            var stage1 = new RotationLayouter(RotationAngle.Degree90);
            var layoutAlgo = new HierarchicalLayouter();
            layoutAlgo.AlgorithmOptions.StrictLayoutWithCrossBoundaryWires = true;
            var stage2 = new RotationLayouter(RotationAngle.Degree270);
            ((StagedLayouterOptions)layoutContext.RootGraphAlgorithmOptions).ResetStages(stage1, layoutAlgo, stage2);
            return layoutContext;
        }

        /// <summary>
        /// Gets the visitor that maps the <see cref="DependencyGraph"/> to the source model of this diagram.
        /// </summary>
        protected virtual IHierarchyGraphVisitor DependencyGraphToDiagramMapper
        {
            get
            {
                // The mapper is created on first read, not in the constructor, so an override of
                // CreateDependencyGraphToDiagramMapper runs on a fully built diagram. The same
                // instance is then reused for the life of the diagram.
                if (_visitor == null)
                {
                    _visitor = new Lazy<IHierarchyGraphVisitor>(() => CreateDependencyGraphToDiagramMapper(this));
                }
                return _visitor.Value;
            }
        }

        /// <summary>
        /// Creates the visitor that maps a <see cref="HierarchyGraph"/> to the source model of the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram to map to</param>
        /// <returns>The mapping visitor</returns>
        protected virtual IHierarchyGraphVisitor CreateDependencyGraphToDiagramMapper(HierarchyDiagram diagram)
        {
            return new HierarchyGraphToSourceModelMapper(diagram);
        }

        /// <summary>
        /// Initializes the source model (nodes, edges, pins) from the specified <see cref="HierarchyGraph"/>.
        /// </summary>
        protected void InitializeSourceModelFromHierarchyGraph()
        {
            DependencyGraphToDiagramMapper.DoMapping(DependencyGraph);
        }

        /// <summary>
        /// Adds a dependency graph node that corresponds to a missing dependency.
        /// </summary>
        /// <param name="dependencyName">Qualified name of the missing dependency</param>
        /// <param name="errorMessage">The error message describing the error that happened when attempting to get dependencies</param>
        protected HierarchyGraphNode AddDependencyGraphNode(QualifiedName dependencyName, string errorMessage)
        {
            // If a node with this name already exists, its ErrorMessage is overwritten with the
            // new message.
            return DependencyGraph.GetOrCreateNode(dependencyName, errorMessage);
        }

        /// <summary>
        /// Adds a dependency graph node that corresponds to a dependency specified by the envoy.
        /// </summary>
        /// <param name="envoy">Dependency envoy</param>
        /// <param name="iconModel">Icon model for the dependency</param>
        protected HierarchyGraphNode AddDependencyGraphNode(Envoy envoy, Icon iconModel)
        {
            return DependencyGraph.GetOrCreateNode(envoy, iconModel);
        }

        /// <summary>
        /// Adds a "drives" dependency graph edge between two dependency graph nodes.
        /// </summary>
        /// <param name="source">Node that provides the dependency</param>
        /// <param name="destination">Node that depends on the dependency</param>
        protected HierarchyGraphEdge AddDependencyGraphEdge(HierarchyGraphNode source, HierarchyGraphNode destination)
        {
            return DependencyGraph.CreateEdge(source, destination);
        }

        /// <summary>
        /// Does the layout on this hierarchy diagram.
        /// </summary>
        protected void LayoutHierarchyDiagram()
        {
            var layoutContext = CreateLayoutContext();
            // The layout uses a new context from CreateLayoutContext on every call, so overrides
            // take effect on the next layout.
            Host.GetSharedExportedValue<AutoLayoutManager>().DoLayoutNonTransacted(this, layoutContext);
        }

        /// <summary>
        /// Creates a <see cref="HierarchyNode"/> from a dependency graph node.
        /// </summary>
        /// <param name="graphNode">graph node to create the source model node</param>
        /// <returns></returns>
        /// <remarks> Override in derived classes to create derived types of <see cref="HierarchyNode"/></remarks>
        protected virtual HierarchyNode CreateSourceModelNode(HierarchyGraphNode graphNode)
        {
            return HierarchyNode.Create(graphNode);
        }

        /// <summary>
        /// Adds mapping entries from HierarchyGraph to HierarchyNode.
        /// </summary>
        /// <param name="graphNode">HierarchyGraphNode to map</param>
        /// <param name="node">HierarchyNode to map to</param>
        private void AddSourceModelNodeToMap(HierarchyGraphNode graphNode, HierarchyNode node)
        {
            _graphNodeToSourceModelNodeMap.Add(graphNode, node);
        }

        /// <summary>
        /// Indicates if a diagram contains any components.
        /// </summary>
        /// <returns>true if hierarchy diagram contains any component otherwise false.</returns>
        private bool HierarchyExists() => Components.Any();

        /// <summary>
        /// Attempts to find the wire path between <paramref name="source"/> and <paramref name="destination"/>
        /// inside of the <see cref="_wirePathsMap"/>.
        /// If a cached value is found, a wire is created from the values and <c>true</c> is returned.
        /// If a cached value isn't found, no wire is created and <c>false</c> is returned.
        /// </summary>
        /// <param name="source">The <see cref="HierarchyNode"/> that the <see cref="Wire"/> starts at.</param>
        /// <param name="destination">The <see cref="HierarchyNode"/> that the <see cref="Wire"/> ends at.</param>
        /// <returns><c>true</c> if a value is found in the cache and a wire is created. Otherwise, returns <c>false</c>.</returns>
        private bool TryCreateWireFromPathCache(HierarchyNode source, HierarchyNode destination)
        {
            // Tuple compares its two items, so a new tuple with the same pair finds the stored
            // entry. The key has a direction: (A, B) and (B, A) are different entries.
            var hierarchies = new Tuple<HierarchyNode, HierarchyNode>(source, destination);
            if (_wirePathsMap.TryGetValue(hierarchies, out var wirePaths))
            {
                // The entry stays in the cache after use, so the same route is reused on every
                // later rebuild of this pair.
                HierarchyDiagramWiringBehavior.CreateWire(source, destination, wirePaths);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the key [<see cref="HierarchyNode"/> to <see cref="HierarchyNode"/>] and adds it with the value of the <paramref name="wire"/>'s <see cref="WirePath"/>
        /// to the <see cref="_wirePathsMap"/> for caching.
        /// </summary>
        /// <param name="wire">The <see cref="Wire"/> that is being cached for path information.</param>
        private void CacheWirePath(Wire wire)
        {
            // Only the first input terminal of the wire is taken as its source. Each output
            // terminal that ends on a HierarchyNode adds its own entry. Ends that do not belong to
            // a HierarchyNode are skipped.
            var inputWireableTerminal = wire.InputTerminals.FirstOrDefault() as WireTerminal;
            if (inputWireableTerminal?.ConnectedWireableTerminal?.Owner is HierarchyNode sourceNode)
            {
                var outputWireTerminals = wire.OutputTerminals.OfType<WireTerminal>();
                foreach (var outputWireableTerminal in outputWireTerminals)
                {
                    if (outputWireableTerminal.ConnectedWireableTerminal?.Owner is HierarchyNode destinationNode)
                    {
                        var hierarchies = new Tuple<HierarchyNode, HierarchyNode>(sourceNode, destinationNode);
                        // The indexer overwrites an earlier route for the same pair instead of
                        // throwing the way Add would, so the most recently removed wire decides
                        // the path.
                        _wirePathsMap[hierarchies] = WirePath.GetWirePath(inputWireableTerminal.Joint, outputWireableTerminal.Joint);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the <see cref="WireableTerminal"/>s that are currently connected to <paramref name="wire"/>.
        /// </summary>
        /// <param name="wire">The <see cref="Wire"/> that contains the <see cref="WireableTerminal"/>s to remove.</param>
        private void RemoveWireableTerminals(Wire wire)
        {
            // Copy the terminals first, because removing them from their owners would otherwise
            // change the collection being enumerated. The cast throws if a terminal's owner is not
            // a Wireable.
            var wireableTerminals = wire.ConnectedWireableTerminals.ToList();
            foreach (var wireableTerminal in wireableTerminals)
            {
                ((Wireable)wireableTerminal.Owner).RemoveWireableTerminal(wireableTerminal);
            }
        }

        /// <summary>
        /// Keyed by graph node reference. Cleared by ClearDependencyGraph and
        /// ClearHierarchyDiagramAndSourceModelMapping, but not by Clear().
        /// </summary>
        private readonly Dictionary<HierarchyGraphNode, HierarchyNode> _graphNodeToSourceModelNodeMap =
            new Dictionary<HierarchyGraphNode, HierarchyNode>();

        /// <summary>
        /// Keyed by directed node pair. Entries outlive the wires they were taken from, so rebuilt
        /// wires keep their earlier paths.
        /// </summary>
        private Dictionary<Tuple<HierarchyNode, HierarchyNode>, WirePath> _wirePathsMap = 
            new Dictionary<Tuple<HierarchyNode, HierarchyNode>, WirePath>();

        private Lazy<IHierarchyGraphVisitor> _visitor;

        #endregion

        #region LabelsVisible Property

        private bool _labelsVisible;

        /// <summary>
        /// Gets or sets a value indicating whether the diagram's nodes 
        /// should display labels.
        /// </summary>
        /// <value>If true, node labels will be displayed.</value>
        /// <remarks> 
        /// If true, Nodes will generally display labels (if the node's HasLabel
        /// property is true). When this value is false, no Nodes will display labels, and
        /// all observers of this property will be notified even if the Node's HasLabel property is false.
        /// This is to ensure that when this commonly used context menu item is toggled per the diagram,
        /// the state is all synchronized, regardless of whether or not the node displays a label.
        /// </remarks>
        public bool LabelsVisible
        {
            get
            {
                return _labelsVisible;
            }
            set
            {
                // An unchanged value neither updates nodes nor enlists an undo item.
                if (_labelsVisible != value)
                {
                    var oldValue = _labelsVisible;
                    _labelsVisible = value;

                    // Update all nodes
                    SetNodeLabelVisibility();

                    // enlist undo/redo item
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(LabelsVisible), oldValue, _labelsVisible, (c, _) => _labelsVisible = c, TransactionHints.Semantic);
                }
            }
        }

        #endregion

        #region HierarchyNodes Property

        /// <summary>
        /// Gets all the <see cref="HierarchyNode"/>s in the diagram.
        /// </summary>
        public IEnumerable<HierarchyNode> HierarchyNodes => Nodes.OfType<HierarchyNode>();

        #endregion
    }
}
