using System;

// Written new: the enumerations of the model that no part of the tree declares (Enums.cs holds only
// those from ValidationState on). Their members are the ones the model, its designer and its users name.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>How an alias change is recorded.</summary>
	public enum AliasTransactionType
	{
		/// <summary>An alias is inserted.</summary>
		Insert,
		/// <summary>An alias is removed.</summary>
		Remove
	}

	/// <summary>What a transaction manager tells a caller that wants to begin a transaction.</summary>
	public enum BeginTransactionState
	{
		/// <summary>No transaction runs: the caller should begin one.</summary>
		ShouldBeginTransaction,
		/// <summary>A transaction already runs: changes are added to it directly.</summary>
		AddItemsDirectly,
		/// <summary>The manager is busy (rolling back, recommitting or notifying): the work should be queued.</summary>
		ShouldDefer,
		/// <summary>No transaction may begin now.</summary>
		CannotBeginOne,
		// The names the VI model's files (050) and the data-log experiment's (128) give the same answer.
		Yes = ShouldBeginTransaction, Needed = ShouldBeginTransaction, BeginTransactionAllowed = ShouldBeginTransaction,
		ShouldBegin = ShouldBeginTransaction, AllowBegin = ShouldBeginTransaction, NewTransactionRequired = ShouldBeginTransaction
	}

	/// <summary>The side of a structure a border node is docked to.</summary>
	public enum BorderNodeDocking
	{
		/// <summary>Not docked.</summary>
		None,
		/// <summary>Left side.</summary>
		Left,
		/// <summary>Top side.</summary>
		Top,
		/// <summary>Right side.</summary>
		Right,
		/// <summary>Bottom side.</summary>
		Bottom,
		/// <summary>A horizontal splitter between two diagrams.</summary>
		HorizontalSplitter,
		/// <summary>A vertical splitter between two diagrams.</summary>
		VerticalSplitter,
		// The names the VI model's files (050) give the same dockings: a guide's undecided docking, and the
		// free tunnel standing in the gap between two frames of a flat sequence.
		Anywhere = None, Unspecified = None, Free = VerticalSplitter, Size = VerticalSplitter
	}

	/// <summary>The axis along which a docked border node moves.</summary>
	public enum BorderNodeDockingAxis
	{
		/// <summary>Not docked.</summary>
		Unknown,
		/// <summary>Moves along a horizontal edge.</summary>
		Horizontal,
		/// <summary>Moves along a vertical edge.</summary>
		Vertical
	}

	/// <summary>How many terminals a border node has on each side.</summary>
	public enum BorderNodeMultiplicity
	{
		/// <summary>Not set.</summary>
		Unknown,
		/// <summary>One outer, one inner.</summary>
		OneToOne,
		/// <summary>One outer, an inner one for each diagram.</summary>
		OneToMany,
		/// <summary>Several on each side.</summary>
		ManyToMany,
		// The names the VI model's border nodes (050) give the same multiplicities.
		Single = OneToOne, Secondary = OneToMany, MultipleInputsSingleOutput = OneToMany, Multiple = ManyToMany
	}

	/// <summary>How the diagrams a border node joins are related.</summary>
	public enum BorderNodeRelationship
	{
		/// <summary>Not set.</summary>
		Unknown,
		/// <summary>From the outer diagram into the nested ones.</summary>
		AncestorToDescendant,
		/// <summary>Between sibling diagrams.</summary>
		SiblingToSibling,
		// The names the VI model's border nodes (050) give the same relationships.
		Parent = AncestorToDescendant, Child = AncestorToDescendant, InLoopControl = AncestorToDescendant,
		Storage = AncestorToDescendant, Transfer = AncestorToDescendant, Sibling = SiblingToSibling, Inner = SiblingToSibling
	}

	/// <summary>The role of a border node's terminal.</summary>
	public enum BorderNodeTerminalRole
	{
		/// <summary>Not set.</summary>
		Unknown,
		/// <summary>On the structure's owning diagram.</summary>
		Outer,
		/// <summary>On a nested diagram.</summary>
		Inner,
		/// <summary>On a sibling diagram.</summary>
		Sibling,
		// The names the VI model's border nodes (050) give the same roles (a shift register's outside and inside
		// terminals, a flat sequence's frame-to-frame terminals).
		SourceTerminal = Outer, Sequence = Outer, SinkTerminal = Inner, SequenceContext = Inner,
		IterateInInner = Sibling, Side = Sibling
	}

	/// <summary>What merging a transaction item into an older one does.</summary>
	public enum CollapseCommand
	{
		/// <summary>The newer item took the older one in: the older one is dropped.</summary>
		Collapse,
		/// <summary>Both items are kept.</summary>
		DontCollapse
	}

	/// <summary>A change to a collection.</summary>
	public enum CollectionChangeTypes
	{
		/// <summary>An item was added.</summary>
		Add,
		/// <summary>An item was removed.</summary>
		Remove,
		// The names the VI model's rules (050) and the data-log experiment (128) give the same changes.
		Removed = Remove, Added = Add
	}

	/// <summary>What the active transaction holds.</summary>
	public enum ContainedItemCategory
	{
		/// <summary>Transaction items of every kind.</summary>
		All,
		/// <summary>Only nested transactions.</summary>
		NestedTransactions,
		/// <summary>The data-log experiment's (128, 207) kinds: logged data, kept items, child items.</summary>
		DatabaseData, Preserve, Child
	}

	/// <summary>The life-cycle state of a <see cref="Content"/>.</summary>
	public enum ContentState
	{
		/// <summary>Just created.</summary>
		Start,
		/// <summary>Being parsed.</summary>
		PartiallyParsed,
		/// <summary>Parsed and laid out.</summary>
		FullyParsed,
		/// <summary>Prepared for a merge, not yet placed.</summary>
		Unplaced,
		/// <summary>In an open file.</summary>
		Attached,
		/// <summary>Removed from its file in a transaction not yet committed.</summary>
		Detached,
		/// <summary>Its removal is being committed.</summary>
		CommitDetached,
		/// <summary>Gone for good.</summary>
		End,
		// The names the VI model's files (050) give the same states: content parsed but not yet placed (an
		// accessor whose storage is not loaded), a parsed document before its first attach.
		ContentStorageUnloaded = PartiallyParsed, Modified = FullyParsed
	}

	/// <summary>A step of the life cycle of a <see cref="Content"/>.</summary>
	public enum ContentTransition
	{
		/// <summary>Parsed.</summary>
		Parse,
		/// <summary>Its wires laid out.</summary>
		LayoutWires,
		/// <summary>Prepared for a merge.</summary>
		PrepareMerge,
		/// <summary>Attached to a file for the first time.</summary>
		FirstAttach,
		/// <summary>Attached again.</summary>
		Attach,
		/// <summary>Detached.</summary>
		Detach,
		/// <summary>Its detach committed.</summary>
		CommitDetach,
		/// <summary>Discarded.</summary>
		Discard,
		/// <summary>Its creation cancelled.</summary>
		Cancel
	}

	/// <summary>A change to a dictionary.</summary>
	public enum DictionaryChangeTypes
	{
		/// <summary>An entry was added.</summary>
		Add,
		/// <summary>An entry was removed.</summary>
		Remove,
		/// <summary>An entry's value was replaced.</summary>
		Replace,
		/// <summary>The dictionary was cleared.</summary>
		Clear,
		// The name the VI model's front panel (050) gives the same change.
		KeyRemoved = Remove
	}

	/// <summary>The direction data flows through a terminal.</summary>
	public enum Direction
	{
		/// <summary>No direction.</summary>
		None,
		/// <summary>Data flows in.</summary>
		Input,
		/// <summary>Data flows out.</summary>
		Output,
		/// <summary>Not known yet.</summary>
		Unknown,
		// The names the VI model's data items (050) give the same directions; BiDirectional is their "unset" value.
		InputFromDiagram = Input, OutputToDiagram = Output, BiDirectional = Unknown
	}

	/// <summary>When an element's <c>AcceptVisitor</c> visits the base class.</summary>
	public enum ElementVisitorBaseCalling
	{
		/// <summary>The base class is not visited.</summary>
		None,
		/// <summary>The base class is visited first.</summary>
		Before,
		/// <summary>The base class is visited last.</summary>
		After,
		// The names the VI model's files (050) give the same two orders.
		BeforeVisit = Before, CalledBeforeVisit = Before, BeforeTargetSpecificVisit = Before, BeforeChildren = Before,
		BeforeLocalVisit = Before, BeforeOwnVisit = Before, BeforeSpecializedCall = Before, BeforeSpecializedVisit = Before,
		BeforeVisitorMethod = Before, Beginning = Before, Pre = Before, PrePopulation = Before,
		AfterVisit = After, CalledAfterVisit = After, AfterTargetSpecificVisit = After, AfterChildren = After,
		AfterLocalVisit = After, AfterOwnVisit = After, AfterSpecializedCall = After, AfterSpecializedVisit = After,
		AfterVisitorMethod = After, AfterForSuccessForm = After, End = After, Post = After, PostPopulation = After,
		BaseBefore = Before, BaseFirst = Before, BeforeDerivedClass = Before, BeforeLocalMethodCall = Before, BeforeSelf = Before,
		BeforeVisitMethod = Before, BeforeVisitTypeSpecific = Before, Prior = Before, VisitBefore = Before,
		BaseAfter = After, BaseSecond = After, AfterDerivedClass = After, AfterLocalMethodCall = After, AfterSelf = After,
		AfterVisitMethod = After, AfterVisitTypeSpecific = After, VisitAfter = After, NoBaseCalling = None
	}

	/// <summary>Where a vertical grow node gains or loses chunks.</summary>
	public enum GrowNodeResizeDirection
	{
		/// <summary>At the top.</summary>
		Top,
		/// <summary>Appended at the bottom without moving the node.</summary>
		Add,
		/// <summary>At the bottom: chunks are added and removed there (the way the chunk-count code reads it, as
		/// <see cref="Add"/>; the parser restores a node's chunk count this way).</summary>
		Bottom = Add,
		// The names the VI model's nodes (050) give the same sides.
		ResizeTop = Top, Start = Top, Down = Bottom,
		BottomRight = Bottom, Both = Bottom, MinimumOnly = Bottom
	}

	/// <summary>The severity of a <see cref="Message"/>.</summary>
	public enum MessageSeverity
	{
		/// <summary>For information.</summary>
		Information,
		/// <summary>A warning.</summary>
		Warning,
		/// <summary>An error.</summary>
		Error
	}

	/// <summary>How far a parser loads a model.</summary>
	public enum ModelLoadingLevel
	{
		/// <summary>The whole model, with its views.</summary>
		Full,
		/// <summary>Only the model, with no proxied objects.</summary>
		PureModel,
		/// <summary>Only the file's metadata, not its diagrams.</summary>
		MetadataOnly
	}

	/// <summary>What a parser does with a wire that doesn't hold together.</summary>
	public enum ModelParserBadWireHandling
	{
		/// <summary>Leave it as it was read.</summary>
		None,
		/// <summary>Mend every such wire.</summary>
		FixAll
	}

	/// <summary>The order in which the events of a transaction's items are raised.</summary>
	public enum NotificationOrder
	{
		/// <summary>Any order.</summary>
		AnyOrder,
		/// <summary>The order the items were committed in.</summary>
		CommitOrder,
		/// <summary>The reverse order, as items are rolled back.</summary>
		RollbackOrder
	}

	/// <summary>Why an element's parent changed.</summary>
	public enum ParentChangeReason
	{
		/// <summary>Changed by an edit.</summary>
		Edit,
		/// <summary>Changed by an undo.</summary>
		Rollback,
		/// <summary>Changed by a redo.</summary>
		Recommit
	}

	/// <summary>What a parent-child transaction item records.</summary>
	public enum ParentChildChangeType
	{
		/// <summary>A child was inserted.</summary>
		Insert,
		/// <summary>A child was removed.</summary>
		Remove,
		/// <summary>A child moved from one parent (or index) to another.</summary>
		Move,
		// The names the VI model's rules (050) give the same changes.
		Add = Insert, Added = Insert, AddToTree = Insert, AddedToNewParent = Insert, Created = Insert, ParentAdded = Insert,
		Removed = Remove, RemoveFromTree = Remove, RemovedFromOldParent = Remove, RemovedFromParent = Remove, ParentRemoved = Remove,
		OrderInTree = Move, Parent = Move,
		ElementAdded = Insert
	}

	/// <summary>Where a resizable item is anchored when it is placed.</summary>
	public enum PlacementPosition
	{
		/// <summary>At its top-left corner.</summary>
		TopLeft,
		/// <summary>At its centre.</summary>
		Center,
		/// <summary>At its bottom-right corner.</summary>
		BottomRight
	}

	/// <summary>How much an item's size matters when it is placed.</summary>
	public enum PlacementResizeImportance
	{
		/// <summary>Its size may be changed freely.</summary>
		LowImportance,
		/// <summary>Its size should be kept.</summary>
		HighImportance
	}

	/// <summary>The kind of a transaction recruiter.</summary>
	public enum RecruiterType
	{
		/// <summary>A transaction manager's recruiter.</summary>
		Rooted,
		/// <summary>A recruiter of elements not in a file.</summary>
		Unrooted,
		/// <summary>A recruiter that records nothing.</summary>
		Null
	}

	/// <summary>The edges or corners an item may be resized from.</summary>
	[Flags]
	public enum ResizeDirection
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Left edge.</summary>
		Left = 1,
		/// <summary>Top edge.</summary>
		Top = 2,
		/// <summary>Right edge.</summary>
		Right = 4,
		/// <summary>Bottom edge.</summary>
		Bottom = 8,
		/// <summary>Top-left corner.</summary>
		TopLeft = Top | Left,
		/// <summary>Top-right corner.</summary>
		TopRight = Top | Right,
		/// <summary>Bottom-left corner.</summary>
		BottomLeft = Bottom | Left,
		/// <summary>Bottom-right corner.</summary>
		BottomRight = Bottom | Right,
		/// <summary>Top and bottom edges.</summary>
		Vertical = Top | Bottom,
		/// <summary>Left and right edges.</summary>
		Horizontal = Left | Right,
		/// <summary>Every edge and corner.</summary>
		All = Left | Top | Right | Bottom,
		// The name the VI model's front panel (050) gives all four sides.
		Both = All
	}

	/// <summary>Why a wire joint was simplified away.</summary>
	public enum SimplifyJointChangeReason
	{
		/// <summary>It was merged into an adjacent joint.</summary>
		Merged,
		/// <summary>It was removed.</summary>
		Removed
	}

	/// <summary>The orientation of a segment.</summary>
	public enum SpatialOrientation
	{
		/// <summary>A point.</summary>
		None,
		/// <summary>Horizontal.</summary>
		Horizontal,
		/// <summary>Vertical.</summary>
		Vertical,
		/// <summary>Neither horizontal nor vertical.</summary>
		Diagonal
	}

	/// <summary>The side of its owner a terminal sits on.</summary>
	public enum TerminalSide
	{
		/// <summary>Left.</summary>
		Left,
		/// <summary>Top.</summary>
		Top,
		/// <summary>Right.</summary>
		Right,
		/// <summary>Bottom.</summary>
		Bottom
	}

	/// <summary>What a terminal must have to be wired.</summary>
	public enum TerminalUsage
	{
		/// <summary>Nothing.</summary>
		None,
		/// <summary>It should be wired.</summary>
		Recommended,
		/// <summary>It must be wired.</summary>
		Required
	}

	/// <summary>Where text editing goes next.</summary>
	public enum TextEditorNavigation
	{
		/// <summary>Start editing from a key press.</summary>
		StartEditFromKey,
		/// <summary>Edit the element above.</summary>
		EditUp,
		/// <summary>Edit the element below.</summary>
		EditDown,
		/// <summary>Edit the element to the left.</summary>
		EditLeft,
		/// <summary>Edit the element to the right.</summary>
		EditRight,
		/// <summary>Insert a new element below and edit it.</summary>
		InsertBelow,
		/// <summary>No navigation: the edit just ends.</summary>
		None
	}

	/// <summary>Why a transaction event is raised.</summary>
	public enum TransactionChangeReason
	{
		/// <summary>The transaction started.</summary>
		Started,
		/// <summary>It was committed.</summary>
		Completed,
		/// <summary>It was cancelled.</summary>
		Cancelled,
		/// <summary>It was undone.</summary>
		Undone,
		/// <summary>It was redone.</summary>
		Redone,
		/// <summary>A rule failed, so it was rolled back.</summary>
		RuleFailed,
		/// <summary>Validation failed, so it was rolled back.</summary>
		ValidationFailed
	}

	/// <summary>What a change touches; rules and views read them to skip work.</summary>
	[Flags]
	public enum TransactionHints
	{
		/// <summary>Nothing in particular.</summary>
		None = 0,
		/// <summary>The meaning of the model.</summary>
		Semantic = 1,
		/// <summary>Its look.</summary>
		Visual = 2,
		// The names the VI model's files (050) give the hints they pass; only a change that leaves the
		// model's meaning alone is visual.
		RefreshOnUndoRedoHint = Semantic, Undoable = Semantic, SelectionInvolved = Semantic, MergeWithNext = Semantic,
		Ungroupable = Semantic, DesignerInitiated = Semantic, Unremarkable = Semantic, SkipNotifyPropertyValueChanged = Semantic,
		Silent = Semantic, PropertyBuildItem = Semantic, Preferred = Semantic, NeedsProcessing = Semantic, HideFromUI = Semantic,
		DontCreateTransaction = Semantic, DoNotRaiseModelEvents = Semantic, DeferActivation = Semantic, NonOperationalChange = Visual
	}

	/// <summary>Why a transaction item's change is applied again or taken back.</summary>
	public enum TransactionItemCallbackReason
	{
		/// <summary>An undo.</summary>
		Rollback,
		/// <summary>A redo.</summary>
		Recommit,
		/// <summary>A cancelled transaction.</summary>
		Cancel
	}

	/// <summary>Who a transaction is for.</summary>
	public enum TransactionPurpose
	{
		/// <summary>A user's edit: undoable and dirtying.</summary>
		User,
		/// <summary>A user's edit that doesn't make the file dirty.</summary>
		UserNonDirtying,
		/// <summary>Work of the program: merged into the neighbouring user transaction.</summary>
		NonUser,
		// The names the VI model's files (050) and the data-log experiment's (128) give the same purposes.
		UserAction = User, Undoable = User, Programmatic = NonUser, UserInitiated = User,
		// The data-log experiment's (128, 207): an import, port update or new prediction is undoable; program setup
		// and an axis's dragged values are not.
		ModelTracking = User, Preemptive = User, Operational = NonUser, Transient = NonUser
	}

	/// <summary>The result of evaluating a transaction's rules.</summary>
	public enum TransactionResultStatus
	{
		/// <summary>All went well.</summary>
		Success,
		/// <summary>Something went wrong that doesn't stop the commit.</summary>
		AllowableError,
		/// <summary>Something went wrong: the transaction is rolled back.</summary>
		FatalError,
		/// <summary>The transaction was committed.</summary>
		Committed,
		// The names the VI model's rules (050) give the same results: a rule that passes or leaves the change
		// alone lets it go on; one that fails, rejects or cancels it rolls it back.
		Pass = Success, Succeeded = Success, Successful = Success, Ignore = Success,
		Fail = FatalError, Failed = FatalError, Reject = FatalError, Cancel = FatalError, NoErrors = Success
	}

	/// <summary>The level of a transaction.</summary>
	public enum TransactionScope
	{
		/// <summary>The outermost transaction.</summary>
		Outer,
		/// <summary>A transaction nested in another.</summary>
		Inner,
		/// <summary>Done on the whole source file.</summary>
		SourceFile
	}

	/// <summary>The state of a transaction or one of its items.</summary>
	public enum TransactionState
	{
		/// <summary>Running.</summary>
		Active,
		/// <summary>Committed.</summary>
		Committed,
		/// <summary>Undone.</summary>
		RolledBack,
		/// <summary>Cancelled before it was committed.</summary>
		Cancelled
	}

	/// <summary>What happens to a running asynchronous transaction when another one begins.</summary>
	public enum TransactionTransferPolicy
	{
		/// <summary>The running transaction is committed first.</summary>
		CommitCurrent,
		/// <summary>The running transaction is cancelled first.</summary>
		CancelCurrent,
		/// <summary>The running transaction's changes go on in the new one.</summary>
		ToNewTransaction,
		/// <summary>The running transaction is handed to the new owner.</summary>
		PassOwnership,
		// The data-log experiment's (128) name for it.
		Handoff = PassOwnership
	}
}
