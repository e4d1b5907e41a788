/*
 * Presents an event structure on a block diagram by wrapping the source-model structure and
 * exposing its event cases as EventDiagramViewModel items, plus static shell commands for the
 * configuration pane and the context menu. Each command handler first passes the selection through
 * FilterSelectionWithPropertyNodeReplacement, so a selected event data or filter node acts on its
 * owning structure. The handlers then read or write options on the attached events of each
 * structure's selected case, doing every write inside one transaction. Model notifications are
 * turned back into property change notifications so bound UI refreshes, and
 * UpdateEventPropertyItems refills two long-lived item collections from the selected case's
 * property nodes.
 */
namespace NationalInstruments.VI.Design
{
	using NationalInstruments.Composition;
	using NationalInstruments.Controls;
	using NationalInstruments.Controls.Primitives;
	using NationalInstruments.Controls.Shell;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Design;
	using NationalInstruments.LabVIEW.VI.Designer;
	using NationalInstruments.LabVIEW.VI.Designer.Resources;
	using NationalInstruments.PlatformFramework.Resources;
	using NationalInstruments.Shell;
	using NationalInstruments.SourceModel;
	using NationalInstruments.VI.SourceModel;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Sealed view model whose Model is always cast to VI.SourceModel.EventStructure and whose
	/// nested diagrams are cast to EventDiagramViewModel, so both casts assume the base class only
	/// ever holds those types here.
	/// </summary>
	public sealed class EventStructureViewModel : StackedStructureViewModel
	{
		#region Constants and Fields

		/// <summary>
		/// CreateCommandContent checks this gate before adding the event data and event filter
		/// groups to the configuration pane, so while the readiness does not allow it those groups
		/// are never shown.
		/// </summary>
		internal const CodeReadiness EventPropertyRightRailReadiness = CodeReadiness.OnHold;
		/// <summary>
		/// The same instance lives for the whole life of the view model and is cleared and refilled
		/// rather than replaced, so anything bound to EventDataItems keeps seeing the current
		/// contents.
		/// </summary>
		private readonly ObservableCollection<EventPropertyItem> _eventDataItems = new ObservableCollection<EventPropertyItem>();
		/// <summary>
		/// Kept the same way as _eventDataItems, but filled from the selected case's event filter
		/// node.
		/// </summary>
		private readonly ObservableCollection<EventPropertyItem> _eventFilterItems = new ObservableCollection<EventPropertyItem>();

		#endregion

		#region Constructors and Destructors

		public EventStructureViewModel(VI.SourceModel.EventStructure element)
			: base(element)
		{
		}

		#endregion

		#region Public Properties

		public override string ViewTemplate
		{
			get
			{
				// We need to return something other than null to trigger the default view style load mechanism.
				// The view style has an explicit TargetType and this value is never realy used.
				return string.Empty;
			}
		}

		// BUG 3892610: It is unclear why normally stacked structures do not have this, but event structures
		// are parenting their entire ancestor hierarchy with diagram selection adorners otherwise.
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// The foreground image is set to stretch on both axes with image-stretch slicing
				// and is yielded as the only render data item.
				var foregroundImageData = ForegroundImageData;
				foregroundImageData.HorizontalAlignment = HorizontalAlignment.Stretch;
				foregroundImageData.VerticalAlignment = VerticalAlignment.Stretch;
				foregroundImageData.SlicingStretchMode = SlicingStretchMode.ImageStretch;
				yield return foregroundImageData;
			}
		}

		public EventDiagramViewModel SelectedCase
		{
			get
			{
				// A null selection passes through as null, but a selected diagram of any other
				// view model type throws InvalidCastException.
				return (EventDiagramViewModel)SelectedDiagram;
			}
			set
			{
				// Selection goes through the model diagram of the given case, so a null value
				// throws here before anything changes.
				this.SelectDiagram(value.EventDiagram);
			}
		}

		public IEnumerable<EventDiagramViewModel> Cases
		{
			get
			{
				// The cast is lazy, so a nested diagram that is not an EventDiagramViewModel only
				// throws when the sequence is enumerated.
				return this.NestedDiagrams.Cast<EventDiagramViewModel>();
			}
		}

		public override bool IsSelectable(PlatformVisual source)
		{
			// When the view is an EventStructureControl the control decides hit selection; any
			// other view falls back to the base rule.
			EventStructureControl eventStructureControl = View.Visual as EventStructureControl;
			if (eventStructureControl != null)
			{
				return eventStructureControl.IsSelectable(source);
			}

			return base.IsSelectable(source);
		}

		public EventPropertyNodeViewModel SelectedEventData
		{
			get
			{
				// Searches the selected case's child view models on every read and yields null
				// when the case has no event data node; a null SelectedCase throws.
				return this.SelectedCase.ChildViewModels.OfType<EventPropertyNodeViewModel>().FirstOrDefault(vm => vm.Model is EventDataNode);
			}
		}

		public EventPropertyNodeViewModel SelectedEventFilter
		{
			get
			{
				// Same lookup as SelectedEventData, matching an event filter node instead; null
				// when the case has none.
				return this.SelectedCase.ChildViewModels.OfType<EventPropertyNodeViewModel>().FirstOrDefault(vm => vm.Model is EventFilterNode);
			}
		}

		public ObservableCollection<EventPropertyItem> EventDataItems
		{
			get
			{
				return _eventDataItems;
			}
		}

		public ObservableCollection<EventPropertyItem> EventFilterItems
		{
			get
			{
				return _eventFilterItems;
			}
		}

		public ObservableCollection<EventPropertyItem> GetEventPropertyItemsForCommand(ICommandEx command)
		{
			// The matching collection is refreshed from the selected case before it is returned,
			// so the caller sees current items; an unknown command gets a new empty collection
			// that nothing here ever fills.
			if (command.UniqueId == CaseEventDataCommand.UniqueId)
			{
				this.UpdateEventPropertyItems(this.SelectedEventData);
				return this.EventDataItems;
			}
			if (command.UniqueId == CaseEventFilterCommand.UniqueId)
			{
				this.UpdateEventPropertyItems(this.SelectedEventFilter);
				return this.EventFilterItems;
			}
			return new ObservableCollection<EventPropertyItem>();
		}

		public void UpdateEventPropertyItems(EventPropertyNodeViewModel nodeViewModel)
		{
			// Both properties are searched again on each test; a node from a case other than the
			// selected one matches neither, so neither collection changes, and the null check
			// stops a null argument from clearing a collection when the case has no such node.
			if (nodeViewModel == this.SelectedEventData && this.SelectedEventData != null)
			{
				_eventDataItems.Clear();
				_eventDataItems.AddRange(nodeViewModel.EventPropertyItems);
			}
			if (nodeViewModel == this.SelectedEventFilter && this.SelectedEventFilter != null)
			{
				_eventFilterItems.Clear();
				_eventFilterItems.AddRange(nodeViewModel.EventPropertyItems);
			}
		}

		/// <summary>
		/// True when there is more than one case or more than one item in either collection; for
		/// example one case with two event data items gives true, while one case with one data item
		/// and no filter items gives false.
		/// </summary>
		public bool AllowValueReordering => this.Cases.HasMoreThan(1) || this.EventDataItems.HasMoreThan(1) || this.EventFilterItems.HasMoreThan(1);

		public VI.SourceModel.EventStructure EventStructure
		{
			get
			{
				// The cast relies on the constructor having received an EventStructure, which its
				// parameter type ensures.
				return (VI.SourceModel.EventStructure)this.Model;
			}
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Reads go through SelectedCase, so a null selected case throws.
		/// </summary>
		public override string Pattern
		{
			get
			{
				// Event Structures require that there are no duplicate cases so the name of the
				// current case represents the entire structure.  Returning the name of the diagram
				// (which may or may not be the same as the pattern) will ensure the name stays in sync
				return this.SelectedCase.Pattern;
			}

			// Any assigned value is dropped, so the pattern can only change through the events
			// attached to the case.
			set
			{
				// Events cases names must be read-only and derived from name of the registered events
			}
		}

		public override TextAlignment CaseLabelAlignment => TextAlignment.Left;

		/// <summary>
		/// A zero-pixel width leaves the is-default column with no visible width in the cases list.
		/// </summary>
		public override DataGridLength CaseIsDefaultColumnWidth => _zeroColumnWidth;

		/// <summary>
		/// One pattern per case, in the order of Cases.
		/// </summary>
		public override IEnumerable<string> Patterns => this.Cases.Select(c => c.Pattern);

		public override void AddDiagram()
		{
			// Creating, adding and selecting the new case share one transaction, so a single undo
			// removes the case and restores the previous selection.
			using (var transaction = this.TransactionManager.BeginTransaction("Add Diagram."))
			{
				var newDiagram = VI.SourceModel.EventDiagram.Create(ElementCreateInfo.ForNew);
				this.EventStructure.AddEventCase(newDiagram);
				this.EventStructure.SelectedDiagram = newDiagram;
				transaction.Commit();
			}
		}

		#endregion

		#region member command implementations

		private static void HandleDuplicateCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Each structure is processed once, even when both it and one of its property nodes
			// are selected.
			FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).ForEach(vm => vm.ProcessDuplicateCase());
		}

		internal void ProcessDuplicateCase()
		{
			using (var transaction = this.TransactionManager.BeginTransaction(string.Empty))
			{
				// The copy becomes the selected case in the same transaction that creates it; a
				// selected diagram that is not an EventDiagram throws InvalidCastException.
				this.EventStructure.SelectedDiagram = ((VI.SourceModel.EventDiagram)this.EventStructure.SelectedDiagram).DuplicateCase();
				transaction.Commit();
			}
		}

		private static void HandleConfigureCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// First throws when the selection has no event structure; the matching can-execute
			// handler allows only exactly one structure, and that structure is the one used here.
			var eventStructure = (VI.SourceModel.EventStructure)FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).First().Model;
			var eventDiagram = (VI.SourceModel.EventDiagram)eventStructure.SelectedDiagram;
			// Attached events with no DiagramEvent are left out of the events the dialog starts
			// with.
			var selectedEvents = eventDiagram.AttachedEvents.Select(a => a.DiagramEvent).Where(de => de != null);
			var dialog = new EventStructureConfigurationDialogViewModel(eventStructure.FindAllEventSources(), selectedEvents);
			// The model is changed only when the dialog reports acceptance; a cancelled dialog
			// opens no transaction.
			if (dialog.DoShowDialog(site.RootVisual))
			{
				using (var transaction = eventDiagram.TransactionManager.BeginTransaction("Change Event"))
				{
					// The case's events are replaced with the dialog's choice as one undoable step
					// named "Change Event".
					eventDiagram.ResetEvents(dialog.SelectedEvents);
					transaction.Commit();
				}
			}
		}

		private static bool HandleCanConfigureCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Property nodes are mapped to their structure first, so a node and its own structure
			// together still count as one.
			return FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).HasExactly(1);
		}

		private static bool HandleUpdateLockPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The test getter decides whether the checkbox is enabled; the value getter feeds its
			// checked state.
			return AttachedEventsSupportOption(parameter, selection, e => e.SupportsPanelLocking, e => e.LockPanel);
		}

		private static void HandleLockPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAttachedEventsOption(parameter, selection, (e, v) => e.LockPanel = v, "Change Lock Panel");
		}

		private static bool HandleUpdateLimitInstances(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return AttachedEventsSupportOption(parameter, selection, e => e.SupportsInstanceLimit, e => e.LimitInstances);
		}

		private static void HandleLimitInstances(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAttachedEventsOption(parameter, selection, (e, v) => e.LimitInstances = v, "Change Limit Instances");
		}

		/// <summary>
		/// Tri-state result over the selected cases: two structures whose cases hold A (true) and B
		/// (false) give null; one structure with A and B both true gives true; two structures where
		/// only one case holds A (true) give null; an empty list gives true.
		/// </summary>
		private static bool? GetCheckedState(IList<VI.SourceModel.EventStructure> eventStructures, Func<AttachedEvent, bool> valueGetter)
		{
			var allAttachedEvents = eventStructures.SelectMany(es => ((VI.SourceModel.EventDiagram)es.SelectedDiagram).AttachedEvents).Where(attached => attached != null).ToList();
			var attachedEvents = allAttachedEvents.Where(valueGetter).ToList();
			bool anyChecked = attachedEvents.Any();
			// The state counts as unchecked when fewer events pass the getter than there are
			// structures, or when any attached event of a selected case fails the getter.
			bool anyUnchecked = eventStructures.Count > attachedEvents.Count || allAttachedEvents.Count > attachedEvents.Count;
			// Indeterminate only when events are mixed; otherwise checked exactly when nothing
			// counted as unchecked.
			return (anyChecked && anyUnchecked) ? (bool?)null : !anyUnchecked;
		}

		private static bool AttachedEventsSupportOption(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			Func<AttachedEvent, bool> testGetter, Func<AttachedEvent, bool> valueGetter)
		{
			// A parameter that cannot show a checked state disables the command.
			var checkable = parameter as ICheckableCommandParameter;
			if (checkable == null)
			{
				return false;
			}

			// Structures with no selected case are dropped so the casts on SelectedDiagram below
			// never see null.
			var eventStructures = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).Select(v => (VI.SourceModel.EventStructure)v.Model).Where(es => es != null && es.SelectedDiagram != null).ToList();
			// Checkbox state is written as a side effect of the enable query and counts every
			// attached event, including ones that do not support the option.
			checkable.IsChecked = GetCheckedState(eventStructures, valueGetter);
			// Enabled only when at least one attached event of a selected case supports the
			// option.
			return eventStructures.SelectMany(es => ((VI.SourceModel.EventDiagram)es.SelectedDiagram).AttachedEvents).Any(attached => attached != null && testGetter(attached));
		}

		private static void SetAttachedEventsOption(ICommandParameter parameter, IEnumerable<IViewModel> selection,
			Action<AttachedEvent, bool> valueSetter, string transactionName)
		{
			var checkable = parameter as ICheckableCommandParameter;
			var diagrams = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).Where(vm => vm != null).Select(vm => (VI.SourceModel.EventStructure)vm.Model).Where(es => es != null).Select(es => (VI.SourceModel.EventDiagram)es.SelectedDiagram).Where(ed => ed != null).ToList();
			if (checkable != null && diagrams.Any())
			{
				// An indeterminate (null) checked state is written as false.
				bool value = checkable.IsChecked.HasValue && checkable.IsChecked.Value;
				// One transaction from the first diagram's manager wraps the writes to every
				// diagram, giving a single undo step.
				using (var transaction = diagrams.First().TransactionManager.BeginTransaction(transactionName))
				{
					foreach (var diagram in diagrams)
					{
						foreach (var attached in diagram.AttachedEvents)
						{
							// The setter runs for every attached event of every selected case,
							// without testing its Supports flag.
							valueSetter(attached, value);
						}
					}
					transaction.Commit();
				}
			}
		}

		private static bool HandleUpdateInstanceLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The attached events of all selected cases are gathered once, with structures lacking
			// a selected case and null entries dropped.
			var attachedEvents = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).Select(v => (VI.SourceModel.EventStructure)v.Model).Where(es => es != null && es.SelectedDiagram != null).ToList().SelectMany(es => ((VI.SourceModel.EventDiagram)es.SelectedDiagram).AttachedEvents).Where(attached => attached != null).ToList();
			// Visibility is set before the early return, so it is updated even when the parameter
			// carries no value; it is shown only when some event both supports a limit and has
			// limiting on.
			parameter.Visible = attachedEvents.Any(e => e.SupportsInstanceLimit && e.LimitInstances);
			var valueParameter = parameter as ValueCommandParameter;
			if (valueParameter == null || !attachedEvents.Any())
			{
				return false;
			}
			// The shown value is written only when all events agree: limits 5 and 5 show 5, while
			// limits 5 and 10 leave whatever value the parameter already had.
			int limitValue = attachedEvents.First().InstanceLimit;
			if (attachedEvents.All(e => e.InstanceLimit == limitValue))
			{
				valueParameter.Value = limitValue;
			}
			return parameter.Visible;
		}

		private static void HandleInstanceLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var valueParameter = parameter as ValueCommandParameter;
			var diagrams = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).Where(vm => vm != null).Select(vm => (VI.SourceModel.EventStructure)vm.Model).Where(es => es != null).Select(es => (VI.SourceModel.EventDiagram)es.SelectedDiagram).Where(ed => ed != null).ToList();
			if (valueParameter != null && diagrams.Any())
			{
				using (var transaction = diagrams.First().TransactionManager.BeginTransaction("Change Instance Limit"))
				{
					foreach (var diagram in diagrams)
					{
						foreach (var attached in diagram.AttachedEvents)
						{
							// The cast unboxes Value, so it must hold a boxed int; setting a limit
							// also turns limiting on for that event.
							attached.InstanceLimit = (int)valueParameter.Value;
							attached.LimitInstances = true;
						}
					}
					transaction.Commit();
				}
			}
		}

		private static bool HandleUpdateUseDynamicEvents(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var checkable = parameter as ICheckableCommandParameter;
			if (checkable == null)
			{
				return false;
			}

			// Unlike the attached-event options, this option lives on the structure itself, so no
			// selected case is needed.
			var eventStructures = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).Select(v => (VI.SourceModel.EventStructure)v.Model).Where(es => es != null);
			var noOption = false;
			var someOption = false;
			// Scans until both states are seen, after which the answer cannot change and the loop
			// stops early.
			foreach (var es in eventStructures)
			{
				if (es.UseDynamicEvents)
				{
					someOption = true;
				}
				else
				{
					noOption = true;
				}

				if (someOption && noOption)
				{
					break;
				}
			}

			// Mixed gives null; all on gives true; all off or no structures give false.
			checkable.IsChecked = (someOption && noOption) ? (bool?)null : someOption;
			// The checkbox stays enabled even when the selection holds no event structure.
			return true;
		}

		private static void HandleUseDynamicEvents(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var checkable = parameter as ICheckableCommandParameter;
			var eventStructures = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection).Select(v => (VI.SourceModel.EventStructure)v.Model).Where(es => es != null).ToList();
			// An indeterminate state writes nothing, so only a definite checked value is applied
			// to every structure.
			if (checkable != null && checkable.IsChecked.HasValue && eventStructures.Any())
			{
				using (var transaction = eventStructures.First().TransactionManager.BeginTransaction("Change Use Dynamic Events"))
				{
					foreach (var eventStructure in eventStructures)
					{
						eventStructure.UseDynamicEvents = checkable.IsChecked.Value;
					}
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Sort the command selection based on selectable parent types. Replace the selected nodes by their EventStructureViewModel parent if needed.
		/// Remove duplicates.
		/// </summary>
		/// <typeparam name="T">Parent type</typeparam>
		/// <param name="selection">Command selection</param>
		/// <returns>Ordered command selection where property nodes are replaced by the EventStructureViewModel parent.</returns>
		public static IList<T> FilterSelectionWithPropertyNodeReplacement<T>(IEnumerable<IViewModel> selection)
		{
			var retVal = new List<T>();
			// True when T is EventStructureViewModel or a type it derives from or implements, such
			// as IViewModel; for any other T property nodes are not replaced.
			bool shouldReplace = typeof(T).IsAssignableFrom(typeof(EventStructureViewModel));
			foreach (var vm in selection)
			{
				var workingVm = vm;
				var item = workingVm as EventPropertyNodeViewModel;
				if (item != null && shouldReplace)
				{
					// The property node is replaced by the view model two parent levels up before
					// the type test.
					workingVm = item.ParentViewModel.ParentViewModel;
				}
				// Entries that are not of type T are dropped.
				if (workingVm is T)
				{
					T host = (T)workingVm;
					// Order of first appearance is kept, and a structure reached both directly and
					// through its property nodes is added only once.
					if (!retVal.Contains(host))
					{
						retVal.Add(host);
					}
				}
			}
			return retVal;
		}
		#endregion

		#region VI Define Change

		#region Public Methods and Operators

		/// <summary>
		///     Creates a <see cref="View" /> that can be added to a diagram.
		/// </summary>
		/// <param name="parent">The view that will be the parent of the newly created view.</param>
		/// <returns>The new view.</returns>
		public override PlatformVisual CreateView(PlatformVisual parent)
		{
			// The parent is not used; a new control is made on each call.
			var newView = new EventStructureControl();
			return newView;
		}

		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
			// Only added cases affect the case list, delete availability and reordering; other
			// components are left to the base class.
			if (newComponent is VI.SourceModel.EventDiagram)
			{
				NotifyPropertyChanged(nameof(CanDeleteFrame));
				NotifyPropertyChanged(nameof(Cases));
				NotifyPropertyChanged(nameof(Diagrams));
				// Registers this view model as an observer of the new case, so changes on that
				// case are also delivered to ModelPropertyChanged.
				this.NotificationManager.AddObserver(newComponent, this);
				NotifyPropertyChanged(nameof(EventStructureViewModel.AllowValueReordering));
			}
		}

		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			base.ComponentRemoved(owner, oldComponent, transactionItem);
			if (oldComponent is VI.SourceModel.EventDiagram)
			{
				NotifyPropertyChanged(nameof(CanDeleteFrame));
				NotifyPropertyChanged(nameof(Cases));
				NotifyPropertyChanged(nameof(Diagrams));
				// Matches the AddObserver call in ComponentAdded, so a removed case stops
				// notifying this view model.
				this.NotificationManager.RemoveObserver(oldComponent, this);
				NotifyPropertyChanged(nameof(EventStructureViewModel.AllowValueReordering));
			}
		}

		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			// These literals must match the model's property names exactly; a rename on the model
			// side would silently stop these refreshes.
			if (propertyName == "SelectedCase" || propertyName == "SelectedDiagram" || propertyName == "AttachedEvents")
			{
				NotifyPropertyChanged(nameof(SelectedCase));
				NotifyPropertyChanged(nameof(SelectedDiagram));
				NotifyPropertyChanged(nameof(EventDataItems));
				NotifyPropertyChanged(nameof(EventFilterItems));
			}
			else if (propertyName == "Pattern" || propertyName == "HasInvalidEvents")
			{
				// A changed pattern or invalid-events flag on a case alters how the case list
				// shows it, so the lists are re-raised.
				NotifyPropertyChanged(nameof(Cases));
				NotifyPropertyChanged(nameof(Diagrams));
			}
		}
		#endregion Public Methods and Operators

		#endregion Design Define Change

		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);
			// Everything below is placed in the configuration pane, in the order the groups are
			// opened.
			using (context.AddConfigurationPaneContent())
			{
				// LV 23 Calling order dependency.  Configuration Group must be added first.  Otherwise context.AddGroup(CurrentCaseSubGroup) moves items outside of the Diagram Node configuration group.
				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					// put per-care options into a subgroup
					context.Add(UseDynamicEventsCommand);
					// The per-case commands sit in a subgroup nested inside the behavior group,
					// after the structure-wide dynamic events option.
					using (context.AddGroup(_currentCaseSubgroupCommand))
					{
						context.Add(SelectEventsCommand);
						context.Add(DuplicateCaseCommand);
						context.Add(LockPanelCommand);
						context.Add(LimitInstancesCommand);
						// The instance limit is edited as an Int32 restricted to 1 through 255.
						context.Add(InstanceLimitCommand, new NumericTextBoxFactory(PFTypes.Int32, new Range<int>(1, 255)));
					}
				}
				// The weight must be adjusted before the cases group is added, so the group is
				// placed with its final weight.
				MoveEventCasesGroupInFrontOfBehaviorGroup();
				using (context.AddGroup(_eventCasesGroupCommand))
				{
					context.Add(CaseStructureEditor.CaseStructureCasesListCommand,
						new EventCasesListVisualFactory());
				}
				// The event data and event filter groups are added only while the readiness gate
				// allows them.
				if (CodeReadinessSupport.AllowReadiness(EventPropertyRightRailReadiness))
				{
					CreateEventPropertyNodeCommandContent(context);
				}
				// Runs last, replacing the stock label toggle in the visual style group.
				ReplaceDefaultToggleLabelWithCustomCommand(context);
			}
		}

		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);

			var selectEventsCommand = (ICommandEx)SelectEventsCommand;
			// Clearing the parent places the command directly in this menu rather than under the
			// case group; because the command is static, the cleared parent stays for every later
			// use as well.
			selectEventsCommand.PopupMenuParent = null;
			args.Add(new ShellCommandInstance(selectEventsCommand));
			// A separator is inserted before the command, between it and the items the base class
			// added.
			args.Add(CommandHelpers.CreateAdjacentSeparator(selectEventsCommand, insertBefore: true));
		}

		private void CreateEventPropertyNodeCommandContent(ICommandPresentationContext context)
		{
			// Event data and event filter each get their own group, and both use the same visual
			// factory type.
			using (context.AddGroup(_caseEventDataGroupCommand))
			{
				context.Add(CaseEventDataCommand, new CaseEventPropertiesVisualFactory());
			}
			using (context.AddGroup(_caseEventFilterGroupCommand))
			{
				context.Add(CaseEventFilterCommand, new CaseEventPropertiesVisualFactory());
			}
		}

		public void ViewPreviousCase()
		{
			// Selection changes go through SelectCase so they are recorded as a transaction.
			this.SelectCase(this.EventStructure.PreviousDiagram);
		}

		public void ViewNextCase()
		{
			this.SelectCase(this.EventStructure.NextDiagram);
		}

		private void SelectCase(NestedDiagram diagram)
		{
			// The selection change is recorded with the SaveRestorePoint purpose.
			TransactionManager.Transact("Select Case", TransactionPurpose.SaveRestorePoint, true, false, () =>
			{
				this.EventStructure.SelectedDiagram = diagram;
			});
		}

		public override bool FinishEdit()
		{
			// Nothing is pending here, so finishing an edit always succeeds.
			return true;
		}

		private static bool CanExecuteTypeName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// With T as IViewModel every property node is replaced by its structure and all other
			// view models pass through unchanged.
			return ElementViewModel.CanExecuteTypeNameFromFilteredSelection(parameter, FilterSelectionWithPropertyNodeReplacement<IViewModel>(selection), host, site);
		}

		private static bool CanExecuteIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return ElementViewModel.CanExecuteIconFromFilteredSelection(parameter, FilterSelectionWithPropertyNodeReplacement<IViewModel>(selection), host, site);
		}

		private static bool CanExecuteHeaderInstanceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return ElementViewModel.CanExecuteHeaderInstanceNameFromFilteredSelection(parameter, FilterSelectionWithPropertyNodeReplacement<IViewModel>(selection), host, site);
		}

		public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
		{
			// The header gets the icon and type-name commands, and null is passed where an
			// instance-name command would go.
			ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, EventIconCommand, null, EventStructureTypeNameCommand);
		}

		private void MoveEventCasesGroupInFrontOfBehaviorGroup()
		{
			double behaviorGroupWeight;
			var visual = DocumentEditor as DataflowDiagramControl;
			// The weight moves only when the editor is a DataflowDiagramControl that knows the
			// behavior group's weight; otherwise the static starting weight stays.
			if (visual != null && visual.TryGetCommandWeight(ConfigurationPaneCommands.BehaviorGroupCommand, out behaviorGroupWeight))
			{
				// For a behavior group weight of 2.0 the cases group gets 1.999, just below it,
				// which the field's comment describes as placing it in front.
				_eventCasesGroupCommand.Weight = behaviorGroupWeight - 0.001;
			}
		}

		private static void ReplaceDefaultToggleLabelWithCustomCommand(ICommandPresentationContext context)
		{
			using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
			{
				// The build-in command tries to block calls that are not found in the selection,
				// so if we want to process that command when the second part of the event structure
				// is highlighted instead of the parent, we need to ensure there are no broken links.
				context.Remove(NodeCommands.ToggleLabelVisibleCommand);

				// The replacement sends a normalized selection to the stock toggle, so it also
				// works when a property node is selected in place of the structure.
				context.Add(ToggleStructureLabelVisibleCommand);
			}
		}

		private static void ToggleLabelVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Property nodes are replaced by their structures before the stock toggle runs.
			var normalizedSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			NodeCommands.ToggleLabelVisible(parameter, normalizedSelection, host, site);
		}

		private static bool CanToggleLabelVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var normalizedSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			return NodeCommands.CanToggleLabelVisible(parameter, normalizedSelection, host, site);
		}

		protected override void HandleAutoGrow(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Auto-grow is applied to the owning structures, not the selected property nodes.
			var normalizedSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			base.HandleAutoGrow(parameter, normalizedSelection, host, site);
		}

		protected override bool HandleCanAutoGrow(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var normalizedSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			// The can-execute check uses the same normalized selection as the execute path.
			return base.HandleCanAutoGrow(parameter, normalizedSelection, host, site);
		}

		#region VI Define Change

		#region Static Constructors

		/// <summary>
		/// Shared by all instances and returned by CaseIsDefaultColumnWidth.
		/// </summary>
		private static readonly DataGridLength _zeroColumnWidth = new DataGridLength(0, DataGridLengthUnitType.Pixel);
		// Weight is set dynamically, placing the CasesGroup in front of BehaviorGroup
		private static readonly ICommandEx _eventCasesGroupCommand = new ShellRelayCommand
		{
			UniqueId = "EventStructure.EventCasesGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventCasesCommandName,
			Weight = ConfigurationPaneCommands.BehaviorGroupCommand.Weight - 0.01
		};
		/// <summary>
		/// The current case subgroup is opened inside the behavior group in CreateCommandContent.
		/// </summary>
		private static readonly ICommandEx _currentCaseSubgroupCommand = new ShellRelayCommand
		{
			UniqueId = "EventStructure.CurrentCaseSubgroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_CurrentCaseCommandName,
			Weight = 0.8  // Weights set relative to commands that are already under or can be added to the behavior group
		};
		/// <summary>
		/// The event data and event filter groups share weight 0.2.
		/// </summary>
		private static readonly ICommandEx _caseEventDataGroupCommand = new ShellRelayCommand
		{
			UniqueId = "EventStructure.CaseEventDataGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventDataCommandName,
			Weight = 0.2
		};
		/// <summary>
		/// Has no label; GetEventPropertyItemsForCommand compares against its UniqueId to choose
		/// the event data collection.
		/// </summary>
		internal static readonly ICommandEx CaseEventDataCommand = new ShellRelayCommand
		{
			UniqueId = "EventStructure.CaseEventDataCommand",
			Weight = 0.05
		};
		/// <summary>
		/// Paired with CaseEventFilterCommand inside CreateEventPropertyNodeCommandContent.
		/// </summary>
		private static readonly ICommandEx _caseEventFilterGroupCommand = new ShellRelayCommand
		{
			UniqueId = "EventStructure.CaseEventFilterGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventFilterCommandName,
			Weight = 0.2
		};
		/// <summary>
		/// GetEventPropertyItemsForCommand compares against its UniqueId to choose the event filter
		/// collection.
		/// </summary>
		internal static readonly ICommandEx CaseEventFilterCommand = new ShellRelayCommand
		{
			UniqueId = "EventStructure.CaseEventFilterCommand",
			Weight = 0.05
		};
		/// <summary>
		/// Execute writes LockPanel on every attached event of the selected cases; update enables
		/// it when some event supports panel locking.
		/// </summary>
		public static readonly ICommandEx LockPanelCommand = new ShellSelectionRelayCommand(
			HandleLockPanel, HandleUpdateLockPanel)
		{
			UniqueId = "EventStructureEditor.LockPanelCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_LockPanelCommandName,
			UIType = "checkBox"
		};
		/// <summary>
		/// Acts on the structure's UseDynamicEvents flag rather than on attached events.
		/// </summary>
		public static readonly ICommandEx UseDynamicEventsCommand = new ShellSelectionRelayCommand(
			HandleUseDynamicEvents, HandleUpdateUseDynamicEvents)
		{
			UniqueId = "EventStructureEditor.UseDynamicEventsCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_UseDynamicEventsCommandName,
			UIType = "checkBox"
		};
		/// <summary>
		/// Execute writes LimitInstances; update enables it when some event supports an instance
		/// limit.
		/// </summary>
		public static readonly ICommandEx LimitInstancesCommand = new ShellSelectionRelayCommand(
			HandleLimitInstances, HandleUpdateLimitInstances)
		{
			UniqueId = "EventStructureEditor.LimitInstancesCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_LimitInstancesCommandName,
			UIType = "checkBox"
		};
		/// <summary>
		/// No UIType is set; CreateCommandContent gives it a numeric text box, and it is visible
		/// only while some event both supports and has limiting on.
		/// </summary>
		public static readonly ICommandEx InstanceLimitCommand = new ShellSelectionRelayCommand(
			HandleInstanceLimit, HandleUpdateInstanceLimit)
		{
			UniqueId = "EventStructureEditor.InstanceLimitCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_InstanceLimitCommandName
		};

		/// <summary>
		/// Replacement of the stock Toggle Label Visible command that also applies to the parent
		/// event structure when one of its property nodes is selected.
		/// </summary>
		public static readonly ICommandEx ToggleStructureLabelVisibleCommand = new ShellSelectionRelayCommand(
			ToggleLabelVisible, CanToggleLabelVisible)
		{
			UniqueId = "EventStructureEditor.ToggleStructureLabelVisibleCommand",
			LabelTitle = NodeCommands.ToggleLabelVisibleCommand.LabelTitle,
			UIType = "checkBox",
			LargeImageSource = ShellCommands.LoadResource("Resources/Diagram/LabelLocationOnTop_32x32.png"),
			SmallImageSource = ShellCommands.LoadResource("Resources/Diagram/LabelLocationOnTop_16x16.png")
		};

		/// <summary>
		/// Its handler does nothing.
		/// </summary>
		public static readonly ICommandEx EventStructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.VIDiagramNodeCommands:EventStructureGroup",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventStructureGroupCommandName,
		};

		/// <summary>
		/// Root menu entry under which DuplicateCaseCommand and SelectEventsCommand appear, until
		/// OnCreateContextMenu clears SelectEventsCommand's parent.
		/// </summary>
		public static readonly ICommandEx EventStructureCaseGroupCommand = new ShellRelayCommand()
		{
			UniqueId = "NI.VIDiagramNodeCommands:EventStructureCaseGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventStructureCaseRibbonCommandName,
			PopupMenuParent = MenuPathCommands.RootMenu
		};

		/// <summary>
		/// No can-execute handler is given here.
		/// </summary>
		public static readonly ICommandEx DuplicateCaseCommand = new ShellSelectionRelayCommand(HandleDuplicateCase)
		{
			UniqueId = "EventStructureEditor.DuplicateCaseCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_DuplicateCaseCommandName,
			PopupMenuParent = EventStructureCaseGroupCommand
		};

		/// <summary>
		/// Opens the event configuration dialog and is enabled only for exactly one selected
		/// structure.
		/// </summary>
		public static readonly ICommandEx SelectEventsCommand = new ShellSelectionRelayCommand(HandleConfigureCase, HandleCanConfigureCase)
		{
			UniqueId = "EventStructureEditor.ConfigureCaseCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_SelectEventsCommandName + "...",
			PopupMenuParent = EventStructureCaseGroupCommand
		};

		/// <summary>
		/// Has no execute handler; only the can-execute check, run on the normalized selection, is
		/// supplied.
		/// </summary>
		internal static readonly ICommandEx EventStructureTypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteTypeName)
		{
			UniqueId = "NI.ElementViewModelCommands:CustomCommand",
			LabelTitle = LocalizedStrings.ConfigurationHeaderControl_TypeLabel
		};

		/// <summary>
		/// Used as the icon command in the configuration header.
		/// </summary>
		internal static readonly ICommandEx EventIconCommand = new ShellSelectionRelayCommand(null, CanExecuteIcon)
		{
			UniqueId = "NI.ElementViewModelCommands:Icon"
		};

		/// <summary>
		/// Its can-execute check runs on the normalized selection, like the type name and icon
		/// commands.
		/// </summary>
		internal static readonly ICommandEx EventHeaderInstanceNameCommand = new ShellSelectionRelayCommand(null, CanExecuteHeaderInstanceName)
		{
			UniqueId = "NI.ElementViewModelCommands:HeaderInstanceNameCommand",
			LabelTitle = LocalizedStrings.ConfigurationHeaderControl_InstanceLabel
		};
		#endregion

		#endregion
	}
}
