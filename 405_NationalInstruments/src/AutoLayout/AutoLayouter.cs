using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

// The layouter contract and its base (the layouters are MEF parts exported under IAutoLayouter with
// IAutoLayouterMetadata, as 206's cache lists them), and the context a layout runs in: written from the layouters of
// this folder, 259, 341 and 390, as no part held them.
namespace NationalInstruments.AutoLayout
{
    /// <summary>
    /// The outcome of a layout.
    /// </summary>
    public enum LayoutAlgorithmResult
    {
        /// <summary>The graph was laid out.</summary>
        Success = 0,
        /// <summary>The graph was laid out.</summary>
        Successful = Success,
        /// <summary>The graph was laid out.</summary>
        Completed = Success,
        /// <summary>Every node was placed.</summary>
        AllNodesPlaced = Success,
        /// <summary>Nothing needed to move; the graph was left as it was.</summary>
        NoChange = 1,
        /// <summary>The layout failed; the bounds may be partly changed.</summary>
        Failed = 2,
    }

    /// <summary>
    /// What a layouter is for.
    /// </summary>
    [Flags]
    public enum LayouterDescriptions
    {
        /// <summary>Nothing said.</summary>
        None = 0,
        /// <summary>Lays out a whole diagram.</summary>
        DiagramLayout = 1,
        /// <summary>Moves as little as it can (after an edit).</summary>
        Incremental = 2,
        /// <summary>Cleans a diagram up completely.</summary>
        CompleteCleanup = 4,
    }

    /// <summary>
    /// The options of a layouter.
    /// </summary>
    public interface IAutoLayouterOptions
    {
        /// <summary>
        /// Sets the option <paramref name="name"/> from its string form.
        /// </summary>
        /// <returns>Whether the option was known and set.</returns>
        bool SetOption(string name, string value);
    }

    /// <summary>
    /// The base of layouter options.
    /// </summary>
    public abstract class BaseAutoLayouterOptions : IAutoLayouterOptions
    {
        /// <inheritdoc />
        public abstract bool SetOption(string name, string value);
    }

    /// <summary>
    /// The metadata of an exported layouter.
    /// </summary>
    public interface IAutoLayouterMetadata
    {
        /// <summary>Gets the name the layouter is asked for by.</summary>
        string ExportName { get; }

        /// <summary>Gets the order among layouters.</summary>
        int ComponentOrder { get; }

        /// <summary>Gets what the layouter is for.</summary>
        LayouterDescriptions LayouterDescription { get; }
    }

    /// <summary>
    /// Exports a layouter's metadata under <see cref="IAutoLayouterMetadata"/> (the layouter itself is exported under
    /// <see cref="IAutoLayouter"/> with this metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class AutoLayouterMetadataAttribute : ExportAttribute, IAutoLayouterMetadata
    {
        /// <summary>
        /// Describes a layouter.
        /// </summary>
        public AutoLayouterMetadataAttribute(string exportName, int componentOrder, LayouterDescriptions layouterDescription)
            : base(typeof(IAutoLayouterMetadata))
        {
            ExportName = exportName;
            ComponentOrder = componentOrder;
            LayouterDescription = layouterDescription;
        }

        /// <inheritdoc />
        public string ExportName { get; }

        /// <inheritdoc />
        public int ComponentOrder { get; }

        /// <inheritdoc />
        public LayouterDescriptions LayouterDescription { get; }
    }

    /// <summary>
    /// A layout algorithm that a layouter runs.
    /// </summary>
    public interface IAutoLayoutAlgorithm
    {
        /// <summary>Gives the algorithm its layouter (graph, context and options).</summary>
        void InitializeAlgorithm(IAutoLayouter layouter);

        /// <summary>Lays out the layouter's graph.</summary>
        LayoutAlgorithmResult LayoutGraph();
    }

    /// <summary>
    /// Lays out a graph.
    /// </summary>
    public interface IAutoLayouter
    {
        /// <summary>Gets the graph being laid out.</summary>
        IGraph Graph { get; }

        /// <summary>Gets the context of the layout.</summary>
        StagingAutoLayoutContext AutoLayoutContext { get; }

        /// <summary>Gets the options in use.</summary>
        IAutoLayouterOptions Options { get; }

        /// <summary>Gets a new set of the layouter's default options.</summary>
        IAutoLayouterOptions DefaultOptions { get; }

        /// <summary>
        /// Gives the layouter the graph, its context and (optionally) its options.
        /// </summary>
        void Initialize(IGraph graph, StagingAutoLayoutContext context, IAutoLayouterOptions options = null);

        /// <summary>Lays out the graph.</summary>
        LayoutAlgorithmResult LayoutGraph();
    }

    /// <summary>
    /// The base of the layouters: keeps the graph, context and options and runs the layouter's algorithm.
    /// </summary>
    public abstract class AutoLayouterBase : IAutoLayouter
    {
        /// <inheritdoc />
        public IGraph Graph { get; protected set; }

        /// <inheritdoc />
        public StagingAutoLayoutContext AutoLayoutContext { get; protected set; }

        /// <inheritdoc />
        public IAutoLayouterOptions Options { get; protected set; }

        /// <inheritdoc />
        public abstract IAutoLayouterOptions DefaultOptions { get; }

        /// <inheritdoc />
        public void Initialize(IGraph graph, StagingAutoLayoutContext context, IAutoLayouterOptions options = null)
        {
            Graph = graph;
            AutoLayoutContext = context ?? new StagingAutoLayoutContext();
            if (options != null)
            {
                Options = options;
            }
            Options = InitializeLayouter() ?? Options ?? DefaultOptions;
        }

        /// <inheritdoc />
        public virtual LayoutAlgorithmResult LayoutGraph()
        {
            if (Graph == null)
            {
                throw new InvalidOperationException("The layouter has not been initialized with a graph.");
            }
            var algorithm = CreateAlgorithm();
            if (algorithm == null)
            {
                return LayoutAlgorithmResult.NoChange;
            }
            algorithm.InitializeAlgorithm(this);
            return algorithm.LayoutGraph();
        }

        /// <summary>
        /// Picks the options of the layout when it is initialized (by default the given ones, else the defaults).
        /// </summary>
        /// <returns>The options to use.</returns>
        protected virtual IAutoLayouterOptions InitializeLayouter()
        {
            return Options ?? DefaultOptions;
        }

        /// <summary>
        /// Creates the algorithm that lays the graph out; a layouter with none leaves the graph as it is.
        /// </summary>
        protected virtual IAutoLayoutAlgorithm CreateAlgorithm()
        {
            return null;
        }
    }

    /// <summary>
    /// The context of a layout: the bounds the model's elements had before it (the target bounds, by node identifier,
    /// and per frame for containers), which edges are to stay straight, and which nodes came from the source model.
    /// </summary>
    public class StagingAutoLayoutContext
    {
        private readonly Dictionary<TerminalNode, SMRect> _nodeToTargetBoundMap = new Dictionary<TerminalNode, SMRect>();
        private readonly Dictionary<string, SMRect> _nodeIdToTargetBoundsMap = new Dictionary<string, SMRect>();
        private readonly Dictionary<Tuple<string, int>, SMRect> _frameBounds = new Dictionary<Tuple<string, int>, SMRect>();

        /// <summary>Gets the target bounds by node.</summary>
        public IDictionary<TerminalNode, SMRect> NodeToTargetBoundMap => _nodeToTargetBoundMap;

        /// <summary>Gets the target bounds by node identifier.</summary>
        public IDictionary<string, SMRect> NodeIdToTargetBoundsMap => _nodeIdToTargetBoundsMap;

        /// <summary>Gets the identifiers of the edges to keep horizontally straight.</summary>
        public ISet<string> HorizontalEdgeIds { get; } = new HashSet<string>();

        /// <summary>Gets the identifiers of the edges to keep vertically straight.</summary>
        public ISet<string> VerticalEdgeIds { get; } = new HashSet<string>();

        /// <summary>Gets the identifiers of the nodes that stand for source-model elements.</summary>
        public ISet<string> SourceModelNodeIds { get; } = new HashSet<string>();

        /// <summary>Gets or sets a path prefix under which layouts write their graphs for debugging; empty for none.</summary>
        public string DebugDumpPath { get; set; }

        /// <summary>Gets the pairs of terminals to line up: the first stays, the second's node moves.</summary>
        public IList<KeyValuePair<ITerminal, ITerminal>> AlignedTerminalPairs { get; } = new List<KeyValuePair<ITerminal, ITerminal>>();

        /// <summary>
        /// Gets the target bounds of node <paramref name="identifier"/>.
        /// </summary>
        public bool TryGetTargetBounds(string identifier, out SMRect bounds)
        {
            return _nodeIdToTargetBoundsMap.TryGetValue(identifier, out bounds);
        }

        /// <summary>
        /// Gets the target bounds of frame <paramref name="diagramId"/> of container <paramref name="identifier"/>.
        /// </summary>
        public bool TryGetTargetBounds(string identifier, int diagramId, out SMRect bounds)
        {
            return _frameBounds.TryGetValue(Tuple.Create(identifier, diagramId), out bounds);
        }

        /// <summary>
        /// Sets the target bounds of <paramref name="node"/>.
        /// </summary>
        public void SetTargetBounds(INode node, SMRect bounds)
        {
            _nodeIdToTargetBoundsMap[node.Identifier] = bounds;
            var terminalNode = node as TerminalNode;
            if (terminalNode != null)
            {
                _nodeToTargetBoundMap[terminalNode] = bounds;
            }
        }

        /// <summary>
        /// Sets the target bounds of frame <paramref name="diagramId"/> of container <paramref name="identifier"/>.
        /// </summary>
        public void SetTargetBounds(string identifier, int diagramId, SMRect bounds)
        {
            _frameBounds[Tuple.Create(identifier, diagramId)] = bounds;
        }

        /// <summary>
        /// Replaces the target bounds of <paramref name="node"/>.
        /// </summary>
        public void UpdateTargetBound(TerminalNode node, SMRect bounds)
        {
            SetTargetBounds(node, bounds);
        }

        /// <summary>
        /// Gets whether edge <paramref name="identifier"/> is to stay horizontally straight.
        /// </summary>
        public bool IsMarkedAsHorizontalEdge(string identifier)
        {
            return HorizontalEdgeIds.Contains(identifier);
        }

        /// <summary>
        /// Gets whether node <paramref name="identifier"/> stands for a source-model element.
        /// </summary>
        public bool IsMappedFromSourceModel(string identifier)
        {
            return SourceModelNodeIds.Contains(identifier);
        }

        /// <summary>
        /// Copies a layout done on a derived graph (such as a clustered one) back to the graph this context was made
        /// for. The plain context lays out the original graph itself, so there is nothing to copy.
        /// </summary>
        public virtual void SyncToOriginal()
        {
        }
    }

    /// <summary>The layouter of a layout's root graph, with the options it runs with.</summary>
    public class AutoLayoutAlgorithmContext
    {
        /// <summary>Initializes a new instance of the <see cref="AutoLayoutAlgorithmContext"/> class.</summary>
        /// <param name="layouter">The layouter.</param>
        public AutoLayoutAlgorithmContext(IAutoLayouter layouter)
        {
            Layouter = layouter;
        }

        /// <summary>Gets the layouter.</summary>
        public IAutoLayouter Layouter { get; }

        /// <summary>Gets the layouter's options (set them before the layout runs).</summary>
        public IAutoLayouterOptions LayouterOptions => Layouter.Options;
    }
}
