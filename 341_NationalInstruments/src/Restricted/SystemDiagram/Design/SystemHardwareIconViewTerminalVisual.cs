/*
 * Draws a click handle on the edge of a hardware icon and starts or continues wiring from it.
 * GetClosestPointOnBoundary converts a UI position to model space and, inside the same outer band
 * the adorner uses, chooses a boundary point and side: from the current wire's start terminal when
 * it is a MoveableTerminal, otherwise from SystemDiagramWiringHelper over the icon's terminals.
 * OnRender draws at the position last set by UpdatePosition. Mouse down starts a wire, or hands
 * the snapped point to a wire operation already in progress; mouse move is passed on only while
 * wiring.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Core.Internal;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Identifiers;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SystemHardwareIconViewTerminalVisual : FrameworkElement
    {
        /// <summary>
        /// Position that OnRender draws at; InvalidPosition suppresses drawing.
        /// </summary>
        private UIPosition _mousePosition;
        private SystemHardwareIconViewModel _iconViewModel;
        private WiringTool _tool;

        internal SystemHardwareIconViewTerminalVisual(SystemHardwareIconViewModel iconViewModel, UIPosition mousePoistion, WiringTool wiringTool)
        {
            _mousePosition = mousePoistion;
            _iconViewModel = iconViewModel;
            _tool = wiringTool;
            MouseMove += SystemHardwareIconViewTerminalVisual_MouseMove;
            MouseDown += SystemHardwareIconViewTerminalVisual_MouseDown;
            this.Unloaded += SystemHardwareIconViewTerminalVisual_Unloaded;
        }

        private void SystemHardwareIconViewTerminalVisual_Unloaded(object sender, RoutedEventArgs e)
        {
            _tool = null;
            _iconViewModel = null;
            // After unload the position is InvalidPosition, so OnRender draws nothing.
            _mousePosition = UIPosition.InvalidPosition;
        }

        public System.Windows.Media.Brush SelectionFill => SystemHardwareWiringConstants.TerminalPaddingBrush;

        private void SystemHardwareIconViewTerminalVisual_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click already handled by another element is left alone.
            if (e.Handled) return;

            UIPosition uiPosition = new UIPosition(_tool.WiringToolViewModel.Designer.EditPanel, e);
            TerminalSide side;
            // The click is snapped to the icon boundary before either branch, so wiring sees the
            // edge point rather than the raw click.
            SMPoint closestPointOnBoundary = GetClosestPointOnBoundary(uiPosition, out side);
            if (_tool.WiringToolViewModel.InWireOperation)
            {
                // The boundary point is turned back into a UI position for the wiring view model,
                // and its return value decides whether the event is handled.
                var position = DesignerSurfaceProperties.TranslateToUIPosition(_tool.WiringToolViewModel.Designer.EditPanel, closestPointOnBoundary);
                e.Handled = _tool.WiringToolViewModel.ProcessPreviewLeftButtonDown(position);
            }
            else
            {
                var center = _tool.Designer.TryGetVisualForModel(_iconViewModel.Element);
                // The icon's element must be a Wireable to supply the diagram for the start point.
                var diagram = (_iconViewModel.Element as Wireable).Diagram;
                var point = new DiagramPoint(diagram, closestPointOnBoundary);
                // Exactly one unconnected terminal is passed as the start terminal; for example
                // with three terminals of which two are connected, the remaining one is used,
                // while zero or several pass null.
                if (_iconViewModel.Hardware.Terminals.Count(t => !t.Connected) == 1)
                {
                    var startTerminal = _iconViewModel.Hardware.Terminals.First(t => !t.Connected) as WireableTerminal;
                    _tool.WiringToolViewModel.StartWiring(center, startTerminal, point, point, false);
                }
                else
                {
                    _tool.WiringToolViewModel.StartWiring(center, null, point, point, false);
                }

                // Marked handled so the click that started the wire does not reach elements below.
                e.Handled = true;
            }
        }

        private void SystemHardwareIconViewTerminalVisual_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Handled) return;

            // Outside a wire operation, moves are left unhandled and continue to other handlers.
            if (_tool.WiringToolViewModel.InWireOperation)
            {
                UIPosition uiPosition = new UIPosition(_tool.WiringToolViewModel.Designer.EditPanel, e);
                TerminalSide side;
                SMPoint closestPointOnBoundary = GetClosestPointOnBoundary(uiPosition, out side);
                UIPosition p = DesignerSurfaceProperties.TranslateToUIPosition(_tool.WiringToolViewModel.Designer.EditPanel, closestPointOnBoundary);
                e.Handled = _tool.WiringToolViewModel.ProcessPreviewMouseMove(p);
            }
        }

        internal void UpdatePosition(UIPosition newPosition)
        {
            _mousePosition = newPosition;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            TerminalSide side;
            // Drawing happens only for a valid position whose snapped point is valid, which
            // requires the mouse to be inside the outer band; the side from that call sets the
            // rotation.
            if (_mousePosition != UIPosition.InvalidPosition && GetClosestPointOnBoundary(_mousePosition, out side) != SMPoint.InvalidSMPoint)
            {
                NineGridData data = new NineGridData();
                data.VectorSource = SystemDiagramDesignImages.ClickHandle.Value;
                float zoom = (float)_tool.Designer.WindowZoom;
                ScaleTransform scale = new ScaleTransform(zoom, zoom);
                RotateTransform rotate;
                if (side == TerminalSide.Up || side == TerminalSide.Down)
                {
                    // Up and Down rotate the drawing by 270 degrees and Start and Stop leave it
                    // unrotated, matching GetDesiredSize swapping width and height between those
                    // sides.
                    rotate = new RotateTransform(270);
                }
                else
                {
                    rotate = new RotateTransform(0);
                }
                // The background is sized from the handle image scaled by the window zoom.
                float backgroundWidth = (6 + data.ImageSize.Width * zoom);
                float backgroundHeight = 2 + data.ImageSize.Height * zoom;

                // The rotation is pushed before the rectangle and the scale after it, so the
                // background is rotated but not scaled; the two Pops undo them in reverse order.
                drawingContext.PushTransform(rotate);
                drawingContext.DrawRectangle(SelectionFill, null, new Rect(-3, -1, backgroundWidth, backgroundHeight));
                drawingContext.PushTransform(scale);
                // The image is rendered at its vector source's own size, and the pushed scale
                // supplies the zoom.
                Core.RenderData.Render(NationalInstruments.Core.PlatformVisual.NullVisual, drawingContext, data, new System.Windows.Size(data.VectorSource.Width, data.VectorSource.Height));
                drawingContext.Pop();
                drawingContext.Pop();
            }
        }

        internal SMPoint GetClosestPointOnBoundary(UIPosition position, out TerminalSide side)
        {
            SMPoint mousePoint = position.GetAsModelPosition(
                this._tool.WiringToolViewModel.Designer.EditPanel).Point;

            var bounds = _iconViewModel.Bounds;

            // Outside the outer band the point stays InvalidSMPoint and side stays −1, which is
            // not one of the named sides.
            SMPoint ambiguousTerminalPosition = SMPoint.InvalidSMPoint;
            side = (TerminalSide)(-1);

            // Inflation to create a sweet spot
            SMRect innerSweetSpot = bounds.Inflated(-TerminalConstants.TerminalRadius * 2, -TerminalConstants.TerminalRadius * 2);
            // movement rule: only set into a 'sweet spot' to show the terminals... does not move when the mouse moves
            innerSweetSpot.OffsetBy(2.0, 2.0);
            // Same band as the adorner's UpdateLastMousePosition, so the handle is drawn exactly
            // where the adorner keeps it.
            SMRect outerSweetSpot = bounds.Inflated(TerminalConstants.TerminalRadius * 5, TerminalConstants.TerminalRadius * 5);
            outerSweetSpot.OffsetBy(-TerminalConstants.TerminalRadius * 2.5, -TerminalConstants.TerminalRadius * 2.5);

            if (outerSweetSpot.Contains(mousePoint))
            {
                if (this._tool.WiringToolViewModel.WiringContext?.StartTerminal is MoveableTerminal terminal)
                {
                    // use startTerminal's side and wireableTerminal.Bounds
                    side = terminal.Side;
                    // While wiring from a MoveableTerminal, its side and position are reused;
                    // adding the icon's top-left to the terminal's centre gives a model-space
                    // point.
                    ambiguousTerminalPosition = terminal.Bounds.Center + bounds.TopLeft();
                }
                else
                {
                    // calculate between 4 sides the ambiguousTerminalPosition
                    ambiguousTerminalPosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(bounds, _iconViewModel.Hardware.Terminals, mousePoint, out side);
                }
            }
            return ambiguousTerminalPosition;
        }

        internal SMSize GetDesiredSize(TerminalSide side)
        {
            // Start and Stop give 4 by 8; Up, Down and any other value, including −1, give 8 by 4.
            float width = 4;
            float height = 8;
            if (side == TerminalSide.Start || side == TerminalSide.Stop)
            {
                return new SMSize(width, height);
            }
            else
            {
                return new SMSize(height, width);
            }
        }
    }
}
