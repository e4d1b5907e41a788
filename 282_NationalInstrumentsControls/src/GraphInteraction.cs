using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a user interaction with an <see cref = "Graph" />. This is an abstract
    /// class. To get an instance of an interactions, use one of those predefined in the GraphInteraction class, or
    /// create a subclass and implement its abstract members.
    /// </summary>
    /// <NIHierarchy>Controls/Charts and Graphs/Graph Interactions</NIHierarchy>
    [TypeConverter(typeof(EnumObjectConverter<GraphInteraction>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class GraphInteraction : EnumObject
    {
        /// <summary>
        /// Minimum size, in plot-area units, that a zoom drag must reach in width or height
        /// before it zooms along that axis. The default is 4.
        /// </summary>
        internal static ScopedVariable<double> MinimumDragDelta = new ScopedVariable<double>("Minimum Drag Delta", 4);

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Controls.GraphInteractionTriggers"/> of the interaction.
        /// </summary>
        public abstract GraphInteractionTriggers Triggers { get; }

        /// <summary>
        /// Determines whether the interaction accepts the modifier keys currently pressed.
        /// </summary>
        /// <param name="modifiers">The modifiers currently held down.</param>
        /// <returns>true if the interaction accepts a modifier; otherwise, false.</returns>
        public abstract bool AcceptsModifier(ModifierKeys modifiers);

        /// <summary>
        /// Executes the interaction, using the specified parameters.
        /// </summary>
        /// <param name = "graph">The graph that contains the interaction.</param>
        /// <param name = "args">A <see cref = "GraphInteractionArgs" /> object that contains the current state
        /// such as mouse location.</param>
        public abstract void Execute(IInteractiveGraph graph, GraphInteractionArgs args);

        #region Predefined interactions

        /// <summary>
        /// Gets an interaction that does nothing when triggered.
        /// </summary>
        public static GraphInteraction None
        {
            get { return NoInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that zooms based on drag direction.
        /// A vertical drag zooms in on just the y-axis.
        /// A horizontal drag zooms in on just the x-axis.
        /// All other drags zoom on both the x and y axes.
        /// </summary>
        public static GraphInteraction Zoom
        {
            get { return ZoomInDragInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that zooms horizontally.
        /// </summary>
        public static GraphInteraction ZoomHorizontal
        {
            get { return ZoomInHorizontalDragInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that zooms vertically.
        /// </summary>
        public static GraphInteraction ZoomVertical
        {
            get { return ZoomInVerticalDragInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that zooms in on the point where the mouse was clicked.
        /// </summary>
        public static GraphInteraction ZoomIn
        {
            get { return ZoomInClickInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that zooms out on the point where the mouse was clicked.
        /// </summary>
        public static GraphInteraction ZoomOut
        {
            get { return ZoomOutClickInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that zooms so that the whole plot is visible.
        /// </summary>
        public static GraphInteraction ZoomToFit
        {
            get { return ZoomToFitClickInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that pans based on drag direction.
        /// A vertical drag pans vertically only.
        /// A horizontal drag pans horizontally only.
        /// All other drags pan both horizontally and vertically.
        /// </summary>
        public static GraphInteraction Pan
        {
            get { return PanInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that pans horizontally.
        /// </summary>
        public static GraphInteraction PanHorizontal
        {
            get { return PanHorizontalInteraction.Instance; }
        }

        /// <summary>
        /// Gets an interaction that pans vertically.
        /// </summary>
        public static GraphInteraction PanVertical
        {
            get { return PanVerticalInteraction.Instance; }
        }
        #endregion

        /// <summary>
        /// Gets the type that represents the underlying type of the interaction, which is the
        /// base class of all interactions.
        /// </summary>
        /// <returns>The <see cref="Type"/> of <see cref="GraphInteraction"/>.</returns>
        public override Type UnderlyingType
        {
            get { return typeof(GraphInteraction); }
        }

        /// <summary>
        /// Gets a value indicating if the interaction counts as a state change.
        /// </summary>
        public virtual bool IsInstantaneous
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the mouse cursor to display when the interaction is active.
        /// </summary>
        public virtual System.Windows.Input.Cursor Cursor
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the pressed mouse cursor to display when the mouse has pressed the interaction button down.
        /// This cursor is shown along with <see cref="Cursor"/>. It should be a smaller version of the
        /// <see cref="Cursor"/> when possible.
        /// </summary>
        public virtual System.Windows.Input.Cursor ActiveCursor
        {
            get { return Cursor; }
        }

        /// <summary>
        /// Gets an orientation if the interaction restricts to a specific orientation.
        /// If this is <c>null</c> then the interaction works in both directions.
        /// </summary>
        public virtual Orientation? Orientation
        {
            get { return null; }
        }

        /// <summary>
        /// Placeholder interaction with no triggers and an empty Execute. It is never accepted with
        /// modifier keys.
        /// </summary>
        private sealed class NoInteraction : GraphInteraction
        {
            private NoInteraction()
            {
            }

            public static readonly NoInteraction Instance = new NoInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "None"; }
            }

            public override GraphInteractionTriggers Triggers
            {
                get { return GraphInteractionTriggers.None; }
            }

            public override bool AcceptsModifier(ModifierKeys modifiers)
            {
                return false;
            }

            #region Execute Methods

            public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
            {
            }

            #endregion

            #endregion
        }

        /// <summary>
        /// Base for drag zooms. A null orientation zooms both axes, and Horizontal or Vertical
        /// zooms only that axis.
        /// </summary>
        private abstract class ZoomDragInteraction : GraphInteraction
        {
            private readonly Orientation? _orientation;

            protected ZoomDragInteraction(Orientation? orientation)
            {
                _orientation = orientation;
            }

            #region GraphInteraction Overrides

            /// <summary>
            /// Gets an orientation if the interaction restricts to a specific orientation.
            /// If this is <c>null</c> then the interaction works in both directions.
            /// </summary>
            public sealed override Orientation? Orientation
            {
                get { return _orientation; }
            }

            public sealed override GraphInteractionTriggers Triggers
            {
                // MouseMove updates the rubber-band rectangle, and MouseUp performs the zoom.
                get { return GraphInteractionTriggers.MouseMove | GraphInteractionTriggers.MouseUp; }
            }

            public sealed override bool AcceptsModifier(ModifierKeys modifiers)
            {
                // Accepts only Shift held alone; no modifiers, or Shift combined with others, is
                // not accepted.
                return modifiers == ModifierKeys.Shift;
            }

            public sealed override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
            {
                // Clipping intentionally converts "outside of plot area" coordinates to coordinates within
                // the visible relative range, so drags that start or end outside the plot area still zoom correctly.
                Point relativeDragStart = graph.ScreenToRelative(args.DragStart);
                // Both drag ends are converted to relative coordinates before clipping, so the
                // clipped values stay inside the visible relative range.
                Point relativeDragEnd = graph.ScreenToRelative(args.DragEnd);
                Point clippedDragStartRelative = new Point(MathUtility.VisibleRelativeRange.Clip(relativeDragStart.X), MathUtility.VisibleRelativeRange.Clip(relativeDragStart.Y));
                Point clippedDragEndRelative = new Point(MathUtility.VisibleRelativeRange.Clip(relativeDragEnd.X), MathUtility.VisibleRelativeRange.Clip(relativeDragEnd.Y));
                Execute(graph, args, clippedDragStartRelative, clippedDragEndRelative);
            }

            #endregion

            protected virtual void Execute(IInteractiveGraph graph, GraphInteractionArgs args, Point relativeDragStart, Point relativeDragEnd)
            {
                // Rect normalizes the two corners, so a drag in any direction yields a top-left
                // corner and a non-negative size.
                var relativeDragRect = new Rect(relativeDragStart, relativeDragEnd);
                var topLeft = relativeDragRect.TopLeft;
                var bottomRight = relativeDragRect.BottomRight;
                var relativeWidth = bottomRight.X - topLeft.X;
                var relativeHeight = bottomRight.Y - topLeft.Y;

                // Only applies if the relative coordinates give a negative height. The height is
                // made positive and the top is mirrored, so 0.2 becomes 0.8.
                if (relativeHeight < 0)
                {
                    // zooming on inverted y axis can result in inverted zoom rectangle
                    relativeHeight = -relativeHeight;
                    topLeft.Y = 1.0 - topLeft.Y;
                }

                // While the button is held, the drag only positions and shows the rectangle;
                // nothing zooms until release.
                if (args.IsMouseLeftButtonDown)
                {
                    RelativePanel.SetRelativeWidth(args.InteractionVisual, relativeWidth);
                    RelativePanel.SetRelativeHeight(args.InteractionVisual, relativeHeight);
                    RelativePanel.SetRelativeHorizontalPosition(args.InteractionVisual, topLeft.X);
                    RelativePanel.SetRelativeVerticalPosition(args.InteractionVisual, topLeft.Y);

                    args.InteractionVisual.Visibility = Visibility.Visible;
                }
                else
                {
                    args.InteractionVisual.Visibility = Visibility.Collapsed;
                    // The relative layout values are cleared so that a later drag does not begin
                    // with the previous rectangle's size and position.
                    args.InteractionVisual.ClearValue(RelativePanel.RelativeWidthProperty);
                    args.InteractionVisual.ClearValue(RelativePanel.RelativeHeightProperty);
                    args.InteractionVisual.ClearValue(RelativePanel.RelativeHorizontalPositionProperty);
                    args.InteractionVisual.ClearValue(RelativePanel.RelativeVerticalPositionProperty);

                    var minimumDragDelta = MinimumDragDelta.Value;
                    // Converts the relative size back to plot-area units for the threshold. For
                    // example, 0.01 × 300 = 3, which is below 4, so nothing zooms.
                    double absoluteWidth = relativeWidth*args.PlotAreaSize.Width;
                    double absoluteHeight = relativeHeight*args.PlotAreaSize.Height;

                    // Both dimensions must pass to zoom both axes; a free-direction drag that passes in
                    // only one dimension zooms just that axis. For one-axis zooms, horizontal and vertical
                    // zooms get this automatically, because their locked axis spans the full 0..1
                    // range.
                    if (absoluteWidth > minimumDragDelta && absoluteHeight > minimumDragDelta)
                    {
                        if (_orientation.HasValue)
                        {
                            switch (_orientation.Value) {
                                case System.Windows.Controls.Orientation.Horizontal:
                                    graph.Zoom(System.Windows.Controls.Orientation.Horizontal, topLeft.X, relativeWidth);
                                    break;
                                case System.Windows.Controls.Orientation.Vertical:
                                    graph.Zoom(System.Windows.Controls.Orientation.Vertical, topLeft.Y, relativeHeight);
                                    break;
                            }
                        }
                        else
                        {
                            graph.Zoom(topLeft.X, topLeft.Y, relativeWidth, relativeHeight);
                        }
                    }
                    else if (!_orientation.HasValue && absoluteWidth > minimumDragDelta)
                    {
                        graph.Zoom(System.Windows.Controls.Orientation.Horizontal, topLeft.X, relativeWidth);
                    }
                    else if (!_orientation.HasValue && absoluteHeight > minimumDragDelta)
                    {
                        graph.Zoom(System.Windows.Controls.Orientation.Vertical, topLeft.Y, relativeHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Free-direction drag zoom with a null orientation, so both axes are zoomed unless the
        /// drag is only horizontal or only vertical.
        /// </summary>
        private sealed class ZoomInDragInteraction : ZoomDragInteraction
        {
            private ZoomInDragInteraction() : base(null)
            {
            }

            public static readonly GraphInteraction Instance = new ZoomInDragInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "Zoom"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.Zoom; }
            }

            #endregion
        }

        private sealed class ZoomInHorizontalDragInteraction : ZoomDragInteraction
        {
            private ZoomInHorizontalDragInteraction()
                : base(System.Windows.Controls.Orientation.Horizontal)
            {
            }

            public static readonly GraphInteraction Instance = new ZoomInHorizontalDragInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "ZoomHorizontal"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.ZoomHorizontal; }
            }

            #endregion

            protected override void Execute(IInteractiveGraph graph, GraphInteractionArgs args, Point relativeDragStart, Point relativeDragEnd)
            {
                // Forces the rectangle to cover the full height, so only the x span comes from the
                // drag and the height check always passes.
                relativeDragStart.Y = 0.0;
                relativeDragEnd.Y = 1.0;
                base.Execute(graph, args, relativeDragStart, relativeDragEnd);
            }
        }

        private sealed class ZoomInVerticalDragInteraction : ZoomDragInteraction
        {
            private ZoomInVerticalDragInteraction()
                : base(System.Windows.Controls.Orientation.Vertical)
            {
            }

            public static readonly GraphInteraction Instance = new ZoomInVerticalDragInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "ZoomVertical"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.ZoomVertical; }
            }

            #endregion

            protected override void Execute(IInteractiveGraph graph, GraphInteractionArgs args, Point relativeDragStart, Point relativeDragEnd)
            {
                // Forces the rectangle to cover the full width, so only the y span comes from the
                // drag and the width check always passes.
                relativeDragStart.X = 0.0;
                relativeDragEnd.X = 1.0;
                base.Execute(graph, args, relativeDragStart, relativeDragEnd);
            }
        }

        private sealed class ZoomInClickInteraction : GraphInteraction
        {
            private ZoomInClickInteraction()
            {
            }

            public static readonly GraphInteraction Instance = new ZoomInClickInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "ZoomIn"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.ZoomIn; }
            }

            public override GraphInteractionTriggers Triggers
            {
                get { return GraphInteractionTriggers.MouseUp; }
            }

            public override bool AcceptsModifier(ModifierKeys modifiers)
            {
                return false;
            }

            public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
            {
                // Zooms only after the left button is released, at the last mouse position.
                if (!args.IsMouseLeftButtonDown)
                {
                    graph.ZoomInOnPoint(args.LastMousePosition);
                }
            }

            #endregion
        }

        private sealed class ZoomOutClickInteraction : GraphInteraction
        {
            private ZoomOutClickInteraction()
            {
            }

            public static readonly GraphInteraction Instance = new ZoomOutClickInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "ZoomOut"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.ZoomOut; }
            }

            public override GraphInteractionTriggers Triggers
            {
                get { return GraphInteractionTriggers.MouseUp; }
            }

            public override bool AcceptsModifier(ModifierKeys modifiers)
            {
                return false;
            }

            public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
            {
                // Zooms out only after the left button is released, at the last mouse position.
                if (!args.IsMouseLeftButtonDown)
                {
                    graph.ZoomOutOnPoint(args.LastMousePosition);
                }
            }

            #endregion
        }

        private sealed class ZoomToFitClickInteraction : GraphInteraction
        {
            private ZoomToFitClickInteraction()
            {
            }

            public static readonly GraphInteraction Instance = new ZoomToFitClickInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "ZoomToFit"; }
            }

            /// <summary>
            /// Returns true and fires on MouseDown, so a single press fits all the data.
            /// </summary>
            public override bool IsInstantaneous
            {
                get { return true; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.ZoomToFit; }
            }

            public override GraphInteractionTriggers Triggers
            {
                get { return GraphInteractionTriggers.MouseDown; }
            }

            public override bool AcceptsModifier(ModifierKeys modifiers)
            {
                return false;
            }

            public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
            {
                graph.ZoomToFit();
            }

            #endregion
        }

        /// <summary>
        /// Base for drag pans. A null orientation pans both axes, and Horizontal or Vertical pans
        /// only that axis.
        /// </summary>
        private abstract class PanDragInteraction : GraphInteraction
        {
            private readonly Orientation? _orientation;

            protected PanDragInteraction(Orientation? orientation)
            {
                _orientation = orientation;
            }

            #region GraphInteraction Overrides

            /// <summary>
            /// Gets an orientation if the interaction restricts to a specific orientation.
            /// If this is <c>null</c> then the interaction works in both directions.
            /// </summary>
            public sealed override Orientation? Orientation
            {
                get { return _orientation; }
            }

            public sealed override GraphInteractionTriggers Triggers
            {
                // Fires only on MouseMove, and Execute does nothing unless the left button is
                // down, so moving without a press does not pan.
                get { return GraphInteractionTriggers.MouseMove; }
            }

            public sealed override bool AcceptsModifier(ModifierKeys modifiers)
            {
                // Accepts only Control held alone.
                return modifiers == ModifierKeys.Control;
            }

            public sealed override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
            {
                if (args.IsMouseLeftButtonDown)
                {
                    // Pans from the last mouse position rather than from the drag start. Each move
                    // event therefore applies only the step since the previous event, and the
                    // steps add up over the drag.
                    Execute(graph, args, args.LastMousePosition, args.DragEnd);
                }
            }

            #endregion

            protected virtual void Execute(IInteractiveGraph graph, GraphInteractionArgs args, Point lastMousePosition, Point dragEnd)
            {
                var startPoint = graph.ScreenToRelative(lastMousePosition);
                var endPoint = graph.ScreenToRelative(dragEnd);

                // Start minus end, so the content follows the mouse. Moving right from 0.4 to 0.5
                // gives -0.1.
                var panHorizontal = startPoint.X - endPoint.X;
                var panVertical = startPoint.Y - endPoint.Y;

                // Horizontal and vertical pans use the single-axis overload, so the other axis is
                // never passed to the graph.
                if (_orientation.HasValue)
                {
                    switch (_orientation.Value)
                    {
                        case System.Windows.Controls.Orientation.Horizontal:
                            graph.Pan(System.Windows.Controls.Orientation.Horizontal, panHorizontal);
                            break;
                        case System.Windows.Controls.Orientation.Vertical:
                            graph.Pan(System.Windows.Controls.Orientation.Vertical, panVertical);
                            break;
                    }                    
                }
                else
                {
                    // With a null orientation, both offsets are applied together.
                    graph.Pan(panHorizontal, panVertical);
                }
            }
        }

        private sealed class PanInteraction : PanDragInteraction
        {
            private PanInteraction() : base(null)
            {
            }

            public static readonly GraphInteraction Instance = new PanInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "Pan"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.Pan; }
            }

            public override System.Windows.Input.Cursor ActiveCursor
            {
                get { return NICursors.PanPressed; }
            }

            #endregion
        }

        private class PanHorizontalInteraction : PanDragInteraction
        {
            private PanHorizontalInteraction() : base(System.Windows.Controls.Orientation.Horizontal)
            {
            }

            public static readonly GraphInteraction Instance = new PanHorizontalInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "PanHorizontal"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.PanHorizontal; }
            }

            public override System.Windows.Input.Cursor ActiveCursor
            {
                get { return NICursors.PanHorizontalPressed; }
            }

            #endregion

            protected override void Execute(IInteractiveGraph graph, GraphInteractionArgs args, Point lastMousePosition, Point dragEnd)
            {
                // Both Y values are set equal before conversion to relative coordinates, so the
                // two points share a Y and the vertical offset they produce is not used.
                lastMousePosition.Y = dragEnd.Y = 0.0; // zero-out movement in other direction
                base.Execute(graph, args, lastMousePosition, dragEnd);
            }
        }

        private class PanVerticalInteraction : PanDragInteraction
        {
            private PanVerticalInteraction() : base(System.Windows.Controls.Orientation.Vertical)
            {
            }

            public static readonly GraphInteraction Instance = new PanVerticalInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "PanVertical"; }
            }

            public override System.Windows.Input.Cursor Cursor
            {
                get { return NICursors.PanVertical; }
            }

            public override System.Windows.Input.Cursor ActiveCursor
            {
                get { return NICursors.PanVerticalPressed; }
            }

            #endregion

            protected override void Execute(IInteractiveGraph graph, GraphInteractionArgs args, Point lastMousePosition, Point dragEnd)
            {
                // Both X values are set equal before conversion, so the two points share an X and
                // only the vertical offset is passed to the graph.
                lastMousePosition.X = dragEnd.X = 0.0; // zero-out movement in other direction
                base.Execute(graph, args, lastMousePosition, dragEnd);
            }
        }
    }
}
