using System;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Describes the current valdiation state of the file.
	/// </summary>
	public enum ValidationState
	{
		/// <summary>
		/// Validation is starting (before any other state).
		/// </summary>
		Start,

		/// <summary>
		/// The model was parsed, but not validated.
		/// </summary>
		PostParse,

		/// <summary>
		/// The model is about to be committed.
		/// </summary>
		PreCommit,

		/// <summary>
		/// The model is in the process of committing.
		/// </summary>
		InCommit,

		/// <summary>
		/// The model has been committed, but any resulting committable
		/// state changes are still pending.
		/// </summary>
		PostCommit,
		// The names the VI model's files (050) give the same states.
		Initial = PostParse, BeforeSave = PreCommit, OldParent = PreCommit, Fixing = InCommit,
		Complete = PostCommit, FullCheck = PostCommit
	};

	/// <summary>
	/// Describes how a wire is connected
	/// </summary>
	public enum WireConnectivity
	{
		/// <summary>
		/// Fully
		/// </summary>
		Fully,

		/// <summary>
		/// Partial
		/// </summary>
		Partial,

		/// <summary>
		/// None
		/// </summary>
		None
	}

	/// <summary>
	/// Describes how dangling ends of wires are handled.
	/// </summary>
	public enum WireDanglingEndHandling
	{
		/// <summary>
		/// Ignore dangling ends
		/// </summary>
		None,

		/// <summary>
		/// Clip off dangling ends that are not on targets
		/// </summary>
		Clip,
		// The names the VI model's files (050) give the same handling.
		Allow = None, Preserve = None, Delete = Clip
	}

	/// <summary>
	/// Describes the different operations performed when a wire is described.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Opcode")]
	public enum WireDescriptionOpcode
	{
		/// <summary>
		/// Indicates an error condition.
		/// </summary>
		None,

		/// <summary>
		/// The next joint is specified relative to the previous joint
		/// </summary>
		RelativeMove,

		/// <summary>
		/// The next joint is specified in absolute coordinates
		/// </summary>
		AbsoluteMove,
	
		/// <summary>
		/// The next joint is specified by relatively adjusting the previous joint in the horizontal direction
		/// </summary>
		RelativeHorizontalMove,
	
		/// <summary>
		/// The next joint is specified by absolutely positioning the previous joint in the horizontal direction
		/// </summary>
		AbsoluteHorizontalMove,
	
		/// <summary>
		/// The next joint is specified by relatively adjust the previous joint in the vertical direction
		/// </summary>
		RelativeVerticalMove,
	
		/// <summary>
		/// The next joint is specified by absolutely adjusting the previous joint in the vertical direction
		/// </summary>
		AbsoluteVerticalMove,
	
		/// <summary>
		/// The next joint attempts to terminate at the desired location
		/// </summary>
		Terminate,

		/// <summary>
		/// The next joint attempts to branch from a wire at the desired location
		/// </summary>
		Branch,
		// The name the VI model's case diagram (050) gives the same operation.
		ConnectToWireableAt = Terminate
	}

	/// <summary>
	/// Describes the purpose of a wire joint
	/// </summary>
	public enum WireJointPurpose
	{
		/// <summary>
		/// Indicates an error condition.
		/// </summary>
		Unknown,
		/// <summary>
		/// The joint indicates the end of a terminal wire
		/// </summary>
		TerminalEnd,
		/// <summary>
		/// The joint indicates the branch of a terminal wire
		/// </summary>
		TerminalBranch,
		/// <summary>
		/// The joint indicates the end of a wire
		/// </summary>
		End,
		/// <summary>
		/// The joint indicates the branch of a wire
		/// </summary>
		Branch,
		/// <summary>
		/// The joint simply specifies a different route location
		/// </summary>
		Bend
	}

	/// <summary>
	/// Describes how multiple wires to the same target are handled across wire routing instances.
	/// </summary>
	public enum WireOverlapHandling
	{
		/// <summary>
		/// Leave overlapping wires as is.
		/// </summary>
		None,

		/// <summary>
		/// Collapse overlapping wires at their terminals.
		/// </summary>
		Collapse,
		// The name the VI model's files (050) give the same handling.
		Preserve = None
	}

	/// <summary>
	/// Indicates what direction the wire is permitted to route, which exclusively flows in cardinal 
	/// directions.
	/// </summary>
	[Flags]
	public enum WireRouteDirections
	{
		/// <summary>
		/// No direction insertion is permitted.
		/// </summary>
		None = 0,
		/// <summary>
		/// Towards the North
		/// </summary>
		North = 1,
		/// <summary>
		/// Towards the South
		/// </summary>
		South = 2,
		/// <summary>
		/// Towards the East
		/// </summary>
		East = 4,
		/// <summary>
		/// Towards the West
		/// </summary>
		West = 8,
		/// <summary>
		/// Allow travel in the horizontal direction
		/// </summary>
		Horizontal = 12,
		/// <summary>
		/// Allow travel in the vertical direction
		/// </summary>
		Vertical = 3,
		/// <summary>
		/// All route directions is permitted.
		/// </summary>
		Any = 15,
		/// <summary>
		/// Custom rule defined directions
		/// </summary>
		Custom = 16,
	}

	/// <summary>
	/// Indicates what operation is underway and what shaping behavior is permitted.
	/// </summary>
	public enum WireRoutingPurpose
	{
		/// <summary>
		/// We are simulating a path using a smarter algorithm that depends on a selected range.
		/// </summary>
		Preview,
		/// <summary>
		/// We are cleaning up, so consider Locked joints immovable and only shape if auto adjacency is on .
		/// </summary>
		CleanUp,
		/// <summary>
		/// We are toggling the path using a smarter algorithm that depends on a selected range.
		/// </summary>
		PreviewToggle,
		/// <summary>
		/// We are trying to preview the path using the lesser shaping algorithm, but only if it didn't make 
		/// any matre changes.
		/// </summary>
		PreviewTryRetainPreviousRoute,
		/// <summary>
		/// The wire route input is invalid for certain reasons.
		/// </summary>
		Invalid,
		// Written new: the purposes 001's router names and this enumeration lacked.
		/// <summary>No wiring operation has set a purpose yet.</summary>
		Unknown,
		/// <summary>A new wire is being drawn.</summary>
		NewWire,
		/// <summary>The end of the route is unchanged: the previous route is moved, not searched again.</summary>
		Move,
		/// <summary>An existing wire is being moved.</summary>
		WireMove,
		/// <summary>A branch is being drawn from an existing wire.</summary>
		Branching,
		/// <summary>The user toggled the direction the route leaves in.</summary>
		Toggling,
		/// <summary>Named by X3's routing algorithm (077): the route only computes a layout obstacle (number not in the tree: next free value).</summary>
		ComputeLayoutObstacle,
	}

	/// <summary>
	/// Describes the status of a WireShaper's interpretation of the wire
	/// </summary>
	public enum WireShapingWirePart
	{
		/// <summary>
		/// Indicates error condition
		/// </summary>
		Unknown,
		/// <summary>
		/// Regular wire
		/// </summary>
		Terminal,
		/// <summary>
		/// Selects a subgraph wire for shaping
		/// </summary>
		Branch,
	}

	/// <summary>
	/// Describes the scope in which wiring takes place.
	/// </summary>
	public enum WiringScope
	{
		/// <summary>
		/// All terminals must belong to the same diagram.
		/// </summary>
		IntraDiagram,

		/// <summary>
		/// Terminals may belong to different diagrams.
		/// </summary>
		InterDiagram,
		// The name the VI model's flat sequence rule (050) gives the same scope.
		Block = IntraDiagram
	}

	/// <summary>
	/// Describes how tacks behave when shaping.
	/// </summary>
	public enum WiringTackBehavior
	{
		/// <summary>
		/// The tack location in the border hits visible diagram
		/// as it shows on the screen.
		/// </summary>
		HitVisibleDiagram,

		/// <summary>
		/// The tack location is used as the hit point in the diagram
		/// BDIO attribute.
		/// </summary>
		UseDiagramInPoint,

		/// <summary>Hit the visible diagram whose bounds hold the point.</summary>
		HitInBoundsVisibleDiagram,
	}

	/// <summary>
	/// Describes the different types of transactions that the
	/// wiring shaping engine supports.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace")]
	public enum WiringTransaction
	{
		/// <summary>
		/// Starting a brand new wire. This may clear out the state from the previous wire.
		/// </summary>
		StartWiring,

		/// <summary>
		/// Adding the initial stub wire to the selected terminal. This
		/// state remains in effect until the terminal is changed to a different
		/// shaping target.
		/// </summary>
		InitialStubWire,

		/// <summary>
		/// Extending the wire endpoint an increment, such as from
		/// mouse movements in a wire gesture.
		/// </summary>
		ExtendWire,

		/// <summary>
		/// The automatically wiring feature is in effect.
		/// </summary>
		AutoWiring,

		/// <summary>
		/// The transaction targets the current selection.
		/// </summary>
		DisconnectSelection,

		/// <summary>
		/// The transaction targets the designated wires for deletion.
		/// </summary>
		RemoveWires,

		/// <summary>
		/// The transaction targets the current mouse locations
		/// after adding a tack.
		/// </summary>
		TackWire,

		/// <summary>
		/// Auto Adjacency will always happen
		/// </summary>
		ForceShapingAlways,
		/// <summary>Named by X3's wiring behavior (077): the wire made is not selected (number not in the tree: next free value).</summary>
		DoNotSelectResultingWire
	}
}
