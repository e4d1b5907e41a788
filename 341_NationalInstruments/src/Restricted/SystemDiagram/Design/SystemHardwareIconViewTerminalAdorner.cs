/*
 * Shows one click-handle terminal on a hardware icon while the wiring tool hovers it, adding and
 * removing that handle as the mouse moves. UpdateLastMousePosition converts the mouse to model
 * space and tests it against a band around the icon edge; outside the band, near the icon's centre
 * lines, or during a wire operation, it removes the handle, and otherwise it records the position,
 * creates the handle if there is none, moves it and re-arranges it. GetTerminalVisualRect places
 * the handle on the side of the boundary point nearest the recorded position, scaled by the
 * designer zoom. TerminalVisual is reset to PlatformVisual.NullVisual whenever the handle is
 * removed, including on unload.
 */
using System.Windows;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    using NationalInstruments.Core.Internal;
    
    public class SystemHardwareIconViewTerminalAdorner : WiringTerminalAdorner
    {
        internal PlatformVisual TerminalVisual { get; private set; }

        /// <summary>
        /// Last mouse position accepted inside the band; CreateTerminal falls back to it and
        /// GetTerminalVisualRect places the handle from it. The constructor seeds it with the
        /// starting position.
        /// </summary>
        private UIPosition _lastMouseMovePosition;

        public SystemHardwareIconViewTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
            : base(adornedElement, tool, mousePosition)
        {
            _lastMouseMovePosition = mousePosition;
            // Unloading removes the handle from the visual children and resets TerminalVisual.
            Unloaded += SystemHardwareIconViewTerminalAdorner_Unloaded;
        }

        private void SystemHardwareIconViewTerminalAdorner_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearAdorners();
        }

        /// <summary>
        /// to determine whether adorners need to be reset (added/removed) depending on mouse hover point
        /// </summary>
        /// <param name="position">current mouse position</param>
        public override void UpdateLastMousePosition(UIPosition position)
        {
            // The adorned element's view model is expected to be a SystemHardwareIconViewModel;
            // any other view model makes the as-cast null and reading Bounds throws.
            SMRect iconBounds = (WiringTool.Designer.TryGetViewModelForView(AdornedElement) as SystemHardwareIconViewModel).Bounds;
            // for hardware, UI position is in view space, need to transfer to model space first
            SMPoint mousePoint = position.GetAsModelPosition(Designer.EditPanel).Point;
            // Inflation to create a sweet spot
            SMRect innerSweetSpot = iconBounds.Inflated(-TerminalConstants.TerminalRadius * 2, -TerminalConstants.TerminalRadius * 2);
            // movement rule: only set into a 'sweet spot' to show the terminals... does not move when the mouse moves
            innerSweetSpot.OffsetBy(2.0, 2.0);
            // The outer band is enlarged by five terminal radii and shifted back by two and a half
            // radii on each axis; SystemHardwareIconViewTerminalVisual.GetClosestPointOnBoundary
            // builds the same rectangle, so the two must be changed together.
            SMRect outerSweetSpot = iconBounds.Inflated(TerminalConstants.TerminalRadius * 5, TerminalConstants.TerminalRadius * 5);
            outerSweetSpot.OffsetBy(-TerminalConstants.TerminalRadius * 2.5, -TerminalConstants.TerminalRadius * 2.5);
            // True within 5 model units of either centre line; for example Top 100 and Height 40
            // give a centre Y of 120, so a mouse Y of 123 hides the handle across a cross-shaped
            // strip through the icon.
            bool inMiddle = System.Math.Abs(iconBounds.Height * 0.5f + iconBounds.Top - mousePoint.Y) <= 5f ||
                System.Math.Abs(iconBounds.Width * 0.5f + iconBounds.Left - mousePoint.X) <= 5f;
            // if wiring in process, use a larger sweet spot
            bool inSweetSpot = WiringTool.WiringToolViewModel.InWireOperation ? outerSweetSpot.Contains(mousePoint) :outerSweetSpot.Contains(mousePoint) && !innerSweetSpot.Contains(mousePoint);

            // click indicator should not popup when hover on cusor area of hardware
            if (inMiddle || !inSweetSpot || WiringTool.WiringToolViewModel.InWireOperation)
            {
                // Clearing also invalidates the adorner when no handle existed.
                ClearAdorners();
                return;
            }

            // Only accepted positions are stored, so the handle is created and placed at the last
            // in-band point.
            _lastMouseMovePosition = position;
            // A handle is created only when none exists; the existing or new handle then receives
            // the position, re-renders, and is re-arranged, with the rectangle
            // ArrangeNodeTerminals returns discarded here.
            CheckAndCreateAdorners();
            (TerminalVisual.AsFrameworkElement as SystemHardwareIconViewTerminalVisual).UpdatePosition(position);
            TerminalVisual.AsFrameworkElement.InvalidateVisual();
            ArrangeNodeTerminals();
        }

        private void CheckAndCreateAdorners()
        {
            if (TerminalVisual == PlatformVisual.NullVisual)
            {
                // InvalidPosition makes CreateTerminal use _lastMouseMovePosition.
                CreateTerminal(UIPosition.InvalidPosition);
            }
        }

        private void ClearAdorners()
        {
            if (TerminalVisual != PlatformVisual.NullVisual)
            {
                // Resetting to NullVisual after removal lets the next CheckAndCreateAdorners build
                // a fresh handle.
                VisualChildren.Remove(TerminalVisual.AsFrameworkElement);
                TerminalVisual = NationalInstruments.Core.PlatformVisual.NullVisual;
            }
            InvalidateVisual();
        }

        protected override void CreateTerminals(UIPosition hackMousePosition)
        {
            CreateTerminal(hackMousePosition);
        }

        private void CreateTerminal(UIPosition hackMousePosition)
        {
            var hardwareIcon = WiringTool.Designer.TryGetViewModelForView(AdornedElement) as SystemHardwareIconViewModel;

            // The given position is used unless it is InvalidPosition, in which case the last
            // accepted mouse position is used.
            TerminalVisual = new SystemHardwareIconViewTerminalVisual(hardwareIcon,
                hackMousePosition != UIPosition.InvalidPosition ? hackMousePosition : _lastMouseMovePosition, WiringTool);
            VisualChildren.Add(TerminalVisual.AsFrameworkElement);
        }

        protected override SMRect ArrangeNodeTerminals()
        {
            Rect terminalVisualRect = GetTerminalVisualRect();
            // With no handle, nothing is arranged and the adorned element's visual rectangle is
            // returned, grown by 2.
            if (TerminalVisual != PlatformVisual.NullVisual) TerminalVisual.AsFrameworkElement.Arrange(terminalVisualRect);

            return (SMRect)terminalVisualRect.Inflated(2, 2);
        }

        private Rect GetTerminalVisualRect()
        {
            Rect rect = AdornedElement.GetVisualRect(this);
            GeneralTransform fromNodeSpace = this.GetAdornerTransform(AdornedElement);
            SystemHardwareIconViewTerminalVisual visual = TerminalVisual.AsFrameworkElement as SystemHardwareIconViewTerminalVisual;
            TerminalSide side;
            SMPoint location = new SMPoint();
            Rect terminalVisualRect;

            if (visual != null)
            {
                double zoom = WiringTool.Designer.WindowZoom;
                const int ICON_PADDING = 2;
                // Visual's walking range
                SMRect bounds = (this.AdornedElement as SystemHardwareControl).HardwareViewModel.Hardware.Bounds;
                var point = visual.GetClosestPointOnBoundary(_lastMouseMovePosition, out side).OffsetBy(-bounds.X, -bounds.Y);
                point = (SMPoint)fromNodeSpace.Transform(point);
                // The desired size is 4 by 8 for Start and Stop and 8 by 4 for Up and Down,
                // multiplied by zoom for the final rectangle.
                SMSize desired = visual.GetDesiredSize(side);
                double width = desired.Width * zoom;
                double height = desired.Height * zoom;

                // Example for Start at zoom 2 with point (100, 50): X = 100 − 4·2 + 2·2 = 96 and Y
                // = 50 − 8·0.5·2 = 42, giving a rectangle of 8 by 16 at (96, 42); for any other
                // side value the location stays at the origin.
                switch (side)
                {
                    case TerminalSide.Start:
                        location.X = point.X - desired.Width * (float)zoom;
                        location.Y = point.Y - (desired.Height * 0.5f * (float)zoom);
                        location.X += ICON_PADDING * (float)zoom;
                        break;
                    case TerminalSide.Stop:
                        location.Y = point.Y - (desired.Height * 0.5f * (float)zoom);
                        location.X = point.X - ICON_PADDING * (float)zoom;
                        break;
                    case TerminalSide.Down:
                        location.X = point.X - desired.Width * 0.5f * (float)zoom;
                        location.Y = point.Y + ICON_PADDING * (float)zoom;
                        break;
                    case TerminalSide.Up:
                        location.X = point.X - (desired.Width * 0.5f * (float)zoom);
                        location.Y = point.Y + (desired.Height * (float)zoom);
                        location.Y -= ICON_PADDING * (float)zoom;
                        break;
                }

                terminalVisualRect = new Rect(location.X, location.Y, width, height);
            }
            else
            {
                terminalVisualRect = rect;
            }
            return terminalVisualRect;
        }

        protected override System.Drawing.SizeF MeasureNodeTerminals(System.Drawing.SizeF availableSize)
        {
            // The measured size is the icon's bounds plus 2 in each dimension, with the same view
            // model cast as in UpdateLastMousePosition.
            SystemHardwareIconViewModel hardwareIcon = WiringTool.Designer.TryGetViewModelForView(AdornedElement) as SystemHardwareIconViewModel;
            return new System.Drawing.SizeF(
                hardwareIcon.Bounds.Width + 2f,
                hardwareIcon.Bounds.Height + 2f);
        }
    }
}
