using System;

// Written new: the designer's enumerations that no part of the tree declares, with the members its
// tools and adorners name.
namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>How palette items are laid out.</summary>
	public enum PaletteLayout
	{
		/// <summary>In columns.</summary>
		Vertical,
		/// <summary>In rows.</summary>
		Horizontal
	}

	/// <summary>How a placement ended.</summary>
	public enum PlacementStatus
	{
		/// <summary>The item was placed.</summary>
		Placed,
		/// <summary>The item was placed and the tool places another.</summary>
		PlacedContinue,
		/// <summary>A helper tool finished the placement.</summary>
		HelperToolFinished,
		/// <summary>The placement was cancelled.</summary>
		Cancelled
	}

	/// <summary>The state of the placement tool.</summary>
	public enum PlacementToolState
	{
		/// <summary>Nothing is being placed.</summary>
		None,
		/// <summary>An item follows the pointer.</summary>
		Placing,
		/// <summary>A placed item is being sized.</summary>
		Sizing,
		/// <summary>A helper tool took control.</summary>
		ControlCeded,
		/// <summary>An item waits to be placed but the tool is not active.</summary>
		InactivePlacement
	}

	/// <summary>How elements may be moved into a diagram from another.</summary>
	public enum ReparentingStyle
	{
		/// <summary>Never.</summary>
		Disabled,
		/// <summary>While dragging.</summary>
		Interactive,
		/// <summary>Only when dropped.</summary>
		OnDrop,
		// The names the VI model's panels (050) give the same styles: a canvas reparents as it is dragged over,
		// a grouped panel only on the drop (its arrow shows where).
		EvenOdd = Interactive, Canvas = Interactive, DirectionalArrow = OnDrop
	}

	/// <summary>Why a selection is serialized.</summary>
	public enum SerializationReason
	{
		/// <summary>Copied to the clipboard.</summary>
		Copy,
		/// <summary>Cut to the clipboard.</summary>
		Cut,
		/// <summary>Dragged with the control key held: a copy.</summary>
		CtrlDrag,
		/// <summary>Copied for the program's own merge, not the clipboard (the data-log experiment's, 128).</summary>
		Transient
	}

	/// <summary>The edges a snapping move or resize changes.</summary>
	[Flags]
	public enum SizeMoveTypes
	{
		/// <summary>The element moves.</summary>
		Move = 0,
		/// <summary>The left edge.</summary>
		SizeLeft = 1,
		/// <summary>The top edge.</summary>
		SizeTop = 2,
		/// <summary>The right edge.</summary>
		SizeRight = 4,
		/// <summary>The bottom edge.</summary>
		SizeBottom = 8
	}

	/// <summary>Where a terminal's visual stands next to the terminal.</summary>
	public enum TerminalVisualPositioning
	{
		/// <summary>To its left.</summary>
		LeftOf,
		/// <summary>Above it.</summary>
		Above,
		/// <summary>To its right.</summary>
		RightOf,
		/// <summary>Below it.</summary>
		Below
	}

	/// <summary>How a text entry ended.</summary>
	public enum TextEntryEditResult
	{
		/// <summary>The text was committed.</summary>
		Committed,
		/// <summary>The edit was cancelled.</summary>
		Cancelled,
		/// <summary>The text was committed and another element is edited.</summary>
		EditAnother
	}

	/// <summary>Where the caret starts in a text entry.</summary>
	public enum TextEntryStartPosition
	{
		/// <summary>The whole text is selected.</summary>
		Selected,
		/// <summary>After the last character.</summary>
		Last
	}

	/// <summary>What a click on a wire selects.</summary>
	public enum WireSelectionMode
	{
		/// <summary>The segment.</summary>
		SelectSegment,
		/// <summary>The branch.</summary>
		SelectBranch,
		/// <summary>The whole wire.</summary>
		SelectWire
	}

	/// <summary>How the wiring tool finds the wire under the pointer.</summary>
	public enum WiringToolHitBehavior
	{
		/// <summary>Every joint counts.</summary>
		Default,
		/// <summary>Joints the tool just made don't count.</summary>
		IgnoreRecentJoints
	}
}
