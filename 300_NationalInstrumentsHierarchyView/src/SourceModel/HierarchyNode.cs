using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Represents a source model node that depends on zero, one or more other nodes.
    /// </summary>
    [DebuggerDisplay("Dependency: {UserVisibleName}")]
    public class HierarchyNode : Node
    {
        /// <summary>
        /// Gets or sets whether the user has chosen to display this node's dependencies.
        /// Newly created <see cref="HierarchyNode"/>s are shown by default.
        /// </summary>
        public bool IsShowingDependencies
        {
            get { return _isShowingDependencies; }
            set
            {
                // The undo item is enlisted only on a real change. The setter itself does not hide
                // or show any nodes.
                if (_isShowingDependencies != value)
                {
                    var oldValue = _isShowingDependencies;
                    _isShowingDependencies = value;

                    // Enlist undo/redo memento
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsShowingDependencies), oldValue, _isShowingDependencies, (c, _) => _isShowingDependencies = c, TransactionHints.Semantic);
                }
            }
        }
        private bool _isShowingDependencies = true;

        /// <summary>
        /// Gets or sets the height of the icon for this dependency node.
        /// </summary>
        internal float IconHeight { get; set; }

        /// <summary>
        /// Gets or sets whether this dependency node has input dependencies which are hidden, not visible,
        /// currently.
        /// </summary>
        public bool HasHiddenInputDependencies
        {
            get { return _hasHiddenInputDependencies; }
            set
            {
                if (_hasHiddenInputDependencies != value)
                {
                    var oldValue = _hasHiddenInputDependencies;
                    _hasHiddenInputDependencies = value;

                    // Enlist undo/redo memento
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(HasHiddenInputDependencies), oldValue, _hasHiddenInputDependencies, (c, _) => _hasHiddenInputDependencies = c, TransactionHints.Semantic);
                }
            }
        }
        private bool _hasHiddenInputDependencies;

        /// <summary>
        /// Gets a value indicating whether the node is a leaf node or not.
        /// </summary>
        public bool IsLeafNode => !OutputDependencies.Any();

        /// <summary>
        /// Set of sub-dependencies of this node's dependency
        /// </summary>
        public virtual IEnumerable<HierarchyGraphNode> OutputDependencies => AssociatedGraphNode.OutputNodes;

        /// <summary>
        /// Set of dependents of this node's dependency
        /// </summary>
        public virtual IEnumerable<HierarchyGraphNode> InputDependencies => AssociatedGraphNode.InputNodes;

        /// <summary>
        /// <see cref="HierarchyGraphNode"/> that served as the basis for the creation of this node.
        /// </summary>
        public HierarchyGraphNode AssociatedGraphNode { get; private set; }

        /// <summary>
        /// Source model node components; currently the parent component collection, the name component, and the block diagram component (for a VI)
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The component collection is created on first access and reused afterwards.
                if (_components == null)
                {
                    _components = new OwnerComponentCollection(this);
                }
                return _components;
            }
        }

        /// <summary>
        /// String that identifies this kind's specific visual behavior.
        /// </summary>
        public override string SpecificKind => HierarchyNodeSpecificKind;

        internal static string HierarchyNodeSpecificKind = "HierarchyViewer:HierarchyNode";

        /// <summary>
        /// Icon model for this node
        /// </summary>
        public Icon IconModel => AssociatedGraphNode.IconModel;

        /// <summary>
        /// The qualified name for this node's associated dependency
        /// </summary>
        public QualifiedName AssociatedDependencyName => AssociatedGraphNode.AssociatedDependencyName;

        /// <summary>
        /// The name of this node that is presented to users
        /// </summary>
        public virtual string UserVisibleName => AssociatedGraphNode.UserVisibleName;

        private OwnerComponentCollection _components;

        /// <summary>
        /// Construct a source model node from a dependency graph node.
        /// </summary>
        /// <param name="node">Dependency graph node to use</param>
        protected HierarchyNode(HierarchyGraphNode node)
        {
            AssociatedGraphNode = node;
        }

        /// <summary>
        /// Create a <see cref="HierarchyNode"/> given a <see cref="HierarchyGraphNode"/>.
        /// </summary>
        /// <param name="graphNode">Dependency graph node to use</param>
        public static HierarchyNode Create(HierarchyGraphNode graphNode)
        {
            var hierarchyNode = new HierarchyNode(graphNode);
            hierarchyNode.Init(ElementCreateInfo.ForNew);
            return hierarchyNode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchyNode"/> or one of its derived classes with the specified info.
        /// </summary>
        /// <param name="info">New element create info</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info == ElementCreateInfo.ForNew)
            {
                // A node without an icon uses an empty size, so both dimensions fall back to
                // MinimumSize.
                var iconDimensions = IconModel?.GetModelRect().Size() ?? SMSize.Empty;
                Width = Math.Max(MinimumSize.Width, iconDimensions.Width);
                IconHeight = Math.Max(MinimumSize.Height, iconDimensions.Height);
                Height = IconHeight;
	            // The expand and collapse button adds 10 to the height only when the toggle is on
	            // and the node has outgoing edges at creation time. Edges added later do not
	            // change the height. For example, with a 32-high icon and a smaller
	            // MinimumSize.Height, a node that is not a leaf is 42 high and a leaf is 32 high.
	            if (HierarchyViewerFeatureToggles.IsShowOrHideDependenciesEnabled && !IsLeafNode)
				{
					Height += ExpandCollapseButtonHeight;
				}
            }
        }

        /// <summary>
        /// Creates this kind's Documentation sub-element.
        /// </summary>
        /// <returns>The newly created element.</returns>
        protected override IDocumentation CreateDocumentation() => new Documentation { Name = AssociatedDependencyName.Last, InstanceName = AssociatedDependencyName.Last };

        /// <summary>
        /// An instance field initializer, so it is already set when Init reads it.
        /// </summary>
        internal readonly float ExpandCollapseButtonHeight = 10;

        /// <summary>
        /// Gets the output terminal of the dependency node.
        /// If there are no terminals, it will create one.
        /// </summary>
        /// <returns><see cref="NodeTerminal"/> that was retrieved or created</returns>
        public NodeTerminal GetOrCreateOutputTerminal()
        {
            // Only one output terminal exists per node, and it is reused for every outgoing wire.
            if (OutputTerminals.Any())
            {
                return (NodeTerminal)OutputTerminals.First();
            }

            // The output terminal sits at the grid-aligned horizontal center of the bottom edge.
            // Its Y offset is Height plus twice BorderThickness, which is just Height when the
            // border is 0.
            var newTerminal = new NodeTerminal(Direction.Output, PFTypes.Void, "OutTerminal", new SMPoint(StockDiagramGeometries.CoerceToGrid(Bounds.Width / 2), Bounds.Height + 2 * BorderThickness));
            AddTerminal(newTerminal);
            return newTerminal;
        }

        /// <summary>
        /// Creates an input terminal for the dependency node.
        /// </summary>
        /// <returns><see cref="NodeTerminal"/> that was created</returns>
        public NodeTerminal CreateInputTerminal()
        {
            // The name includes the current count of all terminals. With only an output terminal
            // present, the first input terminal is named "InTerminal1".
            var newTerminal = new NodeTerminal(Direction.Input, PFTypes.Void, "InTerminal" + Terminals.Count(),
                new SMPoint(StockDiagramGeometries.CoerceToGrid(Bounds.Width / 2), -BorderThickness));

            AddTerminal(newTerminal);
            return newTerminal;
        }

        /// <summary>
        /// Gets the <see cref="HierarchyDiagram"/> that contains this <see cref="HierarchyNode"/>.
        /// </summary>
        public HierarchyDiagram HierarchyDiagram => Diagram as HierarchyDiagram;

        /// <summary>
        /// Gets the <see cref="WireableTerminal"/> that allows output connections to extend from this <see cref="HierarchyNode"/>.
        /// </summary>
        public WireableTerminal OutputTerminal => OutputTerminals.FirstOrDefault() as WireableTerminal;

        /// <summary>
        /// Gets the border thickness of the node.
        /// </summary>
        public virtual double BorderThickness => 0;
    }
}
