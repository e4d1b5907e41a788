using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Tool that manages wire drawing on a diagram.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
	public partial class WiringTool : UserControl, IDesignerTool, IProvideRibbonContent, IAsyncTransactionCreator
	{
        private const string AutoRoutingPreferenceName = "DiagramAutoRoutingEnabled";
		private const int WiringTermalDelay = 300;

		private FrameworkElement _beginElement;
		private WireableTerminal _beginTerminal;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
		private IDisposable _commandManagerLock;
		private bool _didLoadedInit;
		private IWirePathPresentation _endWirePresentation;
		private bool _ignoreNextLeftButtonDown;
		private bool _isAggregate;
		private ICompletedTransaction _lastPreview;
		private WireJoint _lastTackJoint;
		private IWiringEnd _lastWiringEnd;
		private DiagramPoint _lastWiringEndPoint;
		private bool _registeredMouseButton;
		private DiagramCanvas _rootCanvas;
		private Rect _showingTerminalRect;
		private FrameworkElement _showingTerminalsFor;
		private IWirePathPresentation _startWirePresentation;
		private WiringTerminalAdorner _terminalAdorner;
		private IEnumerable<ControlAdorner> _wiringBarAdorners;
		private FrameworkElement _wiringBarChild;
		private WiringContext _wiringContext;
		private UIPosition _wiringTerminalBarStart;
		private DispatcherTimer _addWiringTerminalBarTimer;
		private Stack<WireJoint> _lastPreviewJoints = new Stack<WireJoint>();
		private WireRouteHint _userHint = WireRouteHint.AnyDirection;

		/// <summary>
		/// Specifies a hit test distance for hit testing wires. This
		/// is the distance in pixels that a point must be from a wire
		/// to be considered to hit the wire.
		/// </summary>
		public static readonly double HitTestDistance = 6;

		/// <summary>
		/// Defines a wiring tool attached property.
		/// </summary>
		public static readonly DependencyProperty WiringToolProperty = DependencyProperty.RegisterAttached(
			"WiringTool",
			typeof(WiringTool),
			typeof(WiringTool),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Creates the wiring tool and registers its command bindings.
		/// </summary>
		public WiringTool()
		{
			InitializeComponent();
			PlatformInit();
			ShowWiringTerminalBar = true;
			ShowChildTerminals = true;
			Loaded += HandleLoaded;
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(CreateWiresCommand, HandleCreateWires));
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(RemoveBrokenWiresCommand, HandleRemoveBrokenWires));
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(RemoveBrokenWiresFromSelectionCommand, HandleRemoveBrokenWiresFromSelection));
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(RemoveWiresCommand, HandleRemoveWires));
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(DisconnectSelectionCommand, HandleDisconnectSelection));
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(ToggleAutoRoutingCommand, HandleToggleAutoRouting));
			CommandExtensions.GetCommandBindings((UIElement)this).Add(new CommandBinding(ToggleTackingCommand, HandleToggleTacking));
		}

		static WiringTool()
		{
			SupportsTacking = true;
		}

		private void PlatformInit()
		{
			Cursor = Cursors.None;
			DesigntimeCanvas.SetCustomCursor(this,
				ResourceHelpers.LoadBitmapImage(this, "Resources/wireCursor.png"));
			DesigntimeCanvas.AddPreviewMouseLeftButtonDown(this, HandlePreviewLeftButtonDown);
			DesigntimeCanvas.AddPreviewMouseDoubleClick(this, HandlePreviewMouseDoubleClick);
			DesigntimeCanvas.AddPreviewMouseMove(this, HandlePreviewMouseMove);
			DesigntimeCanvas.AddPreviewKeyDown(this, HandlePreviewKeyDown);
			DesigntimeCanvas.AddPreviewMouseLeftButtonUp(this, HandlePreviewLeftButtonUp);
		}

		#region Static Members

		/// <summary>
		/// Ribbon command for Create Wires.
		/// </summary>
		public static readonly RibbonCommand CreateWiresCommand =
			DocumentCommands.CreateRibbonCommand(
				"Auto Create Wires",
				typeof(WiringTool),
				"Designer/Resources/auto_create_wires32.png",
				"Designer/Resources/auto_create_wires32.png",
				"Creates wires between horizontally aligned terminals. (Ctrl+Shift+W)");

		/// <summary>
		/// Ribbon command for Remove Broken Wires.
		/// </summary>
		public static readonly RibbonCommand RemoveBrokenWiresCommand =
			DocumentCommands.CreateRibbonCommand(
				"Remove Broken Wires",
				typeof(WiringTool),
				"Designer/Resources/remove_broken_wires32.png",
				"Designer/Resources/remove_broken_wires32.png",
				"Removes all broken wires from the block diagram. (Ctrl+B)");

		/// <summary>
		/// Ribbon command for Remove Broken Wires.
		/// </summary>
		public static readonly RibbonCommand RemoveBrokenWiresFromSelectionCommand =
			DocumentCommands.CreateRibbonCommand(
				"Remove Broken Wires",
				typeof(WiringTool),
				"Designer/Resources/remove_broken_wires32.png",
				"Designer/Resources/remove_broken_wires32.png",
				"Removes all broken wires from the block diagram. (Ctrl+B)");

		/// <summary>
		/// Ribbon command for Remove Wires.
		/// </summary>
		public static readonly RibbonCommand RemoveWiresCommand =
			DocumentCommands.CreateRibbonCommand(
				"Remove Wires",
				typeof(WiringTool),
				"Designer/Resources/remove_wires32.png",
				"Designer/Resources/remove_wires32.png");

		/// <summary>
		/// Ribbon command for Disconnect Selection.
		/// </summary>
		public static readonly RibbonCommand DisconnectSelectionCommand =
			DocumentCommands.CreateRibbonCommand(
				"Disconnect Selection",
				typeof(WiringTool),
				"Designer/Resources/disconnect_selection32.png",
				"Designer/Resources/disconnect_selection32.png");

		/// <summary>
		/// Used to toggle wire  auto routing
		/// There is an AutoRouting property on WiringTool it you want to 
		/// set AutoRouting explicilty
		/// </summary>
		public static readonly RibbonCommand ToggleAutoRoutingCommand =
			DocumentCommands.CreateRibbonCommand(
				"Toggle Auto Routing",
				typeof(WiringTool),
				"Designer/Resources/disconnect_selection32.png",
				"Designer/Resources/disconnect_selection32.png");

		/// <summary>
		/// Used to toggle whether or not a wire supports tacking.
		/// </summary>
		public static readonly RoutedCommand ToggleTackingCommand =
			DocumentCommands.CreateRibbonCommand(
				"Toggle Tacking",
				typeof(WiringTool),
				"Designer/Resources/disconnect_selection32.png",
				"Designer/Resources/disconnect_selection32.png");

		/// <summary>
		/// Gets the adorner manager for this tool.
		/// </summary>
		public AdornerManager AdornerManager
		{
			get { return AdornerManager.GetAdornerManager(this); }
		}

		/// <summary>
		/// Get or set whether or not wires will diagram auto route be default.
		/// </summary>
		public static bool DiagramAutoRoutingEnabled
		{
			get { return PreferencesHelper.GetPreference<bool>(typeof(WiringTool), AutoRoutingPreferenceName, true); }
			set { PreferencesHelper.SetPreference(typeof(WiringTool), AutoRoutingPreferenceName, value); }
		}

		/// <summary>
		/// Gets or sets whether or not the WiringTool supports tacking.
		/// </summary>
		public static bool SupportsTacking { get; set; }

		/// <summary>
		/// Used to specify a group of <see cref="IWireAutoRouter"/> that will be consulted when auto routing.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
		[ImportMany]
		public IEnumerable<Lazy<IWireAutoRouter, IWireAutoRouterInfo>> AutoRouters { get; set; }

		#endregion

		#region Instance and Other Members

		/// <summary>
		/// Gets whether a wire is currently being drawn.
		/// </summary>
		public bool InWireOperation
		{
			get { return _wiringContext != null; }
		}

		/// <summary>
		/// Gets or sets whether the terminals of a hovered child are shown.
		/// </summary>
		public bool ShowChildTerminals { get; set; }

		/// <summary>
		/// Gets or sets whether the wiring terminal bar is shown when wiring starts.
		/// </summary>
		public bool ShowWiringTerminalBar { get; set; }

		private bool ShowWireHints
		{
			get
			{
				var tm = TransactionManager;
				var designer = DesignerEditControl.GetDesigner(this);
				// Hints are hidden when there is no manager or designer, or when the designer is
				// tracking a user operation that this tool does not own.
				if (tm == null || designer == null || (tm.ActiveTransactionOwner != this && designer.IsTrackingUser))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Gets or sets whether wires are only created by dragging.
		/// </summary>
		public bool WireDraggingOnly { get; set; }

		internal class NearestWire
		{
			/// <summary>
			/// Gets the presentation for the wire.
			/// </summary>
			public FrameworkElement Presentation { get; set; }

			/// <summary>
			/// Gets the model element of the wire.
			/// </summary>
			public NearWireChild Model { get; set; }

			/// <summary>
			/// Gets the branch point for the wire.
			/// </summary>
			public DiagramPoint BranchPoint
			{
				get
				{
					return Model.Child.GetNearestBranchPoint(Model.Point);
				}
			}
		}

		/// <summary>
		/// Internal hack that allows the WireableTerminalOverlayTool to call
		/// the same code as the "again" code path. Eventually we could use
		/// this for the regular tooltip path also.
		/// </summary>
		public void StartOrEndWiringFromTerminalWhileAlreadyTracking(WireableTerminal terminal,
			FrameworkElement child)
		{
			StartOrEndWiringFromTerminalCore(terminal, child, true);
		}

		/// <summary>
		/// Create wires between all terminals that are horizontally aligned.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		public void CreateWiresBetweenSelection()
		{
			var selectionTool = SelectionTool.GetSelectionTool(this);
			var root = DesignerNodeHelpers.GetModelForVisual(_rootCanvas) as RootDiagram;
			using (var transaction = TransactionManager.BeginTransaction("Auto wire", TransactionPurpose.User))
			{
				// Selected elements and all their descendants are searched. Both terminal lists
				// are sorted left to right in root-diagram X.
				var selection = selectionTool.SelectedElements.Concat(selectionTool.SelectedElements.SelectMany(c => c.GetDescendantsBreadthFirst()));
				var connectables = selection.OfType<Connectable>();
				var terminals =
					connectables.SelectMany(connectable =>
						connectable.Terminals.Where(t => t.Direction == Direction.Input || t.Direction == Direction.Unknown).OfType<WireableTerminal>()
							.Where(terminal => !terminal.Connected))
						.OrderBy(terminal => terminal.Diagram.TransformPoint(terminal.TransformActualHotspot(terminal.Diagram), terminal.Diagram.RootDiagram).X);
				var sourceTerminals =
					connectables.SelectMany(connectable =>
							connectable.Terminals.Where(t => t.Direction == Direction.Output || t.Direction == Direction.Unknown).OfType<WireableTerminal>()
								.Where(terminal => !terminal.Connected))
						.OrderBy(terminal => terminal.Diagram.TransformPoint(terminal.TransformActualHotspot(terminal.Diagram), terminal.Diagram.RootDiagram).X);
				foreach (var sourceTerminal in sourceTerminals)
				{
					var sourcePosition = sourceTerminal.Diagram.TransformPoint(sourceTerminal.TransformActualHotspot(sourceTerminal.Diagram), sourceTerminal.Diagram.RootDiagram);
					foreach (var terminal in terminals)
					{
						var position = terminal.Diagram.TransformPoint(terminal.TransformActualHotspot(terminal.Diagram), terminal.Diagram.RootDiagram);
						// Each output connects to the first unconnected input to its right, at
						// exactly the same Y, in the same diagram and on a different parent.
						// Connected is re-read, so an input is used at most once.
						if (!terminal.Connected && terminal.Parent != sourceTerminal.Parent &&
						    (terminal.Diagram == sourceTerminal.Diagram &&
						     position.Y == sourcePosition.Y && position.X > sourcePosition.X))
						{
							root.WireBetween(sourceTerminal, terminal);
							break;
						}
					}
				}

				transaction.Commit();
			}
		}

		/// <summary>
		/// Removes broken wires from the whole diagram.
		/// </summary>
		public void RemoveBrokenWires()
		{
			var root = DesignerNodeHelpers.GetModelForVisual(_rootCanvas) as RootDiagram;
			if (root != null)
			{
				var wiresQuery =
					root.GetDescendantsBreadthFirst().OfType<Wire>();

				// I am forcing the List enumeration before removing wires.
				// If I don't do this, then the query gets re-written by LINQ
				// as the hierarchy changes via the disconnection.
				var wiresToRemove = wiresQuery.ToArray();

				// Remove broken wires
				RemoveBrokenWires(wiresToRemove);
			}
		}

		/// <summary>
		/// Removes broken wires from the selection.
		/// </summary>
		public void RemoveBrokenWiresFromSelection()
		{
			var selectionTool = SelectionTool.GetSelectionTool(this);

			if (selectionTool != null)
			{
				var wiresSelectionQuery =
					selectionTool.SelectedElements.SelectMany(c => c.GetSelfAndDescendantsBreadthFirst()).OfType<Wire>();

				// I am forcing the List enumeration before removing wires.
				// If I don't do this, then the query gets re-written by LINQ
				// as the hierarchy changes via the disconnection.
				var wiresToRemove = wiresSelectionQuery.ToArray();

				// Remove broken wires
				RemoveBrokenWires(wiresToRemove);
			}
		}

		/// <summary>
		/// Gets or sets whether the wire being drawn is auto routed.
		/// </summary>
		public bool AutoRoutingWire
		{
			get { return _wiringContext != null && _wiringContext.Behavior.AutoRoutingEnabled; }
			set
			{
				if (_wiringContext != null)
				{
					_wiringContext.Behavior.AutoRoutingEnabled = value;
					ForceWiringPreview();
				}
			}
		}

		/// <summary>
		/// Deletes the wires that connect the selection to elements outside of it.
		/// </summary>
		public void DisconnectSelection()
		{
			var selectionTool = SelectionTool.GetSelectionTool(this);
			// The terminal list is materialized so that Contains checks against a fixed set.
			var terminalQuery = selectionTool.SelectedElements.SelectMany(c => c.GetSelfAndDescendantsBreadthFirst()).OfType<Connectable>()
				.SelectMany(connectable => connectable.Terminals.Where(terminal => terminal.ConnectedTerminal is WireTerminal)).ToArray();
			var wireQuery = terminalQuery.Select(terminal => ((WireTerminal)terminal.ConnectedTerminal).Wire);
			// A wire is deleted when any of its ends is dangling or leads to a terminal outside
			// the selection. Wires wholly inside the selection stay.
			var wirePartialSelectionQuery =
				wireQuery.Where(
					wire => wire.Terminals.Any(wireTerm => !wireTerm.Connected || !terminalQuery.Contains(wireTerm.ConnectedTerminal)));

			using (var transaction = TransactionManager.BeginTransaction("Disconnect selection.", TransactionPurpose.User))
			{
				// Materializing first keeps the deferred queries from being re-run while wires are
				// deleted.
				wirePartialSelectionQuery.ToArray().ForEach(w => w.Delete());

				// Commit transaction
				transaction.Commit();
			}
		}

		/// <summary>
		/// Causes the joint that was just drawn to be convereted into a jog.
		/// </summary>
		public void FlipWire()
		{
			if (_wiringContext != null)
			{
				_userHint = _wiringContext.Behavior.ToggleUserRouteHint(_userHint);
				ForceWiringPreview();
			}
		}

		/// <summary>
		/// Remove wires that are selected.
		/// </summary>
		public void RemoveWiresFromSelection()
		{
			var selectionTool = SelectionTool.GetSelectionTool(this);
			var neededSelectionQuery =
				selectionTool.SelectedElements.SelectMany(c => c.GetSelfAndDescendantsBreadthFirst());

			var selectedWiresQuery =
				neededSelectionQuery.OfType<Wire>();

			var selectedWireSegmentQuery =
				neededSelectionQuery.OfType<WireSegment>();

			var wireSegmentLookup =
				selectedWireSegmentQuery.ToLookup(segment => segment.Wire);

			using (var transaction = TransactionManager.BeginTransaction("Remove wires", TransactionPurpose.User))
			{
				foreach (var wireGroup in wireSegmentLookup)
				{
					// Segments are deleted per wire first. Whole selected wires are deleted
					// afterwards, so no wire disappears while its segments are being removed.
					wireGroup.Key.DeleteSegments(wireGroup.ToList(), wireGroup.Key.GetWiringBehavior());
				}

				// I did not add these deletes inside of the above for so that the wire wouldn't
				// be removed while it was potentially being used by the Delete Segments.
				selectedWiresQuery.ToArray().ForEach(w => w.Delete());

				// Commit transaction
				transaction.Commit();
			}
		}

		internal bool ProcessPreviewLeftButtonDown(UIPosition pos)
		{
			// A double click already ended the wiring, and the left-button-down that is part of
			// that sequence arrives next. It is swallowed once here so that it does not start a
			// new wire.
			if (_ignoreNextLeftButtonDown)
			{
				_ignoreNextLeftButtonDown = false;
				return false;
			}

			FrameworkElement selectableVisual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);

			if (selectableVisual != null && selectableVisual != this)
			{
				Structure previousStructure;
				var wasOverTempTunnel = CheckForTunnel(pos, out previousStructure);
				// The rollback comes after the tunnel check, so the tunnel is detected with the
				// preview still in place. The element is hit tested again because removing the
				// preview can change what lies under the point.
				RollbackLastPreview();

				selectableVisual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);
                FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(selectableVisual);
                DiagramCanvas designerCanvas = GetDesignerCanvas(selectableVisual);
                return PreviewLeftButtonDownInternal(pos, selectableElement, designerCanvas, previousStructure, wasOverTempTunnel);
			}
			return false;
		}

		internal bool ProcessPreviewLeftButtonDownForTesting(
			UIPosition pos,
			FrameworkElement elementAtPosition,
			Structure previousStructure,
			bool wasOverTempTunnel)
		{
			if (_ignoreNextLeftButtonDown)
			{
				_ignoreNextLeftButtonDown = false;
				return false;
			}

			var selectableVisual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);

			// Unlike the runtime path, a null hit is not rejected here. The element passed in, not
			// the one re-hit-tested, decides the target.
			if (selectableVisual != this)
			{
				Structure tmp;
				CheckForTunnel(pos, out tmp);
				RollbackLastPreview();
				selectableVisual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);
                
                FrameworkElement selectableElement = DesignerNodeHelpers.GetSelectableElement(elementAtPosition);
                DiagramCanvas designerCanvas = GetDesignerCanvas(elementAtPosition);
                return PreviewLeftButtonDownInternal(pos, selectableElement, designerCanvas, previousStructure, wasOverTempTunnel);
			}
			return false;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		internal bool PreviewLeftButtonDownInternal(UIPosition pos,
			FrameworkElement selectableVisual,
			DiagramCanvas diagramCanvas,
			Structure previousStructure,
			bool wasOverTempTunnel)
		{
			// Did we click on a wire, possibly starting a wire operation on the wire?
			var clickHandled = false;
			var nearestWire = GetNearestWire(pos, WiringToolHitBehavior.IgnoreRecentJoints);
			var docModel = DesignerNodeHelpers.GetModelForVisual(selectableVisual);

			// If we are over a wire, then get the "real" model element.
			// For non-branching wires, we use either the wire or a segment for the model that was selected.
			// We prefer segments because those tell us the direction of the wire while the wire itself does not (usually).
			// In the branching case, we use the wire itself if there isn't
			// a selectableVisual that provides that value.
			// This allows us to hit wires that have only joints to start.
			if ((docModel is WireSegment) || (docModel is Wire))
			{
				// A click on a wire while not wiring is left unhandled, so the click can select
				// the wire or move the terminal instead of branching.
				if (_wiringContext == null)
				{
					return clickHandled;

					// We only want to allow branching from an existing wire when creating 
					// wires. Otherwise, clicking on a wire will cause you to branch 
					// from the wire instead of moving the terminal or selecting the wire for example. 
				}
			}

			if ((docModel == null) || (docModel is Wire))
			{
				// However, if we have a non-wire selectableVisual, we should use that instead instead.
				// This accounts for the case when a wire is clicked on that is attached to
				// a non-wire model element. For example, two nodes may be connected with a straight wire.
				// In that instance, a mouse click will select the node, not the wire, so we need to use that visual
				// instead.
				// If we don't match either case above, then the non-wire case will not work properly!
				if ((selectableVisual == null) && (nearestWire.Presentation != null) && nearestWire.Model.Child.Wire.GetWiringBehavior().SupportsSegmentBranching)
				{
					selectableVisual = nearestWire.Presentation;
				}
				if ((selectableVisual != null) && (nearestWire.Model != null))
				{
// ReSharper disable once UnusedVariable
					var diagram = DesignerNodeHelpers.GetModelForVisual(diagramCanvas) as Diagram;

					if (nearestWire.Presentation != null)
					{
						selectableVisual = nearestWire.Presentation;
					}

					if (_wiringContext != null)
					{
						IWireChild endTarget = nearestWire.Model.Child;
						if ((endTarget is WireJoint) || (endTarget is WireSegment))
						{
							if (!nearestWire.Model.Child.Wire.GetWiringBehavior().SupportsSegmentBranching)
							{
								// If we aren't supporting branching, don't
								// do any wire operations when in wire mode.
								return clickHandled;
							}
						}
						var wiringEnd = endTarget as IWiringEnd;
						if (wiringEnd != null)
						{
							clickHandled = true;
							EndWiring(
								selectableVisual,
								wiringEnd,
								nearestWire.BranchPoint);
						}
					}
					else
					{
						var wiringStart = nearestWire.Model.Child as IWiringStart;
						if (wiringStart != null)
						{
							clickHandled = true;
							StartWiring(
								selectableVisual,
								wiringStart,
								nearestWire.BranchPoint,
								CreateDiagramPointInRootDiagram(pos, true),
								false);
						}
					}
				}
			}

			// If we aren't already wiring and we clicked on a wire segment, we can
			// jump into a wire operation after clicking on it.
			// This is a little bit confusing and might need to be removed.
			// We don't want to support FulcrumStrategies.TerminalsOnly in this case.

			if (!clickHandled && (_wiringContext != null) && docModel is Structure)
			{
				var structure = (Structure)docModel;
				EndWiring(
					selectableVisual, structure, CreateDiagramPointInRootDiagram(pos, true));
				clickHandled = true;
			}

			if (!clickHandled && (_wiringContext != null) && (docModel is Node))
			{
				var node = (Node)docModel;
				var p = CreateDiagramPointInRootDiagram(pos, true);
				var rootDiagram = DesignerNodeHelpers.GetModelForVisual(_rootCanvas) as RootDiagram;
// ReSharper disable once PossibleMultipleEnumeration
				var terminalDistanceQuery = node.WireableTerminals.Select(t => new
					{
						Terminal = t,
						Distance = GetDistance(t.TransformActualHotspot(rootDiagram), p.Point)
					});
// ReSharper disable once PossibleMultipleEnumeration
				if (terminalDistanceQuery.Any())
				{
// ReSharper disable once PossibleMultipleEnumeration
					var nearestTerminals = terminalDistanceQuery.OrderBy(d => d.Distance);
					var terminalMinDistance = nearestTerminals.First();
					// A click nearest the terminal the wire started from does not end on it; the
					// click falls through to tacking or preview handling below.
					if (terminalMinDistance.Terminal != _beginTerminal)
					{
						EndWiring(
							selectableVisual, terminalMinDistance.Terminal, p);
						clickHandled = true;
					}
				}
			}

			if (!clickHandled && (_wiringContext != null))
			{
				if (wasOverTempTunnel)
				{
					EndWiring(
						selectableVisual, previousStructure, CreateDiagramPointInRootDiagram(pos, true));
					clickHandled = true;
				}
			}

			if (!clickHandled && (_wiringContext != null))
			{
				// Tacking rolls back the preview, snaps the point, moves it off the mouse, fixes a
				// joint and pushes it. The route hint then resets so the next leg picks its own
				// direction.
				if (_wiringContext.Behavior.SupportsTacking)
				{
					RollbackLastPreview();

					ITransactionManager tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;
					using (IActiveTransaction at = tm.BeginTransaction("Tack Wire", TransactionPurpose.NonUser))
					{
						var p = CreateDiagramPointInRootDiagram(pos, false);
						p = MoveWiringPointAwayFromMouse(p);
						p = new DiagramPoint(p.Diagram, RoundToGrid(p.Point));
						// The tack joint is pushed with no _lastPreview, so the next rollback
						// removes the next preview rather than this tack.
						_lastTackJoint = _wiringContext.TackCurrentWire(_userHint, p, WiringTackBehavior.HitVisibleDiagram);
						_lastPreviewJoints.Push(_lastTackJoint);
						_userHint = WireRouteHint.AnyDirection;
						clickHandled = true;
						at.Commit();
					}
				}

				// If we aren't supporting tacking, mouse down only (e.g. drag and drop wiring), then we don't support additional
				// wire branching, so there is no other additional behaviors we need to provide.
				else if (!WireDraggingOnly)
				{
					ProcessPreviewMouseMove(pos);
					clickHandled = true;
				}
			}
			return clickHandled;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
		internal void ProcessPreviewMouseMove(UIPosition pos)
		{
			// if there is some other software element capturing the mouse,
			// we don't do anything because it probably wouldn't make sense
			// to show wiring hints during that operation.
			var capturedElement = Mouse.Captured as FrameworkElement;
			// While another element holds the mouse, no preview is rebuilt; the last preview and
			// the adorners stay as they were.
			if (capturedElement != null)
				return;

			DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
			// This returns null when not wiring, and a using block on null does nothing, so atomic
			// grouping happens only during a wire operation.
			using (BeginAtomicAction(designer.SourceFile.TransactionManager))
			{
				if (_wiringBarChild != null)
				{
					var initialWiringBarPosition = _wiringTerminalBarStart.GetPosition(designer);
					var currentPosition = pos.GetPosition(designer);
					// The terminal bar is removed once the mouse is more than 50 units from where
					// it was shown on either axis.
					if (Math.Abs(initialWiringBarPosition.X - currentPosition.X) > 50 ||
						Math.Abs(initialWiringBarPosition.Y - currentPosition.Y) > 50)
					{
						RemoveWiringTerminalBar();
					}
				}
				RollbackLastPreview();
				MouseMoveUpdateAdorners(pos);
                
                FrameworkElement visual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, HitTestFilterCallback);
                FrameworkElement selectableVisual = DesignerNodeHelpers.GetSelectableElement(visual);
                
                DiagramCanvas designerCanvas = GetDesignerCanvas(visual);
				var model = DesignerNodeHelpers.GetModelForVisual(visual);
				var diagramModel = DesignerNodeHelpers.GetModelForVisual(designerCanvas) as Diagram;

				var nearestWire = GetNearestWire(pos, WiringToolHitBehavior.IgnoreRecentJoints);

				if (_wiringContext != null)
				{
					var endPosition = CreateDiagramPointInRootDiagram(pos, false);
					var startPosition = _wiringContext.GetStartDiagramPoint();

					// The hint is recomputed from the start point and the current point on every
					// move. Space can still flip it through FlipWire.
					_userHint = _wiringContext.Behavior.GetInitialUserHint(
						startPosition, endPosition, _userHint);

					ITransactionManager tm = designer
						.SourceFile.TransactionManager;
					using (var transaction = tm.BeginTransaction("Extend Wire", TransactionPurpose.NonUser))
					{
						WireJoint joint = null;

						// We can end the wiring on a "non-terminal" by checking where we are and then
						// seeing if it can accept wires. Those are all cases where we aren't near
						// a wire. Because wires don't have terminals, we need the separate logic.
						if ((nearestWire != null) && (nearestWire.Model != null) &&
							nearestWire.Model.Child.Wire.GetWiringBehavior().SupportsSegmentBranching)
						{
							if (nearestWire.Model.Child is WireJoint)
							{
								// The end target and point are stored so that ForceWiringPreview
								// can rebuild this same preview without a mouse move.
								_lastWiringEnd = (WireJoint)nearestWire.Model.Child;
								joint = _wiringContext.PreviewEndOnJoint(_userHint, (WireJoint)nearestWire.Model.Child);
								UpdateEndWirePresentation(nearestWire.Presentation as IWirePathPresentation);
							}
							else if (nearestWire.Model.Child is WireSegment)
							{
								_lastWiringEnd = (WireSegment)nearestWire.Model.Child;
								_lastWiringEndPoint = nearestWire.BranchPoint;
								joint = _wiringContext.PreviewEndWiringOnSegment(_userHint, (WireSegment)nearestWire.Model.Child, nearestWire.BranchPoint);
								UpdateEndWirePresentation(nearestWire.Presentation as IWirePathPresentation);
							}
						}
						else
						{
							var targetStructure = DesignerNodeHelpers.GetModelForVisual(selectableVisual) as Structure;

							if (targetStructure != null)
							{
								joint = _wiringContext.PreviewEndOnStructure(_userHint, targetStructure, endPosition);
								_lastWiringEnd = targetStructure;
								_lastWiringEndPoint = endPosition;
							}
							else
							{
								endPosition = MoveWiringPointAwayFromMouse(endPosition);
								joint = _wiringContext.PreviewEndOnDiagram(_userHint, endPosition);
								_lastWiringEnd = diagramModel;
								_lastWiringEndPoint = endPosition;
							}
							UpdateEndWirePresentation(null);
						}

						// We must focus the control on each mouse move or the PreviewKeyDown event might
						// not be delivered to this control.
						this.PlatformFocus();

						ICompletedTransaction completedtransaction = transaction.Commit();

						// Only a committed preview is recorded. Otherwise no joint is pushed and
						// nothing is left to roll back.
						if (completedtransaction.Status == TransactionResultStatus.Committed)
						{
							_lastPreview = completedtransaction;
							_lastPreviewJoints.Push(joint);
						}
					}
				}
			}
		}

		internal void ProcessPreviewLeftButtonUp(UIPosition pos)
		{
			// This is OSX WiringMode. There is no double-click support here currently.
			if (WireDraggingOnly)
			{
				EndWiringForMouse(pos);
			}
		}

		private void EndWiringForMouse(UIPosition pos)
		{
			// Only end wiring if we are already wiring. This method is also called when not
			// wiring (which is handy for drag/drop wiring).
			if (_wiringContext != null)
			{
				FrameworkElement visual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);
				DiagramCanvas designerCanvas = GetDesignerCanvas(visual);
				var diagramModel = DesignerNodeHelpers.GetModelForVisual(designerCanvas) as Diagram;
				EndWiring(
					null, diagramModel, CreateDiagramPointInRootDiagram(pos, true));
			}
		}

		internal void ProcessMouseDoubleClick(UIPosition pos)
		{
			// mouse left button down, mouse left button up, mouse double click
			// is the mouse sequence. I need to swallow the first one because it is
			// actually the third I care about.
			if (!WireDraggingOnly && _wiringContext != null)
			{
				EndWiringForMouse(pos);
				_ignoreNextLeftButtonDown = true;
			}
		}

		internal bool ProcessPreviewKeyDown(Key key)
		{
			var keyWasHandled = false;
			switch (key)
			{
				case Key.Escape:
					CancelWiring();
					break;
				case Key.Space:
					FlipWire();
					break;
			}
			// This always returns false, even for Escape and Space, so the key events are not
			// marked handled.
			return keyWasHandled;
		}

		internal void ProcessAnyMouseLeftButtonDown(object source)
		{
			// We handle any mouse down that is not on the WiringTool, and that is not on the
			// designer itself and that is after the WiringTool in visual tree order.
			// If we get one of these, that means something else on the screen was clicked
			// and we should cancel our action.
			// This isn't registered when in a wire operation.
			if (InWireOperation)
			{
				var designerEditcontrol = DesignerEditControl.GetDesigner(this);
				var sourceVisual = source as FrameworkElement;
				// Wiring is cancelled when the designer is gone, or when the click came from
				// inside the root visual but outside this designer.
				if (designerEditcontrol == null || (sourceVisual != null
				                                    && UIHelpers.RootVisual != null &&
				                                    UIHelpers.RootVisual.IsAncestorOf(sourceVisual)
				                                    && !designerEditcontrol.IsAncestorOf(sourceVisual)))
				{
					CancelWiring();
				}
			}
		}

		internal virtual void ShowTerminalsForChild(FrameworkElement child)
		{
			// Hiding (null) is always allowed. Showing is skipped when hints are off.
			if (!ShowWireHints && child != null)
			{
				return;
			}
			if (ShowChildTerminals)
			{
				if (_showingTerminalsFor == child)
				{
					return;
				}
				if (child == null)
				{
					if (_terminalAdorner != null)
					{
						this.AdornerManager.RemoveAdorner(this, (FrameworkElement)_terminalAdorner.AdornedElement, _terminalAdorner);
						_terminalAdorner = null;
					}
					_showingTerminalsFor = null;
					return;
				}
				// Any existing adorner is cleared first, so at most one terminal adorner is
				// active.
				ShowTerminalsForChild(null);
				if (DesignerNodeProperties.GetShowTerminals(child))
				{
					_terminalAdorner = new WiringTerminalAdorner(child, this);
					this.AdornerManager.AddActiveAdorner(this, child, _terminalAdorner);
					_showingTerminalsFor = child;
					_showingTerminalRect = DesignerNodeHelpers.GetUIElementRect(child, this);
					// The rect is grown by 30 on each side. MouseMoveUpdateAdorners keeps the
					// terminals shown while the mouse stays inside it, even after the element is
					// no longer hit.
					_showingTerminalRect = _showingTerminalRect.Inflated(30, 30);
				}
			}
		}

		/// <summary>
		/// Cancels the wiring operation that was just started.
		/// </summary>
		public void CancelWiring()
		{
			// Members are reset before the async transaction ends, so any callback during the end
			// already sees the tool as not wiring.
			ResetMembers();
            if (_isAggregate)
            {
                DesignerUIHelpers.SetForceCursor(this, false);
            }
            RemoveWiringTerminalBar();
			var tm = TransactionManager;
			// The transaction is ended only when this tool still owns it, since
			// CompleteTransaction also routes here.
			if (tm != null && tm.ActiveTransactionOwner == this)
			{
				tm.EndAsyncTransaction(this, true);
			}
		}

		/// <summary>
		/// Gets the WiringTool from the given visual branch.
		/// </summary>
		/// <param name="source">Visual element to use to find WiringTool.</param>
		/// <returns>WiringTool if found, null otherwise.</returns>
		[SuppressMessage(
			"Microsoft.Design",
			"CA1011:ConsiderPassingBaseTypesAsParameters",
			Justification = "Can't use the base type because Silverlight requires the child type")]
		public static WiringTool GetWiringTool(FrameworkElement source)
		{
			return source.GetInheritedValue(WiringToolProperty) as WiringTool;
		}

		/// <summary>
		/// Extends the previewed wire onto the given terminal.
		/// </summary>
		/// <param name="terminal">terminal to end on.</param>
		/// <param name="position">Position in the current diagram that was mouse-overed.</param>
		public void PreviewEndWiringOnTerminal(WireableTerminal terminal, UIPosition position)
		{
			if (_wiringContext != null)
			{
				using (DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager.BeginAtomicAction())
				{
					RollbackLastPreview();

					// terminal must be attached or we don't do anything
					if (terminal != null && terminal.State == ContentState.Attached &&
						terminal != _beginTerminal)
					{
						ITransactionManager tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;
						using (
							IActiveTransaction t = tm.BeginTransaction("Extend Wire", TransactionPurpose.NonUser))
						{
							var endPosition = _wiringContext.PreviewEndOnTerminal(_userHint, terminal);
							_lastWiringEnd = terminal;
							ICompletedTransaction completedtransaction = t.Commit();

							if (completedtransaction.Status == TransactionResultStatus.Committed)
							{
								_lastPreviewJoints.Push(endPosition);
								_lastPreview = completedtransaction;
							}
						}
					}
					else
					{
						ITransactionManager tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;
						using (IActiveTransaction t = tm.BeginTransaction("Extend Wire", TransactionPurpose.NonUser))
						{
							var p = MoveWiringPointAwayFromMouse(CreateDiagramPointInRootDiagram(position, false));
							var joint = _wiringContext.PreviewEndOnDiagram(_userHint, p);
							_lastWiringEnd = joint.Wire.Diagram;
							_lastWiringEndPoint = p;
							// We must focus the control on each mouse move or the PreviewKeyDown event might
							// not be delivered to this control.
							this.PlatformFocus();
							ICompletedTransaction completedtransaction = t.Commit();

							if (completedtransaction.Status == TransactionResultStatus.Committed)
							{
								_lastPreview = completedtransaction;
								_lastPreviewJoints.Push(joint);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts wiring from the terminal, or ends the current wire on it.
		/// </summary>
		/// <param name="terminal">Terminal to start or end on.</param>
		/// <param name="child">Presentation of the terminal's owner.</param>
		public void StartOrEndWiringFromTerminal(WireableTerminal terminal, FrameworkElement child)
		{
			StartOrEndWiringFromTerminalCore(terminal, child, false);
		}

		private void StartOrEndWiringFromTerminalCore(WireableTerminal terminal, FrameworkElement child,
			bool alreadyTracking)
		{
			if (_wiringContext != null)
			{
				// These are extra to allow more invisible tabbing of wires on LabVIEW
				// This is the TAB right away to end with a dangling wire
				// This is the second TAB to represent start/end on the same terminal
				if (terminal != _beginTerminal)
				{
					EndWiring(child, terminal, terminal.HotspotDiagramPoint);
				}
			}
			else
			{
				// If wiring, we go right into StartWiring, no LMB to create hints
				// This is the DIR (direct) tab to get wiring started.
				StartWiring(child, terminal, terminal.HotspotDiagramPoint, terminal.HotspotDiagramPoint,
					alreadyTracking);
			}
		}

		/// <summary>
		/// Handle the wiring operation when WiringTool is not tracking.
		/// </summary>
		/// <param name="presentationElement">Element to wire.</param>
		/// <param name="start">wire terminal model to start wiring from.</param>
		/// <param name="p">Point that is the same as where the mouse is.</param>
		/// <param name="mousePoint">Current position of mouse for first wire part.</param>
		/// <param name="alreadyTrackingIsOk">Whether or not this is call is ok in a user transaction.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		protected virtual void StartWiring(
			FrameworkElement presentationElement, IWiringStart start, DiagramPoint p, DiagramPoint mousePoint,
			bool alreadyTrackingIsOk)
		{
			// This is usually the active tool (not necessarily in comparison cases) and wiring the terminal with
			// a LMB click or finishing the tab and LMB click.
			if (alreadyTrackingIsOk ||
				(!DesignerEditControl.GetDesigner(this).IsTrackingUser))
			{
				// This lock is taken once per wire operation and released in ResetMembers.
				if (_commandManagerLock == null)
				{
					_commandManagerLock = CommandExtensions.BeginIgnoreInvalidateRequery();
				}

				_beginElement = presentationElement;
				_beginTerminal = start as WireableTerminal;

				ITransactionManager tm = TransactionManager;
				// The async transaction is opened before any wiring transactions so that they all
				// nest under it. EndWiring closes it with false and CancelWiring closes it with
				// true.
				tm.BeginAsyncTransaction("Wiring", this);
				
				using (IActiveTransaction at = tm.BeginTransaction("Start Wiring", TransactionPurpose.NonUser))
				{
					// The wiring context must exist before anything below runs, because the
					// behavior settings, start joint, tags and initial route hint all come from
					// it.
					_wiringContext = start.StartWiring(WiringScope.InterDiagram, WireDanglingEndHandling.Clip, p);

					// Make sure the start point snaps to grid if the designer surface does.
					if (_wiringContext.Behavior != null)
					{
						var designer = DesignerEditControl.GetDesigner(this);
						_wiringContext.Behavior.SnapToGridLine = DesignerSurfaceProperties.GetSnapToGrid(designer.EditPanel);
						_wiringContext.Behavior.AutoRoutingEnabled = DiagramAutoRoutingEnabled;
						_wiringContext.Behavior.SupportsTacking = SupportsTacking;
					}

					_lastTackJoint = _wiringContext.StartJoint;
					at.AddTag(new WiringTransactionTag(WiringTransaction.StartWiring));
					at.AddTag(new StartWiringTerminalTransactionTag(_wiringContext.StartJoint.Terminal));
					AddAdditionalTagsForBehavior(at, _wiringContext.Behavior);
					_lastPreviewJoints.Push(_wiringContext.StartJoint);

					// setup the type preferences after starting wiring as the _wiringContext may not
					// have been ready for some strategies, and we can cause exceptions if we try
					// to set the behavior before it is set
					var wireRouteHint = _wiringContext.Behavior.GetInitialUserHint(_wiringContext.StartJoint.DiagramPoint, p, WireRouteHint.AnyDirection);
					_userHint = wireRouteHint;
					at.Commit();
				}

				// We do this work to make sure that undoing doesn't remove the start wire transaction.
				using (
					IActiveTransaction t = tm.BeginTransaction("Initial Wire Stub", TransactionPurpose.NonUser))
				{
					var endPosition = _wiringContext.PreviewEndOnDiagram(_userHint, mousePoint);
					ICompletedTransaction completedtransaction = t.Commit();
					if (completedtransaction.Status == TransactionResultStatus.Committed)
					{
						_lastPreview = completedtransaction;
						_lastPreviewJoints.Push(endPosition);
					}
				}

				if (_isAggregate && ShowWireHints)
				{
					DesignerUIHelpers.SetForceCursor(this, true);
				}

                if (ShowWiringTerminalBar)
                {
                    AddWiringTerminalBar();
                }

				var selectionTool = SelectionTool.GetSelectionTool(_rootCanvas);
                if (selectionTool != null)
				{
					selectionTool.DeselectAll();
				}

				ShowTerminalsForChild(null);
				// Tell the old presentation to wire it's own way.
				if (presentationElement is IWirePathPresentation)
				{
					_startWirePresentation = (IWirePathPresentation)presentationElement;
					_startWirePresentation.UpdateStroke(WirePathPresentationState.Wiring);
				}
                this.PlatformFocus();
			}
		}
		
		private static void AddAdditionalTagsForBehavior(IActiveTransaction transaction, IWiringBehavior behavior)
		{
			foreach (var tag in behavior.AdditionalWiringTransactionTagsForBehavior)
			{
				transaction.AddTag(new WiringTransactionTag(tag));
			}
		}

		private void AddWiringTerminalBar()
		{
			// Only one timer is pending at a time. The bar appears 300 ms after wiring starts,
			// unless the wire ends or is cancelled first.
			if (_addWiringTerminalBarTimer == null)
			{
				_addWiringTerminalBarTimer = new DispatcherTimer();
				_addWiringTerminalBarTimer.Interval = TimeSpan.FromMilliseconds(WiringTermalDelay);
				_addWiringTerminalBarTimer.Tick += OnAddWiringTerminalBarTimerTick;
				_addWiringTerminalBarTimer.Start();
			}
		}

		private void OnAddWiringTerminalBarTimerTick(object sender, EventArgs e)
		{
			// This guards against a tick that arrives after the timer was already stopped, so the
			// bar is not added late.
			if (StopAddWiringTerminalBarTimer())
			{
				DoAddWiringTerminalBar();
			}
		}

		private bool StopAddWiringTerminalBarTimer()
		{
			if (_addWiringTerminalBarTimer != null)
			{
				_addWiringTerminalBarTimer.Stop();
				_addWiringTerminalBarTimer.Tick -= OnAddWiringTerminalBarTimerTick;
				_addWiringTerminalBarTimer = null;
				return true;
			}
			return false;
		}
		
		private void DoAddWiringTerminalBar()
		{
            if (_beginTerminal != null)
            {
                IWiringAdornerProvider provider = DesignerSurfaceProperties.GetWiringAdornerProvider(_beginElement);
                if (provider != null)
                {
                    _wiringBarAdorners = provider.CreateWireAdorners(_beginElement, _beginTerminal);
                    if (_wiringBarAdorners != null)
                    {
                        _wiringBarChild = _beginElement;
                        AdornerLayer layer = AdornerLayer.GetAdornerLayer(_beginElement);
                        var visualToLayer = TransformToVisual(layer);
                        if (layer != null)
                        {
                            foreach (ControlAdorner adorner in _wiringBarAdorners)
                            {
                                var terminal = _beginTerminal;
                                var viewElement = DesignerNodeHelpers.GetModelForVisual(_beginElement) as IViewElement;

                                // The offsets below place the bar next to the terminal hotspot,
                                // measured in adorner-layer coordinates relative to the adorned
                                // element's bounds.
                                var adornedVisibleRect = visualToLayer.TransformBounds(viewElement.Bounds);
                                var transformedTerminalRect =
                                    visualToLayer.TransformBounds(new Rect(
                                        viewElement.Bounds.Left + terminal.Bounds.Left,
                                        viewElement.Bounds.Top + terminal.Bounds.Top,
                                        terminal.Bounds.Width,
                                        terminal.Bounds.Height));

                                adorner.ForceOffset = true;
                                switch (WiringTerminalAdorner.DeterminePositioning(terminal))
                                {
                                    case TerminalVisualPositioning.LeftOf:
                                        adorner.PlacementOffset = new Point(10,
                                            transformedTerminalRect.Top - adornedVisibleRect.Top +
                                            transformedTerminalRect.Height * terminal.RelativeHotspot.Y - adornedVisibleRect.Height / 2);
                                        adorner.Placement = Placement.Left;
                                        break;
                                    case TerminalVisualPositioning.Above:
                                        adorner.PlacementOffset = new Point(10 - adornedVisibleRect.Width / 2, -6 - adornedVisibleRect.Height / 2);
                                        adorner.Placement = Placement.Top;
                                        break;
                                    case TerminalVisualPositioning.RightOf:
                                        adorner.PlacementOffset = new Point(10,
                                            transformedTerminalRect.Top - adornedVisibleRect.Top +
                                            transformedTerminalRect.Height * terminal.RelativeHotspot.Y - adornedVisibleRect.Height / 2);
                                        adorner.Placement = Placement.Right;
                                        break;
                                    case TerminalVisualPositioning.Below:
                                        adorner.PlacementOffset = new Point(10 - adornedVisibleRect.Width / 2, adornedVisibleRect.Height / 2 + 6);
                                        adorner.Placement = Placement.Bottom;
                                        break;
                                }

                                layer.Add(adorner);
                            }
                        }
                        // This records where the bar appeared, which ProcessPreviewMouseMove uses
                        // as the reference for the 50-unit removal distance.
                        _wiringTerminalBarStart = new UIPosition();
                    }
                }
            }
		}
       
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "wireModel", Justification = "TODO")]
		private static double AdjustHitTestDistance(FrameworkElement wirePresentation, Wire wireModel)
		{
			// Make the distance greater when the StrokeThickness is greater
			var hitTestDistance = HitTestDistance;

			var wirePresentationPath = wirePresentation as IWirePathPresentation;
			if (wirePresentationPath != null)
			{
				// The hit distance grows with half the stroke thickness, so it is measured from
				// the edge of the drawn stroke. For example, a stroke 4 thick gives 2 + 6 = 8.
				hitTestDistance = (wirePresentationPath.StrokeThickness / 2) + HitTestDistance;
			}

			return hitTestDistance;
		}

		private IDisposable BeginAtomicAction(ITransactionManager transactionManager)
		{
			if (_wiringContext != null)
			{
				return transactionManager.BeginAtomicAction();
			}
			return null;
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private Point CenterOfRect(Rect rect)
		{
			return new Point(rect.Left + rect.Width / 2,
				rect.Top + rect.Height / 2);
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private bool CheckForTunnel(UIPosition pos, out Structure tunnelStructure)
		{
			tunnelStructure = null;
			var visual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);
			var selectableVisual = DesignerNodeHelpers.GetSelectableElement(visual);
			var docModel = DesignerNodeHelpers.GetModelForVisual(selectableVisual);
			if (docModel is Tunnel)
			{
				tunnelStructure = ((Tunnel)docModel).Structure;
				return true;
			}
			return false;
		}

		private DiagramPoint CreateDiagramPointInRootDiagram(UIPosition uipos, bool roundToGrid)
		{
			Point relativePosition = DesignerSurfaceProperties.GetAsModelPosition(uipos, _rootCanvas);

			if (roundToGrid)
			{
				relativePosition = RoundToGrid(relativePosition);
			}

			var rootDiagram = DesignerNodeHelpers.GetModelForVisual(_rootCanvas) as RootDiagram;
			return new DiagramPoint(rootDiagram, relativePosition);
		}

		private double DistanceFromPoint(IViewElement element, Point point)
		{
			var closest = double.PositiveInfinity;
			var bounds = element.Bounds;

			// just checking horizontal projection onto side
			if ((bounds.Left <= point.X && point.X <= bounds.Right))
			{
				closest = Math.Min(closest, Math.Abs(point.Y - bounds.Top));
				closest = Math.Min(closest, Math.Abs(point.Y - bounds.Bottom));
			}

			// just checking vertical projection onto a side
			if ((bounds.Top <= point.Y && point.Y <= bounds.Bottom))
			{
				closest = Math.Min(closest, Math.Abs(point.X - bounds.Left));
				closest = Math.Min(closest, Math.Abs(point.X - bounds.Right));
			}

			// Inside an edge's projection, the nearest side distance is squared so that it matches
			// the corner case, which already returns squared distances. Values are compared only
			// with each other.
			if (!double.IsInfinity(closest))
			{
				// if we found a side it is really the squared distance
				closest = closest * closest;
			}
			else
			{
				// we are beyond the corner. closest is the absolute min of the four corner distances
				closest = DistanceSquared(point, CenterOfRect(bounds));
				closest = Math.Min(closest, DistanceSquared(point, bounds.TopLeft()));
				closest = Math.Min(closest, DistanceSquared(point, bounds.TopRight()));
				closest = Math.Min(closest, DistanceSquared(point, bounds.BottomLeft()));
				closest = Math.Min(closest, DistanceSquared(point, bounds.BottomRight()));
			}

			return closest;
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private double DistanceSquared(Point a, Point b)
		{
			var x = a.X - b.X;
			var y = a.Y - b.Y;
			return x * x + y * y;
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "child", Justification = "TODO")]
		private void EndWiring(FrameworkElement child, IWiringEnd end, DiagramPoint p)
		{
			using (DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager.BeginAtomicAction())
			{
				// The preview is rolled back first, so the real end is built on the committed wire
				// and not on top of the preview.
				RollbackLastPreview();

				ITransactionManager tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;
				using (IActiveTransaction at = tm.BeginTransaction("End Wiring", TransactionPurpose.NonUser))
				{
					end.EndWiring(_wiringContext, _userHint, p);
					
					at.Commit();
				}
			}

			// Bookkeeping happens after the atomic action closes. The async transaction ends
			// without cancel, which keeps the wire.
			var tm2 = TransactionManager;
			tm2.EndAsyncTransaction(this, false);
			ResetMembers();
            if (_isAggregate)
            {
                DesignerUIHelpers.SetForceCursor(this, false);
            }

            RemoveWiringTerminalBar();
            ShowTerminalsForChild(null);
		}

		/// <summary>
		/// Force the preview window to appear now instead of waiting for mouse moves.
		/// </summary>
		private void ForceWiringPreview()
		{
			// Without a recorded end target there is nothing to rebuild until the next mouse move.
			if (_lastWiringEnd != null)
			{
				DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
				using (designer.SourceFile.TransactionManager.BeginAtomicAction())
				{
					RollbackLastPreview();
					ITransactionManager tm = designer.SourceFile.TransactionManager;

					using (var transaction = tm.BeginTransaction("Extend Wire", TransactionPurpose.NonUser))
					{
						var joint = _lastWiringEnd.PreviewEndWiring(_wiringContext, _userHint, _lastWiringEndPoint);

						ICompletedTransaction completedtransaction = transaction.Commit();

						if (completedtransaction.Status == TransactionResultStatus.Committed)
						{
							_lastPreviewJoints.Push(joint);
							_lastPreview = completedtransaction;
						}
					}
				}
			}
		}
		
		private bool ElementIsVisible(Element e)
		{
			// A null parent ends the walk. An element is visible only if every enclosing nested
			// diagram is among its structure's visible diagrams.
			if (e == null) return true;
			if (e.Parent as NestedDiagram != null)
			{
				var nestedDiagram = (NestedDiagram)e.Parent;
				if (!nestedDiagram.Structure.VisibleNestedDiagrams.Contains(nestedDiagram)) return false;
			}
			return ElementIsVisible(e.Parent);
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private IEnumerable<Tuple<IViewElement, double>> GetCloseElements(IViewElement element, Rect hitRect)
		{
			var scene = from e in element.HitTest(hitRect) select e;

			// structures and diagrams do not have bounds, but their children may be hittable even outside of the display rect
			var structures = from e in scene.OfType<Structure>() select e;
			var diagrams = from e in scene.OfType<Diagram>() select e;

			// exclude structures and diagrams from the rest of the elements hit by scenegraph
			scene = from e in scene
					 where !(e is Structure) && !(e is Diagram)
					 select e;

			// make sure that elements in closed structures/diagrams do not show
			scene = from e in scene
					 where (e is Element ? ElementIsVisible((Element)e) : true)
					 select e;

			// get the distance from hitRect to each element
			var close = from s in scene
							select new Tuple<IViewElement, double>(
								s,
								DistanceFromPoint(s, CenterOfRect(hitRect)));

			// search the structures and diagrams themselves for any possibly hit elements
			foreach (var structure in structures)
			{
				// The hit rect is transformed into each structure's and diagram's space, and the
				// search recurses, because their children can lie outside the parent's own bounds.
				close = close.Concat(GetCloseElements(structure, element.TransformRect(hitRect, structure)));
			}

			foreach (var diagram in diagrams)
			{
				close = close.Concat(GetCloseElements(diagram, element.TransformRect(hitRect, diagram)));
			}

			return close;
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private static DiagramCanvas GetDesignerCanvas(FrameworkElement element)
		{
			if (element is DiagramCanvas)
			{
				return element as DiagramCanvas;
			}
			return DesignerNodeHelpers.GetParentPanel(element) as DiagramCanvas;
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private double GetDistance(Point p1, Point p2)
		{
			return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "gridSize", Justification = "TODO")]
		private WireRouteHint GetLastProminentSegmentDirection(WireJoint lastPreviewJoint, Size gridSize)
		{
			// A joint with no neighbours defaults to horizontal. Otherwise the direction is
			// vertical when its X matches the first neighbour within the epsilon.
			if (lastPreviewJoint.AdjacentJoints.Count == 0)
			{
				return new WireRouteHint(WireRouteDirections.Horizontal);
			}

			var adjacentJoint = lastPreviewJoint.AdjacentJoints[0];

			var wireRouteDirection = new WireRouteHint((Math.Abs(lastPreviewJoint.Point.X - adjacentJoint.X) <= WireJoint.JointDoubleEpsilon)
														   ? WireRouteDirections.Vertical
														   : WireRouteDirections.Horizontal);

			return wireRouteDirection;
		}

		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.SourceModel.Modeling.DiagramPoint", Justification = "TODO")]
		private NearestWire GetNearestWire(UIPosition position, WiringToolHitBehavior hitBehavior)
		{
			var nearestWire = new NearestWire();

			// Sort target wires by distance.
			var smallestDistance = double.PositiveInfinity;
			DiagramCanvas rootCanvas = DesignerNodeHelpers.PanelFromPosition(this, position, null) as DiagramCanvas;
			var rootDiagram = DesignerNodeHelpers.GetModelForVisual(rootCanvas) as Diagram;
			var designer = DesignerEditControl.GetDesigner(this);

			if (rootCanvas != null && rootDiagram != null)
			{
				new DiagramPoint(rootDiagram, DesignerSurfaceProperties.GetAsModelPosition(position, rootCanvas));
				foreach (var wire in rootDiagram.Wires)
				{
					var framework = designer.TryGetVisualForModel(wire);
					if (framework != null)
					{
						var wireChild = GetNearestWireChild(framework, wire, position, hitBehavior);
						if (wireChild != null)
						{
							// The strict comparison means that among equal distances the first
							// wire in diagram order is kept.
							if (wireChild.Distance < smallestDistance)
							{
								smallestDistance = wireChild.Distance;
								nearestWire.Presentation = framework;
								nearestWire.Model = wireChild;
							}
						}
					}
				}
			}

			return nearestWire;
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		private FrameworkElement GetNearestWireable(UIPosition position)
		{
			var panel = DesignerNodeHelpers.DiagramPanelFromPosition(this, position);
			if (panel == null)
			{
				panel = (Panel)DesignerNodeHelpers.GetRootElement(DesignerEditControl.GetDesigner(this).EditPanel);
			}

			var dm = DesignerNodeHelpers.GetModelForVisual(panel);


			IViewElement diagram = dm as IViewElement;
			position = new UIPosition(panel, position.GetPosition(panel));

			Point p = DesignerSurfaceProperties.GetAsModelPosition(position, panel);

			// Points in a nested diagram are moved to the parent structure's space, so the
			// structure and its siblings can be hit.
			if (dm is NestedDiagram)
			{
				IViewElement panelDiagram = diagram;
				diagram = (IViewElement)((NestedDiagram)dm).Parent;
				p = panelDiagram.TransformPoint(p, diagram);
			}

			var hitRect = new Rect(p, new Size());

			// The search covers 20 units around the point on each side.
			hitRect = hitRect.Inflated(20, 20);

			var toReturn = GetNearestWireableModel(diagram, hitRect) as Element;
			return DesignerEditControl.GetDesigner(this).TryGetVisualForModel(toReturn);
		}

		private IViewElement GetNearestWireableModel(IViewElement element, Rect hitRect)
		{
			var models = GetCloseElements(element, hitRect);
			var point = CenterOfRect(hitRect);
			var sortedModels = from e in models orderby e.Item2 select e.Item1;
			foreach (var model in sortedModels)
			{
				// Terminals are skipped, since terminal adorners cover them. The nearest other
				// acceptable element wins.
				if (!(model is Terminal) && IsAcceptableWireable(model, hitRect))
				{
					return model;
				}
			}
			return null;
		}

		private NearWireChild GetNearestWireChild(FrameworkElement wirePresentation, Wire wireModel,
			UIPosition position, WiringToolHitBehavior hitBehavior)
		{
			var canvas = wirePresentation.GetParent().Visual as DiagramCanvas;

			var diagram = (Diagram)DesignerNodeHelpers.GetModelForVisual(canvas);

			var modelPosition = DesignerSurfaceProperties.TranslateToModelPosition(canvas, position.GetPosition(canvas));

			// Make the distance greater when the StrokeThickness is greater
			var hitTestDistance = AdjustHitTestDistance(wirePresentation, wireModel);

			var behavior = wireModel.GetWiringBehavior();

			// When forming wires, we can't branch off of the wire that we are currently drawing.
			// In the tack case we can if we are also ignoring recent joints.
			var nearWireChildren =
				behavior.GetNearWireChildren(wireModel, new DiagramPoint(diagram, modelPosition), hitTestDistance);

			// When the hit behavior is IgnoreRecentJoints, we prevent the user from attaching to
			// the wire that they most recently drew. This allows tacking.
			if ((hitBehavior == WiringToolHitBehavior.IgnoreRecentJoints) && (_lastPreviewJoints.Count > 0))
			{
				IEnumerable<WireJoint> prohibitNearWireChildrenQuery;
				// When the top of the joint stack is not the start joint, the joints walked back
				// from the newest preview joint are prohibited. The walk continues while a joint
				// is within the hit distance or is not yet the start joint. This keeps the cursor
				// from snapping onto the wire it is drawing.
				if (_lastPreviewJoints.Peek() != _wiringContext.StartJoint)
				{
					var prohibitedSegmentQuery = wireModel.WalkJoints(_lastPreviewJoints.Peek())
						.TakeWhile(p => p.Current.GetDistance(_lastPreviewJoints.Peek()) < hitTestDistance ||
										p.Current != _wiringContext.StartJoint)
						.Select(p => p.Current);
					prohibitNearWireChildrenQuery = prohibitedSegmentQuery;
				}
				else // We don't allow movement along our own wire. We are free to tack in any orientation now.
				{
					// If our last preview is the start joint, there isn't anything before it, so we prohibit moving along ourself.
					prohibitNearWireChildrenQuery = new List<WireJoint> { _wiringContext.StartJoint };
				}

				// Segments of the prohibited joints are excluded too, so a hit on the freshly
				// drawn segment between them is also ignored.
				var prohibitedDirectionQuery = prohibitNearWireChildrenQuery.SelectMany(j => j.GetSegments()).Distinct();

				var prohibitedChildren = prohibitNearWireChildrenQuery.Cast<IWireChild>().
					Concat(prohibitedDirectionQuery.Cast<IWireChild>());

				return
					nearWireChildren.
						Where(c => !prohibitedChildren.Contains(c.Child)).
						OrderBy(c => c.Distance).
						FirstOrDefault();
			}

			return
				nearWireChildren.
					OrderBy(c => c.Distance).
					FirstOrDefault();
		}

		private void HandleAnyMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			ProcessAnyMouseLeftButtonDown(e.OriginalSource);
		}

		private void HandleCreateWires(object sender, ExecutedRoutedEventArgs e)
		{
			CreateWiresBetweenSelection();
		}

		private void HandleDisconnectSelection(object sender, ExecutedRoutedEventArgs e)
		{
			DisconnectSelection();
		}

		private void HandleLoaded(object sender, RoutedEventArgs e)
		{
			// Imports are satisfied once, on the first load where a host is available. Later loads
			// do nothing.
			if (!_didLoadedInit)
			{
				var host = this.GetHost();
				if (host != null)
				{
					host.CompositionContainer.SatisfyImportsOnce(this);
					_didLoadedInit = true;
				}
			}
		}	
		
		private void HandlePreviewKeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = ProcessPreviewKeyDown(e.Key);
		}

		private void HandlePreviewLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = ProcessPreviewLeftButtonDown(new UIPosition(this, e));
		}

		private void HandlePreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			ProcessMouseDoubleClick(new UIPosition(this, e));
		}

		private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
		{
			ProcessPreviewMouseMove(new UIPosition(this, e));
		}

		private void HandlePreviewLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (WireDraggingOnly)
			{
				// In drag-only mode, releasing the button acts like a click first. Only when the
				// click is unhandled does the wire end at the release point.
				HandlePreviewLeftButtonDown(sender, e);
				if (!e.Handled)
				{
					ProcessPreviewLeftButtonUp(new UIPosition(this, e));
				}
			}
		}

		private void HandleRemoveBrokenWires(object sender, ExecutedRoutedEventArgs e)
		{
			RemoveBrokenWires();
		}

		private void HandleRemoveBrokenWiresFromSelection(object sender, ExecutedRoutedEventArgs e)
		{
			RemoveBrokenWiresFromSelection();
		}

		private void HandleRemoveWires(object sender, ExecutedRoutedEventArgs e)
		{
			RemoveWiresFromSelection();
		}

		private void HandleToggleAutoRouting(object sender, ExecutedRoutedEventArgs e)
		{
			AutoRoutingWire = !AutoRoutingWire;
		}

		private void HandleToggleTacking(object sender, ExecutedRoutedEventArgs e)
		{
			// This toggle is static, so it affects every wiring tool and also updates the wire
			// being drawn now.
			SupportsTacking = !SupportsTacking;
			if (_wiringContext != null)
			{
				_wiringContext.Behavior.SupportsTacking = SupportsTacking;
			}
		}

		private void HandleTransactionStarted(object sender, TransactionEventArgs e)
		{
			var designer = DesignerEditControl.GetDesigner(this);
			if (e.Reason == TransactionChangeReason.Started && e.Scope == TransactionScope.SourceFile && designer != null)
			{
				ShowTerminalsForChild(null);
			}
		}

		private HitTestFilterBehavior HitTestFilterCallback(DependencyObject potentialHitTestTarget)
		{
			var content = potentialHitTestTarget as FrameworkElement;
			if (content != null)
			{
				var tmpElem = DesignerNodeHelpers.GetModelForVisual(content) as Content;

				// Content that is not attached is skipped, but its children are still tested.
				if (tmpElem != null && (tmpElem.State != ContentState.Attached))
				{
					return HitTestFilterBehavior.ContinueSkipSelf;
				}
			}

			return HitTestFilterBehavior.Continue;
		}

		private bool IsAcceptableWireable(IViewElement element, Rect hitRect)
		{
			// if we are highlighting a wire start point and it is close, do not consider it a wireable.
			// Structures are allowed to be wired into their children
			if (_showingTerminalsFor != null)
			{
				var showingTerminalAsElement = DesignerNodeHelpers.GetModelForVisual(_showingTerminalsFor) as IViewElement;
				if (showingTerminalAsElement == element)
				{
					return true;
				}
			}

			var beginElementAsElement = DesignerNodeHelpers.GetModelForVisual(_beginElement) as IViewElement;
			// The element the wire started from counts as a target only when the point is inside
			// its bounds.
			if (beginElementAsElement == element)
			{
				var mousePt = new Point(hitRect.Left + hitRect.Width / 2,
										  hitRect.Top + hitRect.Height / 2);
				if (!element.Bounds.Contains(mousePt))
				{
					return false;
				}
			}

			return true;
		}

		private void MouseMoveUpdateAdorners(UIPosition pos)
		{
			#region Adorners

			var capturedElement = Mouse.Captured as FrameworkElement;
			if (capturedElement != null)
			{
				return;
			}

			// Hit test this object
			FrameworkElement visual = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, pos, null);
            FrameworkElement selectableVisual = DesignerNodeHelpers.GetSelectableElement(visual);

			DiagramCanvas designerCanvas = GetDesignerCanvas(visual);
			var showWireable = false;
			var showWire = false;
            
			var model = DesignerNodeHelpers.GetModelForVisual(selectableVisual);
			var hitModel = DesignerNodeHelpers.GetModelForVisual(visual);
			var nearestWire = GetNearestWire(pos, WiringToolHitBehavior.IgnoreRecentJoints);

			if (selectableVisual != null)
			{
				// When wiring, we don't want to show tunnel adorners when hovering
				// over them, so we always use their selectableVisual.
				if (_wiringContext != null)
				{
					// If we click on a wire, we always just use the wire visual.
					// This stops the adorner code from adorning a wire terminal when not in wiring mode.
					if ((hitModel is WireSegment) || (hitModel is Wire))
					{
						selectableVisual = null;
					}
				}

				// We are either hitting the wire or the terminal
				if (model != hitModel)
				{
					// If wiring, hovering over tunnel should select
					// tunnel instead of the parent structure!
					selectableVisual = null;
				}

				if (selectableVisual != null)
				{
					// Only do this for Terminals that aren't already rendered with names
					// It is happening too much right now and is the way we show which terminal we're hitting.
					// We want the the ability to tunnel out of a structure though, so we still need to connect that adorner...
					var docModel = DesignerNodeHelpers.GetModelForVisual(selectableVisual);

					// Don't show an adorner for a wire!
					if (!(docModel is Wire))
					{
						var contentModel = docModel as Content;

						// See CRD-18199 - Highlighting terminals on components isn't hapenning
						// That bug was meant for when we wire to just the diagram instead of making the code
						// more complex to make sure we end on terminals only.
						// It is perfectly valid for wires to not be ended on terminals any more.
						// Since this showing of terminals happens after the above wiring end check, it is possible
						// to revert the code below to the way it was before if needed...
						if ((contentModel == null) || (contentModel.State == ContentState.Attached))
						{
							ShowTerminalsForChild(selectableVisual);
							showWireable = true;
						}
					}
				}
			}

			// Different from what we use to hit a wire
			if (selectableVisual == null)
			{
				if (designerCanvas != null)
				{
					if (nearestWire.Presentation == null)
					{
// ReSharper disable once UnusedVariable
						var panel = DesignerNodeHelpers.PanelFromPosition(this, pos, null);
						var nearestWireable = GetNearestWireable(pos);
						if (nearestWireable != null)
						{
							ShowTerminalsForChild(nearestWireable);
							showWireable = true;
						}
					}
					else if (nearestWire.Model.Child.Wire.GetWiringBehavior().SupportsSegmentBranching)
					{
						showWire = true;
					}
				}
			}
			if (!showWireable)
			{
				// Terminals stay shown while the mouse is inside the inflated rect recorded when
				// they were shown.
				if ((_showingTerminalsFor != null) && (!_showingTerminalRect.Contains(pos.GetPosition(this))))
				{
					ShowTerminalsForChild(null);
				}
			}

			if (_wiringContext == null && _isAggregate && ShowWireHints)
			{
				DesignerUIHelpers.SetForceCursor(this, showWire);
			}

			if (_terminalAdorner != null)
			{
				_terminalAdorner.UpdateLastMouseMoveTime();
			}

			#endregion
		}

		// The idea here is to "roll" the joint up and outside
		// displaying the wire structure to help understand how
		// to follow the wire.
		private DiagramPoint MoveWiringPointAwayFromMouse(DiagramPoint currentMousePoint)
		{
			// Each coordinate moves one unit back toward the last preview joint, using the sign of
			// the offset. For example, with the last joint at (10,10) and the mouse at (40,5), the
			// point becomes (39,6). This keeps the joint off the exact mouse position so the next
			// hit test under the cursor does not land on the wire being previewed. With no joints
			// on the stack, the point is returned unchanged.
			if (_lastPreviewJoints.Count > 0)
			{
				// The offset is measured in the diagram of the last joint, but the shift is
				// applied to the original point in its own diagram.
				var lastPoint = currentMousePoint.TransformTo(_lastPreviewJoints.Peek().Wire.Diagram);
				var x = lastPoint.Point.X - _lastPreviewJoints.Peek().X;
				var y = lastPoint.Point.Y - _lastPreviewJoints.Peek().Y;
				var p = currentMousePoint.Point;
				p.X -= Math.Sign(x);
				p.Y -= Math.Sign(y);
				return new DiagramPoint(currentMousePoint.Diagram, p);
			}
			return currentMousePoint;
		}

		private void RegisterHandleAnyMouseLeftButtonDown()
		{
            // The handler is registered with handledEventsToo, so clicks that other controls
            // handle also reach it.
            if (_registeredMouseButton == false && UIHelpers.RootVisual != null)
            {
                UIHelpers.RootVisual.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleAnyMouseLeftButtonDown), true);
                _registeredMouseButton = true;
            }
		}
        
		private void RemoveBrokenWires(IEnumerable<Wire> fromList)
		{
			using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Remove broken wires", TransactionPurpose.User))
			{
				foreach (var wire in fromList)
				{
					wire.RemoveBrokenSegments();
				}

				// Commit transaction
				transaction.Commit();
			}
		}

		private void RemoveWiringTerminalBar()
		{
			StopAddWiringTerminalBarTimer();

			if (_wiringBarChild != null)
			{
				AdornerLayer layer = AdornerLayer.GetAdornerLayer(_wiringBarChild);
				if (layer != null)
				{
					// This is reached only after the bar was added, which assigns _wiringBarChild
					// and _wiringBarAdorners together.
					foreach (ControlAdorner adorner in _wiringBarAdorners)
					{
						layer.Remove(adorner);
					}
				}
				_wiringBarAdorners = null;
				_wiringBarChild = null;
			}
		}

		private void ResetMembers()
		{
			_beginTerminal = null;
			_beginElement = null;
			_wiringContext = null;
			_lastPreview = null;
			_lastPreviewJoints.Clear();
			_userHint = new WireRouteHint(WireRouteDirections.Any);
            _userHint = new WireRouteHint(WireRouteDirections.Any);
            // Releasing the lock here pairs with the single acquire in StartWiring.
            if (_commandManagerLock != null)
			{
                _commandManagerLock.Dispose();
				_commandManagerLock = null;
			}
			_userHint = WireRouteHint.AnyDirection;
			if (_startWirePresentation != null)
			{
				_startWirePresentation.UpdateStroke(WirePathPresentationState.Normal);
				_startWirePresentation = null;
			}
			if (_endWirePresentation != null)
			{
				_endWirePresentation.UpdateStroke(WirePathPresentationState.Normal);
				_endWirePresentation = null;
			}
		}

		/// <summary>
		/// Every preview step commits a nested NonUser transaction and pushes one joint; this
		/// undoes that transaction and pops the matching joint, so the joint stack and _lastPreview
		/// stay in step. The pop sits in finally so the stack is trimmed even if the revert throws.
		/// When _lastPreview is null nothing is popped, which keeps the start joint pushed by
		/// StartWiring at the bottom of the stack.
		/// </summary>
		private void RollbackLastPreview()
		{
			var tm = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager;
			// roll back the last preview transaction
			if (_lastPreview != null)
			{
				try
				{
					_lastPreview.RevertCommittedNestedTransaction();
				}
				finally
				{
					_lastPreview = null;
					_lastPreviewJoints.Pop();
				}
			}
		}

		private Point RoundToGrid(Point currentPosition)
		{
			var designer = DesignerEditControl.GetDesigner(this);
			if (DesignerSurfaceProperties.GetSnapToGrid(designer.EditPanel))
			{
				currentPosition = DesignerSurfaceProperties.RoundToGrid(designer.EditPanel, currentPosition);
			}
			return currentPosition;
		}

		private void UnregisterHandleAnyMouseLeftButtonDown()
		{
			if (UIHelpers.RootVisual != null && _registeredMouseButton)
			{
				UIHelpers.RootVisual.RemoveHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleAnyMouseLeftButtonDown));
				_registeredMouseButton = false;
			}
		}

		private void UpdateEndWirePresentation(IWirePathPresentation wirePathPresentation)
		{
			if (_startWirePresentation != null)
			{
				_startWirePresentation.UpdateStroke(WirePathPresentationState.Wiring);
			}
			// Only one end wire is highlighted at a time. The previous one returns to normal
			// before the new one is marked.
			if (wirePathPresentation != _endWirePresentation)
			{
				if (_endWirePresentation != null)
				{
					_endWirePresentation.UpdateStroke(WirePathPresentationState.Normal);
				}
				_endWirePresentation = wirePathPresentation;
				if (_endWirePresentation != null)
				{
					_endWirePresentation.UpdateStroke(WirePathPresentationState.Wiring);
				}
			}
		}
		#endregion

        #region IDesignerTool Members

        /// <summary>
        /// Activates the tool on the given designer.
        /// </summary>
        /// <param name="designer">Designer the tool is activated on.</param>
        /// <param name="designerPanel">Root panel of the designer.</param>
        /// <param name="isAggregate">Whether the tool is part of an aggregate tool.</param>
        public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
		{
			designer.SetValue(WiringToolProperty, this);
			_rootCanvas = designerPanel as DiagramCanvas;
			_isAggregate = isAggregate;

			designer.AddInputBindings(this, CommandExtensions.GetInputBindings((UIElement)this));

			designer.SourceFile.TransactionManager.TransactionStarted += HandleTransactionStarted;
			RegisterHandleAnyMouseLeftButtonDown();
		}
		
		/// <summary>
		/// Deactivates the tool on the given designer.
		/// </summary>
		public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
		{
		    // The property is cleared only if this tool still holds it, so a replacement tool's
		    // value is kept.
		    if (GetWiringTool(designer) == this)
		    {
		        designer.SetValue(WiringToolProperty, (WiringTool) null);
		    }
		    designer.RemoveInputBindings(CommandExtensions.GetInputBindings((UIElement)this));
		    designer.SourceFile.TransactionManager.TransactionStarted -= HandleTransactionStarted;
		    UnregisterHandleAnyMouseLeftButtonDown();
		    // A pending bar timer is stopped so it cannot add adorners after deactivation.
		    StopAddWiringTerminalBarTimer();
		}

		/// <summary>
		/// Defaults to true.
		/// </summary>
		public bool IsEditTool
		{
			get { return true; }
		}

		public bool IsModalTool
		{
			get { return false; }
		}

        public void CancelPendingOperations()
		{
			// no pending operations
		}

		/// <summary>
		/// The UI of this tool.
		/// </summary>
		public FrameworkElement Child
		{
			get { return ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault(); }
			set
			{
				ToolContent.Children.Clear();
				if (value != null)
					ToolContent.Children.Add(value);
			}
		}

		public bool UseCustomEventRouting
		{
			get { return true; }
		}

		#endregion

		#region IProvideRibbonContent Members

		public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
		{
			// The ribbon group is supplied only when more than one item is selected.
			if (selection.Count() > 1)
				return new List<Control> { new MultiSelectWireRibbonGroup() };
			return null;
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
		{
			return null;
		}

		#endregion

		#region IAsyncTransactionCreator Members
        
		public ITransactionManager TransactionManager
		{
			get
			{
                var model = DesignerNodeHelpers.GetModelForVisual(_rootCanvas);
                if (model != null)
                {
                    return model.TransactionManager;
                }
                return null;
			}
		}

		public void CompleteTransaction(bool cancel)
		{
			CancelWiring();
		}

        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
		{
			// if a new transaction is starting, automatically revert to not wiring.
			return TransactionTransferPolicy.CancelCurrent;
		}
        
        #endregion
    }
}
