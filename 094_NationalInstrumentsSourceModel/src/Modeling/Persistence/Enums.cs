using System;

namespace NationalInstruments.SourceModel.Modeling.Persistence
{	
	/// <summary>
	/// TerminalAttributes
	/// </summary>
	[Flags]
	public enum TerminalAttributes
	{
		/// <summary>
		/// None 
		/// </summary>
		None = 0,
		/// <summary>
		/// Name 
		/// </summary>
		Name = 2,
		/// <summary>
		/// Direction 
		/// </summary>
		Direction = 4,
		/// <summary>
		/// Usage
		/// </summary>
		Usage = 8,
		/// <summary>
		/// Left position
		/// </summary>
		Left = 0x10,
		/// <summary>
		/// Top position
		/// </summary>
		Top = 0x20,
		/// <summary>
		/// Width
		/// </summary>
		Width = 0x40,
		/// <summary>
		/// Height
		/// </summary>
		Height = 0x80,
		/// <summary>
		/// Hot spot point
		/// </summary>
		Hotspot = 0x100,
		/// <summary>
		/// Wire
		/// </summary>
		Wire = 0x400,
		/// <summary>
		/// Data type
		/// </summary>
		DataType = 0x800,

		/// <summary>
		/// Left, Top, Width, and Height
		/// </summary>
		Bounds = Left | Top | Width | Height,

		/// <summary>
		/// Left and Top
		/// </summary>
		TopLeft = Left | Top,
		/// <summary>
		/// Width and Height
		/// </summary>
		Size = Width | Height,
		// The names the VI model's generator (050) gives the same attributes; the Id is always written.
		IncludeIdentifier = None, IncludeName = Name, IncludeBorderDirection = Direction, IncludeNestedDiagramDirection = Direction,
		Default = Name | Direction
	}

	/// <summary>
	/// Terminal Parsing Policy
	/// </summary>
	public enum TerminalParsingPolicy
	{
		/// <summary>
		/// FindExisting
		/// </summary>
		FindExisting,

		/// <summary>
		/// Create
		/// </summary>
		Create,

		/// <summary>
		/// NoTerminals
		/// </summary>
		NoTerminals,
		// The names the VI model's parser (050) gives the same policies: a node whose terminals the file lists (it
		// clears its own first) makes them; one whose terminals its structure or data item made finds them.
		RequireTerminalIDs = Create, AutoGenerateTerminalIDs = FindExisting
	}

	/// <summary>
	/// ViewModelAttributes
	/// </summary>
	[Flags]
	public enum ViewModelAttributes
	{
		/// <summary>
		/// None 
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Left egment
		/// </summary>
		Left = 1,
		
		/// <summary>
		/// Top segment
		/// </summary>
		Top = 2,
		
		/// <summary>
		/// Width Segment
		/// </summary>
		Width = 4,
		
		/// <summary>
		/// Height Segment
		/// </summary>
		Height = 8,

		/// <summary>
		/// Height and Width segments
		/// </summary>
		Size = Width | Height,

		/// <summary>
		/// Left, Top, Width, and Height Segments
		/// </summary>
		Bounds = Left | Top | Width | Height,

		/// <summary>
		/// Left and Top segments
		/// </summary>
		TopLeft = Left | Top,
		// The names the VI model's generator (050) gives the same attributes.
		IncludePosition = TopLeft, IncludeSize = Size
	}

	/// <summary>
	/// Describes the attributes in a wire record that explain the wire's attachments.
	/// </summary>
	[Flags]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable")]
	public enum WireableAttributes
	{
		/// <summary>
		/// No wire attachment information.
		/// </summary>
		None = 0,

		/// <summary>
		/// All terminals attributes are included.
		/// </summary>
		AllTerminals = 1,

		/// <summary>
		/// Only the connected terminals are included.
		/// </summary>
		ConnectedTerminals = 2,
		// The names the VI model's generator (050) gives the same attributes.
		IncludeTerminals = AllTerminals, IncludeIsWireable = ConnectedTerminals, Default = ConnectedTerminals
	}
}
