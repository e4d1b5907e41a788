using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides information to determine how a mouse action should be interpreted in a particular layer of the <see cref="LayeredGraph"/>.
	/// </summary>
	public sealed class GraphInteractionArgs
	{
		/// <summary>
		/// Gets a value indicating whether the left mouse button is being pushed down during drag operation.
		/// </summary>
		public bool IsMouseLeftButtonDown
		{
			// Any mouse action other than None counts as the left button being down, so this flag
			// and MouseAction can never disagree.
			get { return MouseAction != PlotAreaMouseAction.None; }
		}

		/// <summary>
		/// Gets the mouse action of the input event.
		/// </summary>
		public PlotAreaMouseAction MouseAction { get; private set; }

		/// <summary>
		/// Gets the interaction visual in the <see cref="LayeredGraph"/> that should be modified.
		/// </summary>
		public FrameworkElement InteractionVisual { get; private set; }

		/// <summary>
		/// Gets the size of the plot area panel.
		/// </summary>
		public Size PlotAreaSize { get; private set; }

		/// <summary>
		/// Gets or sets the cursor to be used while the mouse is in the plot area panel.
		/// </summary>
		public System.Windows.Input.Cursor ActiveCursor { get; set; }

		/// <summary>
		/// Gets the point where the mouse left button was pushed down to start the drag operation.
		/// </summary>
		public Point DragStart { get; private set; }

		/// <summary>
		/// Gets the point where the drag operation ends.
		/// </summary>
		public Point DragEnd { get; private set; }

		/// <summary>
		/// Gets the previous mouse position.
		/// </summary>
		public Point LastMousePosition { get; private set; }

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="GraphInteractionArgs"/>.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents the current <see cref="GraphInteractionArgs"/>.</returns>
		public override string ToString()
		{
			return "{0}: MouseAction={1}, DragStart={2}, DragEnd={3}".FormatWithCurrentCulture(GetType().GetDisplayName(), MouseAction, DragStart, DragEnd);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphInteractionArgs"/> class.
		/// </summary>
		/// <param name="mouseAction">Mouse action of the input event.</param>
		/// <param name="interactionVisual">Interaction visual in the <see cref="LayeredGraph" /> to be modified.</param>
		/// <param name="plotAreaSize">The size of the plot area panel.</param>
		/// <param name="dragStart">Point where the mouse left button was pushed down to start the drag operation.</param>
		/// <param name="dragEnd">Point where the drag operation ends.</param>
		/// <param name="lastMousePosition">Previous mouse position.</param>
		public GraphInteractionArgs(
			PlotAreaMouseAction mouseAction,
			FrameworkElement interactionVisual,
			Size plotAreaSize,
			Point dragStart,
			Point dragEnd,
			Point lastMousePosition)
		{
			// Undefined enum values and a null visual are rejected before any property is
			// assigned, so an instance always has a defined action and a non-null visual.
			mouseAction.ValidateIsDefined(nameof(mouseAction));
			interactionVisual.ValidateNotNull(nameof(interactionVisual));
			MouseAction = mouseAction;
			InteractionVisual = interactionVisual;
			PlotAreaSize = plotAreaSize;
			DragStart = dragStart;
			DragEnd = dragEnd;
			LastMousePosition = lastMousePosition;
		}
	}
}
