using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>
    /// Controls the visualization of the HierarchyViewer wire
    /// </summary>
    public enum HierarchyViewerWireState
    {
        /// <summary>
        /// Default wire display
        /// </summary>
        Standard,

        /// <summary>
        /// Wire visibility, colors, and interactions are reduced to allow the user to focus on other elements
        /// </summary>
        ScreenedBack,

        /// <summary>
        /// The user has selected this element
        /// </summary>
        SelectedWire
    }

    /// <summary>
    /// Default implementation of <see cref="WireViewModel"/> for a wire in the hierarcy viewer.
    /// </summary>
    public class HierarchyWireViewModel : WireViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="HierarchyWireViewModel"/>.
        /// </summary>
        /// <param name="element"> The wire.</param>
        public HierarchyWireViewModel(Wire element) : base(element)
        {
            WireState = HierarchyViewerWireState.Standard;

            // Holds one brush per wire state. WireRenderInfo looks brushes up by WireState, so a
            // new enum value needs an entry here or rendering throws KeyNotFoundException.
            _wireTypeBrushes = new Dictionary<HierarchyViewerWireState, PlatformBrush>
            {
                {HierarchyViewerWireState.Standard , PlatformBrushes.NIGrayNeutral68 },
                {HierarchyViewerWireState.ScreenedBack , PlatformBrushes.NIGrayCool90Brush },
                {HierarchyViewerWireState.SelectedWire ,  PlatformBrushes.NIHighlightBrush }
            };
        }

        /// <summary>
        /// The wire visualization state. If ScreenedBack, wires are less visible.
        /// </summary>
        public HierarchyViewerWireState WireState
        {
            get { return _wireState; }
            set
            {
                // Raises the change only on a real change, so setting the current state again does
                // not redraw the wire.
                if (!Equals(_wireState, value))
                {
                    _wireState = value;
                    NotifyPropertyChanged(nameof(WireState));
                }
            }
        }

        /// <summary>
        /// See <see cref="M:ModelViewModel.CanCopy"/>
        /// </summary>
        public override Boolean CanCopy
        {
            get { return false; }
        }

        /// <summary>
        /// See <see cref="IElementViewModel.CanDelete"/>.
        /// </summary>
        public override Boolean CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// See <see cref="IElementViewModel.Moveable"/>
        /// </summary>
        public override Boolean Moveable
        {
            get { return false; }
        }

        /// <summary>
        /// See <see cref="IElementViewModel.Resizable"/>
        /// </summary>
        public override Boolean Resizable
        {
            get { return false; }
        }
        
        /// <summary>
        /// Gets whether the wire is connected with any selected node.
        /// </summary>
        public Boolean IsConnectedWithAnySelectedNode
        {
            get
            {
                var connectedNodes = Wire.ConnectedWireables;
                // When no selection tool can be found for this wire, it counts as connected to
                // nothing.
                var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
                if (selectionTool == null)
                {
					return false;
				}
				// Matches by reference: a connected wireable counts only if that same object is in
				// the selection.
				return connectedNodes.Any(connectedNode => selectionTool.SelectedElements.Any(selectedNode => selectedNode == connectedNode));
            }
        }

        /// <summary>
        /// All the segments between each child
        /// </summary>
        public IEnumerable<WireSegment> HighlightableSegments { get { return _highlightableSegments; }}
        readonly List<WireSegment> _highlightableSegments = new List<WireSegment>();
        IDisposable _selectionDisposeAction;

        /// <summary>
        /// The default wire 
        /// </summary>
        public const double DefaultInnerWireThickness = 2;

        /// <summary>
        /// Gets the wire render info.
        /// </summary>
        public override WireRenderInfoEnumerable WireRenderInfo
        {
            get
            {
                // The brush follows WireState, while the thickness is always
                // DefaultInnerWireThickness.
                return WireRenderInfoEnumerable.FromBrush(_wireTypeBrushes[WireState], DefaultInnerWireThickness);
            }
        }

        private readonly Dictionary<HierarchyViewerWireState, PlatformBrush> _wireTypeBrushes;
        private HierarchyViewerWireState _wireState;

        /// <summary>
        /// See <see cref="IModelViewModel.CreateCommandContent"/>.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }

        /// <summary>
        /// Overridden to create tooltips. We don't currently have tooltips.
        /// </summary>
        public override void InitializeToolTip()
        {
        }

        /// <summary>
        /// Gets whether Wire Segment is selectable.
        /// </summary>
        /// <param name="source">Source. Possibly null.</param>
        public override Boolean IsSelectable(PlatformVisual source)
        {
            return false;
        }

        /// <summary>
        /// Handles selection events.
        /// </summary>
        /// <param name="mode">Mode</param>
        /// <param name="source">Source. Possibly null.</param>
        /// <param name="elementSelection">The element selection.</param>
        /// <param name="position"> The position, in model coordinates, of the user's click.</param>
        public override Boolean Select(DesignerSelectionMode mode, PlatformVisual source,
            ElementSelection elementSelection, UIPosition position)
        {
            // Only a hard select is handled. Any other mode returns false and leaves the highlight
            // and adorner as they were.
            if (mode.IsHardSelect)
            {
                // Cleared first so segments from the previous selection are not kept alongside the
                // new ones.
                _highlightableSegments.Clear();
                // Only the first selected element is used. If it is not a HierarchyNode, or
                // nothing is selected, the whole wire is highlighted.
                var selectedNode = elementSelection?.SelectedElements.FirstOrDefault() as HierarchyNode;

                if (ShouldHighlightWirePartially(selectedNode))
                {
                    // Highlights only the path from the wire's root joint to the joint that feeds
                    // the selected node.
                    var wireJointAttachedWithNode = GetWireJointAttachedWithNode(selectedNode);
                    _highlightableSegments.AddRange(ComputeWireSegmentsToHighlight(wireJointAttachedWithNode));
                }
                else
                {
                    _highlightableSegments.AddRange(Wire.Segments);
                }

                var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
                if (selectionTool != null)
				{
					// Disposes the adorner from an earlier hard select before adding a new one, so
					// repeated selects do not stack adorners.
					_selectionDisposeAction?.Dispose();
					_selectionDisposeAction = selectionTool.AddToSelectionAdorner(this, forceEdit: false);
				}
                return true;
            }    
            return false;
        }

        /// <summary>
        /// Handles unselection events.
        /// </summary>
        /// <param name="wasHardSelected">Indicates whether it was hard selected.</param>
        /// <param name="deselectSoftSelectionOnly">Indicates if only soft selected items should be deselected.</param>
        public override void Deselect(Boolean wasHardSelected, Boolean deselectSoftSelectionOnly)
        {
            if (wasHardSelected)
            {
                _highlightableSegments.Clear();
                _selectionDisposeAction?.Dispose();
                // Nulled so a later Select or Deselect does not dispose the same adorner twice.
                _selectionDisposeAction = null;
            }
        }

        /// <summary>
        /// Creates the selection visual
        /// </summary>
        protected override FrameworkElement CreateSelectionVisual()
        {
            return new HierarchyWireSegmentHighlightPanel(this);
        }

        /// <summary>
        /// Gets the object's visual control
        /// </summary>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // We use this dependency object to work around a framework typing bug where a
            // PlatformVisual cannot be set to a PlatformVisual type; doing so tries to create
            // a FrameworkElement visual and it's illeagal to set a FrameworkElement
            // to a PlatformVisual
            return (PlatformVisual)(DependencyObject)new HierarchyWireControl();
        }

        /// <summary>
        /// Overridden to prevent junction dots from being drawn on hierarchy wires
        /// </summary>
        protected override void DrawJunctionDots(DrawingContext drawingContext,
            IEnumerable<AdjacentOrderedPair<WireJoint>> wireJointPairs)
        {
        }

        private WireJoint GetWireJointAttachedWithNode(HierarchyNode selectedNode)
        {
            // The joint whose terminal is wired to one of the selected node's input terminals.
            // Joints without a terminal give null and match nothing.
            return Wire.Joints.FirstOrDefault(j => selectedNode.InputTerminals.Contains(j.Terminal?.ConnectedTerminal));
        }

        /// <summary>
        /// Walks back from the node's joint, pair by pair, until the root joint (no Previous) is
        /// reached. For joints A, B, C with C at the node, it collects (C,B) and then (B,A). The
        /// reverse gives segments A–B, B–C, ordered from the source toward the node.
        /// </summary>
        private IEnumerable<WireSegment> ComputeWireSegmentsToHighlight(WireJoint wireJointAttachedWithNode)
        {
            var pathPairs = new List<AdjacentOrderedPair<WireJoint>>();
            var segmentsToHighlight = new List<WireSegment>();
            var jointPairs = Wire.WalkJoints();
            var allSegments = Wire.Segments;

            // First throws InvalidOperationException when no pair has this joint as Current.
            var currentPair = jointPairs.First(pair => pair.Current == wireJointAttachedWithNode);
            while (currentPair.Previous != null)
            {
                pathPairs.Add(currentPair);
                var previousJoint = currentPair.Previous;
                // Each step scans jointPairs from the start to find the pair that ends at the
                // previous joint.
                currentPair = jointPairs.First(pair => pair.Current == previousJoint);
            }

            pathPairs.Reverse();
            foreach (var pathPair in pathPairs)
            {
                segmentsToHighlight.Add(GetWireSegment(pathPair, allSegments));
            }
            return segmentsToHighlight;
        }

        private WireSegment GetWireSegment(AdjacentOrderedPair<WireJoint> pair, IEnumerable<WireSegment> allSegments)
        {
            // A segment may store its joints in either order, so both orientations are matched.
            // First throws if no segment joins the pair.
            return allSegments.First(segment =>
                (segment.FirstJoint == pair.Current && segment.SecondJoint == pair.Previous) ||
                (segment.FirstJoint == pair.Previous && segment.SecondJoint == pair.Current));
        }

        private Boolean ShouldHighlightWirePartially(HierarchyNode selectedNode)
        {
            // Partial highlighting applies only when the selected node does not drive this wire
            // through its first output terminal, and the wire has more than one output. With a
            // single output, the path is the whole wire.
            return selectedNode != null && Wire.SourceTerminal.ConnectedTerminal != selectedNode.OutputTerminals.FirstOrDefault() && Wire.OutputTerminals.HasMoreThan(1);
        }
    }
}
