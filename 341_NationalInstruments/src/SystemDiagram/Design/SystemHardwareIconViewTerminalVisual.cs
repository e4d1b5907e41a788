using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides Visual bounds for the Hardware Icon View for wiring
    /// </summary>
    internal sealed class SystemHardwareIconViewTerminalVisual : FrameworkElement
    {
        private UIPosition _mousePosition;
        private SystemHardwareIconViewModel _iconViewModel;
        private WiringTool _tool;

        /// <summary>
        /// Provide an overlay on top of the hardware icon view to help with wiring
        /// </summary>
        /// <param name="iconViewModel">The View Model of the Icon View</param>
        /// <param name="mousePosition">The current position of the mouse</param>
        /// <param name="wiringTool">The current wiring tool</param>
        internal SystemHardwareIconViewTerminalVisual(SystemHardwareIconViewModel iconViewModel, UIPosition mousePosition, WiringTool wiringTool)
        {
            this._mousePosition = mousePosition;
            this._iconViewModel = iconViewModel;
            this._tool = wiringTool;
            MouseMove += SystemHardwareIconViewTerminalVisual_MouseMove;
            MouseDown += SystemHardwareIconViewTerminalVisual_MouseDown;
            Unloaded += SystemHardwareIconViewTerminalVisual_Unloaded;
        }

        /// <summary>
        /// Dropping the tool and view model on unload releases them, so every other member assumes
        /// the visual is loaded; after this, mouse handlers and OnRender would dereference null.
        /// </summary>
        private void SystemHardwareIconViewTerminalVisual_Unloaded(object sender, RoutedEventArgs e)
        {
            _tool = null;
            _iconViewModel = null;
            _mousePosition = UIPosition.InvalidPosition;
        }

        /// <summary>
        /// Gets the selection fill brush to highlight where the points are.
        /// </summary>
        public Brush SelectionFill
        {
            get
            {
                return SystemHardwareWiringConstants.TerminalPaddingBrush;
            }
        }

        private void SystemHardwareIconViewTerminalVisual_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // The mouse is measured against the edit panel, because GetClosestPointOnBoundary
            // converts that position into model coordinates through the same panel.
            var mouseUIPosition = new UIPosition(_tool.WiringToolViewModel.Designer.EditPanel, e);
            TerminalSide side;
            var closestTerminalPoint = GetClosestPointOnBoundary(mouseUIPosition, out side);

            // A wire is already in progress, so this click finishes or extends it at the snapped
            // edge point instead of starting a new one.
            if (_tool.WiringToolViewModel.InWireOperation)
            {
                var uiPosition = DesignerSurfaceProperties.TranslateToUIPosition(_tool.WiringToolViewModel.Designer.EditPanel, closestTerminalPoint);
                e.Handled = _tool.WiringToolViewModel.ProcessPreviewLeftButtonDown(uiPosition);
                return;
            }

            var iconVisual = _tool.Designer.TryGetVisualForModel(_iconViewModel.Element);
            var sourceDiagram = (_iconViewModel.Element as Wireable).OwningDiagram;
            DiagramPoint startDiagramPoint = new DiagramPoint(sourceDiagram, closestTerminalPoint);

            // Create the wire if there is only one unwired terminal
            if (_iconViewModel.Hardware.Terminals.Count((t) => !t.Connected) == 1)
            {
                _tool.WiringToolViewModel.StartWiring(iconVisual, (WireableTerminal)_iconViewModel.Hardware.Terminals.First((t) => !t.Connected), startDiagramPoint, startDiagramPoint, false);
            }
            else
            {
                _tool.WiringToolViewModel.StartWiring(iconVisual, null, startDiagramPoint, startDiagramPoint, false);
            }

            // The event is marked handled so that the designer's own tools below do not also react
            // to this click.
            e.Handled = true;
        }

        private void SystemHardwareIconViewTerminalVisual_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // Draw the preview wire
            if (_tool.WiringToolViewModel.InWireOperation)
            {
                var mouseUIPosition = new UIPosition(_tool.WiringToolViewModel.Designer.EditPanel, e);
                TerminalSide side;
                var closestTerminalPoint = GetClosestPointOnBoundary(mouseUIPosition, out side);
                var uiPosition = DesignerSurfaceProperties.TranslateToUIPosition(_tool.WiringToolViewModel.Designer.EditPanel, closestTerminalPoint);
                e.Handled = _tool.WiringToolViewModel.ProcessPreviewMouseMove(uiPosition);
            }
        }

        /// <summary>
        /// Updates the mouse position and redraws the visual.
        /// </summary>
        /// <param name="newPosition">The new mouse position.</param>
        internal void UpdatePosition(UIPosition newPosition)
        {
            _mousePosition = newPosition;
            InvalidateVisual();
        }

        /// <summary>
        /// Renders the highlighted wire connection point.
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            TerminalSide side;
            // Nothing is drawn when the mouse position was cleared or falls outside the padded
            // icon area, because both give an invalid point.
            if (_mousePosition != UIPosition.InvalidPosition && GetClosestPointOnBoundary(_mousePosition, out side) != SMPoint.InvalidSMPoint)
            {
                var nineGridData = new NineGridData();
                nineGridData.VectorSource = SystemDiagramDesignImages.ClickHandle.Value;

                var zoom = (float)_tool.Designer.WindowZoom;
                var scaleTransform = new ScaleTransform(zoom, zoom);
                RotateTransform rotateTransform;
                // Top and bottom edges rotate the handle a quarter turn, so it lies along the
                // horizontal edge; left and right use it as it stands.
                if (side == TerminalSide.Top || side == TerminalSide.Bottom)
                {
                    rotateTransform = new RotateTransform(270.0);
                }
                else
                {
                    rotateTransform = new RotateTransform(0);
                }

                // The padding rectangle is the handle image scaled by the zoom, plus 6 across and 2 down.
                var rectangleWidth = 6 + nineGridData.ImageSize.Width * zoom;
                var rectangleHeight = 2 + nineGridData.ImageSize.Height * zoom;

                // Pushes and pops must stay paired. The rotation wraps both the padding rectangle
                // and the scaled handle, and the scale applies only to the handle image.
                drawingContext.PushTransform(rotateTransform);
                drawingContext.DrawRectangle(SelectionFill, null, new Rect(-3, -1, rectangleWidth, rectangleHeight));
                drawingContext.PushTransform(scaleTransform);
                RenderData.Render(PlatformVisual.NullVisual, drawingContext, nineGridData, new Size(nineGridData.VectorSource.Width, nineGridData.VectorSource.Height));

                drawingContext.Pop();
                drawingContext.Pop();
            }
        }

        /// <summary>
        /// Returns InvalidSMPoint with side None when the position lies outside the icon bounds
        /// padded by 5 model units on each side.
        /// </summary>
        internal SMPoint GetClosestPointOnBoundary(UIPosition position, out TerminalSide side)
        {
            var mousePosition = DesignerSurfaceProperties.GetAsModelPosition(position, _tool.WiringToolViewModel.Designer.EditPanel).Point;
            var bounds = _iconViewModel.Bounds;
            SMPoint closestPoint = SMPoint.InvalidSMPoint;
            side = TerminalSide.None;

            // Inflating by 10 and then offsetting by -5 gives 5 units of slack on every side. For
            // example, bounds (0,0,100,50) become roughly (-5,-5,110,60), assuming Inflated grows
            // only the size.
            var termBounds = bounds.Inflated(10, 10);
            termBounds.OffsetBy(-5, -5);
            if (termBounds.Contains(mousePosition))
            {
                // While a wire starts from a moveable terminal on this icon, the preview stays
                // snapped to that terminal's centre rather than following the mouse around the
                // edge.
                var startTerminal = _tool.WiringToolViewModel.WiringContext?.StartTerminal as MoveableTerminal;
                if (startTerminal != null && _iconViewModel.Hardware.Terminals.Any(t => ReferenceEquals(t, startTerminal)))
                {
                    // Mouse over the icon view on a terminal, return where the terminal is on the icon view
                    side = startTerminal.Side;
                    // Terminal bounds are relative to the icon, so the icon's top-left is added to
                    // get a diagram position.
                    closestPoint = startTerminal.Bounds.Center + bounds.TopLeft();
                }
                else
                {
                    // Mouse over the icon view, but not on a terminal, return the closest spot the terminal can be directly part of the icon view
                    closestPoint = SystemDiagramWiringHelper.GetAvailableTerminalPosition(bounds, _iconViewModel.Hardware.Terminals, mousePosition, out side);
                }
            }

            return closestPoint;
        }

        internal SMSize GetDesiredSize(TerminalSide side)
        {
            // The size is 4 across the edge and 8 along it. Left and right edges give 4 wide by 8
            // tall, and top and bottom give 8 wide by 4 tall.
            var desired = 4f;
            var nonDesired = 8f;

            if (side == TerminalSide.Right || side == TerminalSide.Left)
            {
                return new SMSize(desired, nonDesired);
            }
            else
            {
                return new SMSize(nonDesired, desired);
            }
        }
    }
}
