using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents an adorner associated with a Connectable in the system diagram's Parts view. This is used for wiring operations.
    /// </summary>
    internal sealed class SystemHardwarePartsViewTerminalAdorner : WiringTerminalAdorner
    {
        /// <summary>
        /// Initializes a new instance of the SystemHardwarePartsViewTerminalAdorner class.
        /// </summary>
        /// <param name="adornedElement">The visual to be decorated by this adorner.</param>
        /// <param name="tool">The wiring tool.</param>
        public SystemHardwarePartsViewTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition hackMousePosition)
            : base(adornedElement, tool, hackMousePosition)
        {
            // This is null when the adorned visual's model is not SystemHardware, and the members
            // that read the hardware's bounds or position would then fail.
            _systemHardware = DesignerNodeHelpers.GetModelForVisual(adornedElement) as SystemHardware;
        }

        private DiagramCanvas RootDiagramCanvas => (DiagramCanvas)Designer.EditPanel;

        /// <summary>
        /// Determines whether is connectable to the specified Element.
        /// </summary>
        /// <param name="designer">The designer.</param>
        /// <param name="terminal">The terminal.</param>
        /// <returns>
        /// <c>true</c> if this instance can wire to the specified terminal;
        /// otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanWireTo(DesignerEditControlViewModel designer, WireableTerminal terminal)
        {
            var wiringEnablesAndVisibilityRequirementsSatisfied = base.CanWireTo(designer, terminal);
            // Terminals that cannot move keep only the base enable and visibility checks.
            if (!(terminal is MoveableTerminal wireStartTerminal))
            {
                return wiringEnablesAndVisibilityRequirementsSatisfied;
            }

            var systemHardwareComponentVisible = wireStartTerminal.IsAssociatedSystemHardwareVisible;
            var canWiringEndOnTerminal = WiringOperationCanEndOnTerminal(terminal);

            //Even though we don't show unassociated software parts, we still support
            //wire destinations within the parts view since they're used in the overview view as well.
            return wiringEnablesAndVisibilityRequirementsSatisfied && (systemHardwareComponentVisible || canWiringEndOnTerminal);
        }

        private bool WiringOperationCanEndOnTerminal(WireableTerminal terminal)
        {
            var viewModel = WiringTool.WiringToolViewModel;
            // Outside a wire operation this is false, so hidden hardware terminals never take a
            // wire then.
            return viewModel.InWireOperation && SystemDiagramWiringHelper.WiringCanEndOnTerminal(terminal, viewModel.WiringContext);
        }

        /// <summary>
        /// Sets the position of the terminal without rendering its visual.
        /// </summary>
        /// <param name="position">The position to apply to the terminal.</param>
        public override void UpdateTerminalPosition(UIPosition position)
        {
            var modelPosition = DesignerSurfaceProperties.GetAsModelPosition(position, RootDiagramCanvas);
            var pt = modelPosition.Point;
            var bounds = _systemHardware.Bounds;
            // The centre is taken in model coordinates, which is why the pointer is converted from
            // UI space first; a part at left 100 and width 80 has its centre at 140.
            var hardwareCenter = bounds.Left + bounds.Width / 2.0f;
            // Compare first so the adorner is redrawn only when the pointer crosses the hardware's
            // horizontal centre, not on every move.
            if (_terminalDockingLeft != (pt.X < hardwareCenter))
            {
                _terminalDockingLeft = pt.X < hardwareCenter;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Starts on the left until the first pointer update picks the nearer side.
        /// </summary>
        private bool _terminalDockingLeft = true;

        /// <summary>
        /// Gets the side of the terminal's owner that this terminal should face.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        protected override TerminalSide GetTerminalSide(WireableTerminal terminal)
        {
            // The adorner always faces right, whichever side it is docked on; docking changes only
            // the hotspot used for hover and clicks.
            return TerminalSide.Right;
        }
        
        /// <summary>
        /// Gets the unrotated hotspot for the specified terminal. It will be
        /// transformed during rendering.
        /// </summary>
        /// <param name="terminal">Terminal for which to obtain hotspot.</param>
        /// <returns></returns>
        protected override SMPoint GetTerminalHotspot(WireableTerminal terminal)
        {
            //Use the parts view hotspot for the y-value. We use the right-side hotspot since that's our docking side.
            return new SMPoint(0, terminal.Hotspot.Y);
        }
        /// <summary>
        /// Updates the mouse over terminal.
        /// </summary>
        /// <param name="mouseOver">The mouse over element.</param>
        /// <param name="position">The position of the mouse.</param>
        protected override void UpdateMouseOverTerminal(Element mouseOver, UIPosition position)
        {
            if (mouseOver is WireableTerminal mouseOverTerminal)
            {
                //This is a bit hacky: we're forcing the system hardware terminal to appear as if 
                //it were hovering over the terminal since there's technically no adorner that
                //corresponds to that location.
                var partsViewHotspot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(mouseOverTerminal, _terminalDockingLeft);
                // The hotspot is relative to the hardware, so its top-left is added before
                // converting to screen space; without it the hover point would sit near the canvas
                // origin.
                position = DesignerSurfaceProperties.TranslateToUIPosition(RootDiagramCanvas, partsViewHotspot + _systemHardware.TopLeft);

                //We need this special case for System System Reference Node start terminals since they live in the
                //System Hardware left aligned instead of right aligned. This means that we need to compute some
                //different hotspots to handle the fact that we're moving a terminal that is both facing left (at the
                //container) as well as towards the right (wired to the mouse adorner)
                if (MouseOverTerminal == mouseOver && Connectable.Terminals.Count() == 1)
                {
                    WiringTool.WiringToolViewModel.PreviewEndWiringOnTerminal(mouseOverTerminal, position);
                    return;
                }

                base.UpdateMouseOverTerminal(mouseOver, position);
            }
        }

        /// <summary>
        /// Processes the left mouse button down event.
        /// </summary>
        /// <param name="originalSource">The original source.</param>
        /// <param name="position">The position.</param>
        public override void ProcessMouseLeftButtonDown(object originalSource, UIPosition position)
        {
            if (GetTerminalFromPosition(originalSource, position) is WireableTerminal terminal)
            {
                var partsViewHotspot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(terminal, _terminalDockingLeft);
                //need to add system hardware position to hotspot so it becomes absolute position in diagram
                partsViewHotspot += _systemHardware.TopLeft;
                var endPoint = new DiagramPoint(terminal.Diagram, partsViewHotspot);

                // A wiring context that is already present means this press finishes a wire;
                // otherwise it starts one, using the same point as both start and end.
                if (WiringTool.WiringToolViewModel.WiringContext != null)
                {
                    WiringTool.WiringToolViewModel.EndWiring(terminal, endPoint);
                }
                else
                {
                    // The new wire is not kept going as a drop-in operation after the press.
                    WiringTool.WiringToolViewModel.StartWiring(AdornedElement, terminal, endPoint, endPoint, dropInWiringOperationContinues: false);
                }
            }
        }

        private readonly SystemHardware _systemHardware;

        /// <summary>
        /// Gets an adjusted layout rect for this adorner in the specified positioning.
        /// </summary>
        /// <param name="positioning">The side positioning of the adorner.</param>
        /// <param name="hotspot">Special property for System Hardware Start Nodes.</param>
        /// <param name="visualSize">The size of the visual.</param>
        /// <returns>
        /// The area where this adorner will be layed out.
        /// </returns>
        public override SMRect GetAdjustedArrangeRect(TerminalSide positioning, SMPoint hotspot, SMSize visualSize)
        {
            if (positioning == TerminalSide.Right)
            {
                //The terminal points to the parts view, so we adjust the center of the layout rect to point to the part view
                //(as opposed to the overview view center)
                var xOffset = (visualSize.Width - _systemHardware.Width) / 2;
                var yOffset = visualSize.Height;
                var zoom = (float)Designer.WindowZoom;
                var left = hotspot.X - xOffset * zoom;
                // Only the vertical half-height is scaled by zoom, so a 20-high visual at zoom 2
                // is raised by 20 to centre it on the hotspot's y-value.
                var top = hotspot.Y - yOffset / 2 * zoom;
                return new SMRect(
                    left,
                    top,
                    visualSize.Width,
                    visualSize.Height);
            }

            // Every side other than Right keeps the base layout, because only the right side
            // points into the parts view.
            return base.GetAdjustedArrangeRect(positioning, hotspot, visualSize);
        }
    }
}
