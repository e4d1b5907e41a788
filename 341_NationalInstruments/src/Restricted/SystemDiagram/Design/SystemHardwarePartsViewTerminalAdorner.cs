using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Adorner for the Terminals Parts View
	/// </summary>
	internal class SystemHardwarePartsViewTerminalAdorner : WiringTerminalAdorner
	{
		private DiagramCanvas RootDiagramCanvas
		{
			get { return (DiagramCanvas)Designer.EditPanel; }
		}

		/// <summary>
		/// Create a Parts View Terminal Adorner
		/// </summary>
		public SystemHardwarePartsViewTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition hackMousePosition)
			: base(adornedElement, tool, hackMousePosition)
		{
			// Null when the adorned visual's model is not SystemHardware; the members below
			// dereference it without checking, so this adorner assumes SystemHardware.
			_systemHardware = DesignerNodeHelpers.GetModelForVisual(adornedElement) as SystemHardware;
		}

		/// <summary>
		/// Whether a wire operation can stop at a terminal.
		/// </summary>
		protected override bool CanWireTo(DesignerEditControlViewModel designer, WireableTerminal terminal)
		{
			bool canWireTo = base.CanWireTo(designer, terminal);

			MoveableTerminal moveableTerminal = terminal as MoveableTerminal;
			if (moveableTerminal == null)
			{
				// Terminals that cannot move keep the base rule unchanged.
				return canWireTo;
			}

			// this might return false if the wiring operation is starting.
			bool isAssociatedSystemHardwareVisible = moveableTerminal.IsAssociatedSystemHardwareVisible;
			// Evaluated even when the hardware is visible, so the wiring tool is always queried
			// here.
			bool wiringOperationCanEndOnTerminal = WiringOperationCanEndOnTerminal(terminal);
			// A moveable terminal whose hardware is hidden accepts a wire only while a wire
			// operation is running and the context allows ending on it.
			return canWireTo && (isAssociatedSystemHardwareVisible || wiringOperationCanEndOnTerminal);
		}

		private bool WiringOperationCanEndOnTerminal(WireableTerminal terminal)
		{
			var wiringTool = WiringTool.WiringToolViewModel;
			return wiringTool.InWireOperation && SystemDiagramWiringHelper.WiringCanEndOnTerminal(terminal, wiringTool.WiringContext);
		}

		/// <summary>
		/// Updates the Terminal Position. And whether its showing outside the node or inside it.
		/// </summary>
		public override void UpdateTerminalPosition(UIPosition position)
		{
			var currentTerminalPosition = position.GetAsModelPosition(RootDiagramCanvas).Point;
			SMRect hardwareBounds = _systemHardware.Bounds;

			// The vertical midline of the hardware decides the docking side; e.g. Left 100 and
			// Width 40 give 120, so a pointer at X 119 docks left.
			float lineXValueForTerminalDecider = hardwareBounds.Left + hardwareBounds.Width / 2;
			var terminalDockingLeft = currentTerminalPosition.X < lineXValueForTerminalDecider;
			// Redraw only when the side flips, not on every pointer move.
			if (_terminalDockingLeft != terminalDockingLeft)
			{
				_terminalDockingLeft = terminalDockingLeft;
				InvalidateVisual();
			}
		}

		#region Parts View behavior

		// Parent = the System Hardware. "Covers" the terminal.
		private readonly SystemHardware _systemHardware;
		// True while the terminal is on the left side of the hardware.
		private bool _terminalDockingLeft = true;

		/// <summary>
		/// Picks the terminal that's being created by the wire. We cover the MDT so the terminal is always on the DesignerTerminalControl side (Left or Right)
		/// </summary>
		protected override TerminalSide GetTerminalSide(WireableTerminal terminal)
		{
			// Always Right, so GetAdjustedArrangeRect takes its own branch rather than the base
			// placement.
			return TerminalSide.Right;
		}

		/// <summary>
		/// Gets the terminal's hotspot. The X Value is decided (Left or Right) and the Y value is half the height of the terminal.
		/// </summary>
		protected override SMPoint GetTerminalHotspot(WireableTerminal terminal)
		{

			// X is 0 so the left or right offset comes from GetAdjustedArrangeRect; only Y follows
			// the terminal.
			return new SMPoint(0, terminal.Hotspot.Y);
		}

		/// <summary>
		/// Updates the for moused over terminal.
		/// </summary>
		/// <param name="mouseOver">The mouse over.</param>
		/// <param name="position">The position.</param>
		protected override void UpdateMouseOverTerminal(Element mouseOver, UIPosition position)
		{
			var mouseOverTerminal = mouseOver as WireableTerminal;
			// If the mouse is over a terminal associated with this visual...
			if (mouseOverTerminal != null)
			{
				// Get the terminal position in terms of the canvas (like in UpdateTerminalPosition).
				SMPoint newTerminalPosition = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(mouseOverTerminal,
					_terminalDockingLeft);
				// Replaces the pointer position with the docked hotspot so the preview snaps to
				// the padded handle on the chosen side.
				position = DesignerSurfaceProperties.TranslateToUIPosition(RootDiagramCanvas,
					newTerminalPosition + _systemHardware.TopLeft);

				// go ahead and preview an end to this wire
				if (MouseOverTerminal == mouseOverTerminal && Connectable.Terminals.Count() == 1)
				{
					// Only when the pointer stays on the same terminal and the connectable has
					// exactly one terminal is the end previewed directly.
					WiringTool.WiringToolViewModel.PreviewEndWiringOnTerminal(mouseOverTerminal, position);
				}
				else
				{
					// If the mouse is over the adorned visual, create a virtual terminal.
					base.UpdateMouseOverTerminal(mouseOver, position);
				}
			}
		}

		/// <summary>
		/// Processes the mouse leftbutton down.
		/// </summary>
		/// <param name="originalSource">The original source.</param>
		/// <param name="position">The position.</param>
		public override void ProcessMouseLeftButtonDown(object originalSource, UIPosition position)
		{
			Element terminalAsElement = GetTerminalFromPosition(originalSource, position);
			if (terminalAsElement != null)
			{
				var terminal = terminalAsElement as WireableTerminal;
				if (terminal != null)
				{
					// Same hotspot as the preview, offset by the hardware's top-left into diagram
					// coordinates.
					SMPoint newTerminalPosition = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(terminal, _terminalDockingLeft);
					newTerminalPosition += _systemHardware.TopLeft;
					DiagramPoint position2 = new DiagramPoint(terminal.Diagram, newTerminalPosition);


					var currentWiringOperation = WiringTool.WiringToolViewModel;
					// An existing wiring context means this click ends the wire; otherwise it
					// starts one at the docked point.
					if (currentWiringOperation.WiringContext != null)
					{
						currentWiringOperation.EndWiring(terminal, position2);

					}
					else
					{
						WiringTool.WiringToolViewModel.StartWiring(AdornedElement, terminal, position2, position2, false);
					}
				}
			}
		}


		/// <summary>
		/// Gets the adjusted arrange rect for the Terminal Visual. Makes sure its children are positioned relative to the node (outside) instead of the default. So that 
		/// children aren't covered by a backplate into the node.
		/// </summary>
		public override SMRect GetAdjustedArrangeRect(TerminalSide positioning, SMPoint hotspot, SMSize visualSize)
		{
			if (positioning == TerminalSide.Right)
			{
				// Centres the wider visual on the hardware; e.g. visual 100 wide over hardware 40
				// gives an offset of 30.
				float visualWidthOffset = (visualSize.Width - _systemHardware.Width) / 2;
				float visualHeightOffset = visualSize.Height;
				float zoomScale = (float)Designer.WindowZoom;

				// Offsets are scaled by zoom but the returned size is not, since WPF scales the
				// visual itself.
				float left = hotspot.X - visualWidthOffset * zoomScale;
				float top = hotspot.Y - visualHeightOffset / 2 * zoomScale;

				return new SMRect(left, top, visualSize.Width, visualSize.Height);
			}
			else
			{
				return base.GetAdjustedArrangeRect(positioning, hotspot, visualSize);
			}
		}
		#endregion

	}
}
