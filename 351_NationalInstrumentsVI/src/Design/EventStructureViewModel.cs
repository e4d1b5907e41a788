namespace NationalInstruments.VI.Design
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using NationalInstruments.Composition;
	using NationalInstruments.Controls;
	using NationalInstruments.Controls.Shell;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Design;
	using NationalInstruments.Restricted;
	using NationalInstruments.Shell;
	using NationalInstruments.SourceModel;
	using NationalInstruments.VI.Designer.Resources;
	using NationalInstruments.VI.Resources;
	using NationalInstruments.VI.SourceModel;

	/// <summary>
	/// The visualization for the location of event structure within the dataflow sheet.
	/// </summary>
	public sealed class EventStructureViewModel : StackedStructureViewModel
	{
		/// <summary>
		/// A zero-pixel width hides the "is default" column, which the case list of this structure
		/// does not use.
		/// </summary>
		private static readonly DataGridLength _zeroColumnWidth = new DataGridLength(0, DataGridLengthUnitType.Pixel);
		private readonly ObservableCollection<EventPropertyItem> _eventDataItems = new ObservableCollection<EventPropertyItem>();
		private readonly ObservableCollection<EventPropertyItem> _eventFilterItems = new ObservableCollection<EventPropertyItem>();

		/// <summary>
		/// Converts the model to the view model associating the two together.
		/// </summary>
		/// <param name="element">The model Object</param>
		public EventStructureViewModel(EventStructure element)
			: base(element)
		{
		}

		/// <summary> Gets ViewTemplate </summary>
		public override string ViewTemplate
		{
			// An empty template means the view comes from CreateView rather than from a named
			// template.
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the enumeration of the visualizations underlying this view model
		/// </summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// Stretch and fill let the foreground image cover the whole structure bounds at
				// any size.
				var data = ForegroundImageData;
				data.HorizontalAlignment = HorizontalAlignment.Stretch;
				data.VerticalAlignment = VerticalAlignment.Stretch;
				data.SlicingStretchMode = SlicingStretchMode.None;
				yield return data;
			}
		}

		/// <summary>
		/// Gets or sets the selected Case in this structure model
		/// </summary>
		public EventDiagramViewModel SelectedCase
		{
			get { return (EventDiagramViewModel)SelectedDiagram; }
			// Selection is done through the model's diagram, so the change goes through the base
			// selection logic.
			set { SelectDiagram(value.EventDiagram); }
		}

		/// <inheritdoc />
		public override IColorResolver DefaultSelectorColorTable
		{
			get
			{
				var resolver = new SimpleColorResolver();
				resolver.AddBrush("Border", PlatformBrush.FromArgb(255, 130, 118, 61));
				resolver.AddBrush("BackgroundOuter", PlatformBrush.FromArgb(255, 242, 242, 242));
				resolver.AddBrush("BackgroundInner", PlatformBrush.FromArgb(255, 229, 229, 229));
				resolver.AddBrush("Arrow", PlatformBrush.FromArgb(255, 102, 102, 102));
				return resolver;
			}
		}

		/// <inheritdoc />
		public override IColorResolver MouseOverSelectorColorTable
		{
			get
			{
				var resolver = new SimpleColorResolver();
				resolver.AddBrush("Border", (PlatformBrush)SelectorTypeBrush);
				resolver.AddBrush("BackgroundOuter", PlatformBrushes.White);
				resolver.AddBrush("BackgroundInner", PlatformBrushes.White);
				resolver.AddBrush("Arrow", (PlatformBrush)SelectorTypeBrush);
				return resolver;
			}
		}

		/// <inheritdoc />
		public override Brush ComboBoxOuterBorderBrush
		{
			get { return new SolidColorBrush((Color)Application.Current.Resources["NodeBorder"]); }
		}

		/// <inheritdoc />
		public override Brush ComboBoxInnerBorderBrush
		{
			get { return Application.Current.Resources["GrayNodeInnerBorderBrush"] as Brush; }
		}

		/// <inheritdoc />
		public override Brush ComboBoxBackgroundBrush
		{
			get { return Application.Current.Resources["GrayNodeFillBrush"] as Brush; }
		}

		/// <summary>
		/// Gets the enumeration of view models for the different cases of this structure
		/// </summary>
		public IEnumerable<EventDiagramViewModel> Cases
		{
			get { return NestedDiagrams.Cast<EventDiagramViewModel>(); }
		}

		/// <summary>
		/// Returns true if the source passed is selectable
		/// </summary>
		/// <param name="source">The PlatformVisual that the user interacted with</param>
		/// <returns>True if selectable</returns>
		public override bool IsSelectable(PlatformVisual source)
		{
			// The control decides which of its parts are selectable. The base rule applies only
			// when the view is some other visual.
			var ctrl = View.Visual as EventStructureControl;

			if (ctrl != null)
			{
				return ctrl.IsSelectable(source);
			}

			return base.IsSelectable(source);
		}

		/// <summary>
		/// Gets the selected event data node view model.  That is the one that appears before all the events and gives
		/// you access to event data.
		/// </summary>
		public EventPropertyNodeViewModel SelectedEventData
		{
			get
			{
				return SelectedCase.ChildViewModels
					.OfType<EventPropertyNodeViewModel>()
					.FirstOrDefault(vm => vm.Model is EventDataNode);
			}
		}

		/// <summary>
		/// Gets the selected event filter node view model.  That is the one that appears before all the events and gives
		/// you access to the event filters.
		/// </summary>
		public EventPropertyNodeViewModel SelectedEventFilter
		{
			get
			{
				return SelectedCase.ChildViewModels
					.OfType<EventPropertyNodeViewModel>()
					.FirstOrDefault(vm => vm.Model is EventFilterNode);
			}
		}

		/// <summary>
		/// Gets a readontly collection of <see cref="EventPropertyItem"/> for the Selected event data.
		/// </summary>
		public ObservableCollection<EventPropertyItem> EventDataItems
		{
			get { return _eventDataItems; }
		}

		/// <summary>
		/// Gets a readontly collection of <see cref="EventPropertyItem"/> for the Selected event filter.
		/// </summary>
		public ObservableCollection<EventPropertyItem> EventFilterItems
		{
			get { return _eventFilterItems; }
		}

		/// <summary>
		/// Gets the <see cref="ObservableCollection{EventPropertyItem}"/> for the specified command.
		/// </summary>
		/// <param name="command">The command to get the items for.</param>
		/// <returns>The collection corresponding to the specified command.</returns>
		public ObservableCollection<EventPropertyItem> GetEventPropertyItemsForCommand(ICommandEx command)
		{
			// The matching collection is refreshed from the selected case before it is handed out,
			// so the pane shows current items.
			if (command.UniqueId == CaseEventDataCommand.UniqueId)
			{
				UpdateEventPropertyItems(SelectedEventData);
				return EventDataItems;
			}

			if (command.UniqueId == CaseEventFilterCommand.UniqueId)
			{
				UpdateEventPropertyItems(SelectedEventFilter);
				return EventFilterItems;
			}

			// An unknown command gets a new, unshared empty collection. Changes to it never reach
			// this view model.
			return new ObservableCollection<EventPropertyItem>();
		}

		/// <summary>
		/// Updates the specified <see cref="EventPropertyNodeViewModel"/>'s list of <see cref="EventPropertyItem"/>.
		/// Only the selected event data or event filter are updates, the remaining nodes are ignored.
		/// </summary>
		/// <param name="nodeViewModel">The node to update.</param>
		public void UpdateEventPropertyItems(EventPropertyNodeViewModel nodeViewModel)
		{
			// Only a node that is currently the selected case's data or filter node refreshes the
			// shared collections. Both comparisons re-query the selected case, so a node from
			// another case is ignored.
			if (nodeViewModel == SelectedEventData && SelectedEventData != null)
			{
				// The collection is cleared and refilled rather than replaced, so bindings to
				// EventDataItems keep the same instance.
				_eventDataItems.Clear();
				_eventDataItems.AddRange(nodeViewModel.EventPropertyItems);
			}

			if (nodeViewModel == SelectedEventFilter && SelectedEventFilter != null)
			{
				_eventFilterItems.Clear();
				_eventFilterItems.AddRange(nodeViewModel.EventPropertyItems);
			}
		}

		/// <summary>
		/// Gets whether re-ordering values is allowed for <see cref="EventDataItems"/> and <see cref="EventFilterItems"/>.
		/// Re-ordering values is only allowed when there is more than 1 <see cref="NestedDiagram"/> and 1 <see cref="EventPropertyItem"/>
		/// in the <see cref="EventDataItems"/> or <see cref="EventFilterItems"/>.
		/// </summary>
		public bool AllowValueReordering
		{
			get
			{
				// The result is true if there is more than one case, or more than one event data
				// item, or more than one event filter item.
				return Cases.HasMoreThan(1) ||
					EventDataItems.HasMoreThan(1) ||
					EventFilterItems.HasMoreThan(1);
			}
		}

		/// <inheritdoc />
		public EventStructure EventStructure
		{
			get { return (EventStructure)Model; }
		}

		/// <inheritdoc />
		public override string Pattern
		{
			get { return SelectedCase.Pattern; }
			// The pattern is derived from the selected case, so assignments are ignored.
			set { }
		}

		/// <inheritdoc />
		public override TextAlignment CaseLabelAlignment
		{
			get { return TextAlignment.Left; }
		}

		/// <inheritdoc />
		public override DataGridLength CaseIsDefaultColumnWidth
		{
			get { return _zeroColumnWidth; }
		}

		/// <inheritdoc />
		public override IEnumerable<string> Patterns
		{
			get { return Cases.Select(c => c.Pattern); }
		}

		/// <inheritdoc />
		public override void AddDiagram()
		{
			using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Add Diagram."))
			{
				EventDiagram eventDiagram = EventDiagram.Create(ElementCreateInfo.ForNew);
				EventStructure.AddEventCase(eventDiagram);
				// The new case is selected in the same transaction that adds it.
				EventStructure.SelectedDiagram = eventDiagram;
				transaction.Commit();
			}
		}

		/// <summary>
		/// Executes the AddDiagram command
		/// </summary>
		/// <param name="parameter">Non-null parameter.</param>
		/// <param name="selection">Non-null selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		private static void HandleDuplicateCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// A structure that is selected through several property nodes is duplicated only once.
			FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.SafeForEach(vm =>
					{
						vm.ProcessDuplicateCase();
					});
		}

		internal void ProcessDuplicateCase()
		{
			using (IActiveTransaction transaction = TransactionManager.BeginTransaction(string.Empty))
			{
				// The duplicate becomes the selected diagram inside the same transaction, so a
				// single undo reverts both the copy and the selection.
				EventStructure.SelectedDiagram = ((EventDiagram)EventStructure.SelectedDiagram).DuplicateCase();
				transaction.Commit();
			}
		}

		/// <summary>
		/// Determines if the lock panel is checked or not checked.
		/// </summary>
		/// <param name="parameter">Non-null parameter.</param>
		/// <param name="selection">Non-null selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		/// <returns>True if Lock Panel has been updated</returns>
		private static bool HandleUpdateLockPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return AttachedEventsSupportOption(parameter,
												selection,
												e => e.SupportsPanelLocking,
												e => e.LockPanel);
		}

		/// <summary>
		/// Sets the lockpanel option for the selected event structure diagram.
		/// </summary>
		/// <param name="parameter">Non-null parameter.</param>
		/// <param name="selection">Non-null selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		private static void HandleLockPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAttachedEventsOption(parameter,
									selection,
									(e, v) => e.LockPanel = v,
									"Change Lock Panel");
		}

		/// <summary>
		/// Determines if the limit instances is checked or not checked.
		/// </summary>
		/// <param name="parameter">Non-null parameter.</param>
		/// <param name="selection">Non-null selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		/// <returns>True if toggling the Limit Instances is valid.</returns>
		private static bool HandleUpdateLimitInstances(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return AttachedEventsSupportOption(parameter,
												selection,
												e => e.SupportsInstanceLimit,
												e => e.LimitInstances);
		}

		/// <summary>
		/// Sets the limit instances option for the selected event structure diagram event.
		/// </summary>
		/// <param name="parameter">Non-null parameter.</param>
		/// <param name="selection">Non-null selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		private static void HandleLimitInstances(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			SetAttachedEventsOption(parameter,
									selection,
									(e, v) => e.LimitInstances = v,
									"Change Limit Instances");
		}

		/// <summary>
		/// Tests the validity of the state for boolean options for all Event cases in set of
		/// for several attached events. Determines if the checkbox state should remain checked, or
		/// not checked.
		/// </summary>
		/// <param name="eventStructures">Event structures to test.</param>
		/// <param name="valueGetter">Getter that retrieves the value to test.</param>
		/// <returns>Returns a true if all Event cases are true and false if all event cases are false, and Null otherwise.</returns>
		private static bool? GetCheckedState(IList<EventStructure> eventStructures, Func<AttachedEvent, bool> valueGetter)
		{
			// Null attached events are skipped. Only events whose option is currently set are
			// kept, so this list holds the "true" side of the tri-state.
			var allAttachedEvents = eventStructures
					.SelectMany(es => ((EventDiagram)es.SelectedDiagram).AttachedEvents)
					.Where(attached => attached != null)
					.ToList();
			var attachExtendedAttributes = allAttachedEvents
					.Where(attached => valueGetter(attached))
					.ToList();

			// If some of the events have it true and some false the result should be indeterminate.
			var include = attachExtendedAttributes.Any();
			// anyFalse compares the number of structures and the number of attached events with
			// the number of attached events whose option is set. For example, 3 events with 1
			// match give include = true and anyFalse = true, so the result is null. With 0 matches
			// the result is false, and with 3 matches it is true.
			var anyFalse = eventStructures.Count > attachExtendedAttributes.Count ||
				allAttachedEvents.Count > attachExtendedAttributes.Count;
			if (include && anyFalse)
			{
				return null;
			}

			return !anyFalse;
		}

		/// <summary>
		/// This is a helper method to handle the support and state checking of the panel lock and event limit
		/// instance options for the current selected cases.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="selection">The ViewModel selection.</param>
		/// <param name="testGetter">This function should reutrn the value that represents if the option is implemented on the attached event.</param>
		/// <param name="valueGetter">This function should return the value that represents option value on the attached event.</param>
		/// <returns>True if the option is support and should be updated.</returns>
		private static bool AttachedEventsSupportOption(ICommandParameter parameter,
														IEnumerable<IViewModel> selection,
														Func<AttachedEvent, bool> testGetter,
														Func<AttachedEvent, bool> valueGetter)
		{
			var commandParameter = parameter as ICheckableCommandParameter;

			if (commandParameter == null)
			{
				return false;
			}

			var eventStructures = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
					.Select(v => (EventStructure)v.Model)
					.Where(es => es != null && es.SelectedDiagram != null)
					.ToList();

			// The checkbox state is set before support is evaluated, so it is updated even when
			// the command ends up unavailable.
			commandParameter.IsChecked = GetCheckedState(eventStructures, valueGetter);

			var attachExtendedAttributes = eventStructures
				.SelectMany(es => ((EventDiagram)es.SelectedDiagram).AttachedEvents)
				.Where(attached => attached != null && testGetter(attached))
				.ToList();

			// The option is offered when at least one attached event of the selected cases
			// implements it.
			return attachExtendedAttributes.Any();
		}

		/// <summary>
		/// This is a helper method that sets the attached event option depending on the command that calls it.  It also
		/// checks to ensure that the event structure cases selected have the events selected as well.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="selection">The ViewModel selection.</param>
		/// <param name="valueSetter">The function should return a value that is used to determine how to set the attached event option
		/// passed in the model argument.</param>
		/// <param name="transactionName">Transaction name to use when changing the property.</param>
		private static void SetAttachedEventsOption(ICommandParameter parameter,
													IEnumerable<IViewModel> selection,
													Action<AttachedEvent, bool> valueSetter,
													string transactionName)
		{
			var commandParameter = parameter as ICheckableCommandParameter;

			var eventDiagrams = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.Where(vm => vm != null)
				.Select(vm => (EventStructure)vm.Model)
				.Where(es => es != null)
				.Select(es => (EventDiagram)es.SelectedDiagram)
				.Where(ed => ed != null)
				.ToList();

			if (commandParameter != null && eventDiagrams.Any())
			{
				// An indeterminate checkbox (null) is treated as false, so a mixed selection is
				// switched off for every attached event.
				var use = (commandParameter.IsChecked != null) && commandParameter.IsChecked.Value;

				// One transaction, opened on the first diagram's manager, wraps the changes to
				// every selected diagram. The whole multi-selection edit therefore commits or
				// rolls back as a single step.
				using (IActiveTransaction transaction = eventDiagrams.First().TransactionManager.BeginTransaction(transactionName))
				{
					foreach (var diagram in eventDiagrams)
					{
						foreach (var attached in diagram.AttachedEvents)
						{
							valueSetter(attached, use);
						}
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Determines if the instance limit for multiple cases and events is visible for the current selection
		/// and determines the value to only show if all events have the same limit value.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="selection">The ViewModel selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		/// <returns>If the value in the drop down is visible.</returns>
		private static bool HandleUpdateInstanceLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var attachExtendedAttributes = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.Select(v => (EventStructure)v.Model)
				.Where(es => es != null && es.SelectedDiagram != null)
				.ToList()
				.SelectMany(es => ((EventDiagram)es.SelectedDiagram).AttachedEvents)
				.Where(attached => attached != null)
				.ToList();

			// Visible is assigned before the early return below, so visibility stays correct even
			// when the parameter is not a ValueCommandParameter.
			parameter.Visible = attachExtendedAttributes
				.Any(e => e.SupportsInstanceLimit && e.LimitInstances);

			var commandParameter = parameter as ValueCommandParameter;
			if (commandParameter == null || !attachExtendedAttributes.Any())
			{
				return false;
			}

			// get value
			// only show all events have same limit
			var limitValue = attachExtendedAttributes.First().InstanceLimit;
			// When the events disagree, Value is left untouched. The box then keeps whatever it
			// showed before instead of showing a mixed value.
			if (attachExtendedAttributes.All(e => e.InstanceLimit == limitValue))
			{
				commandParameter.Value = limitValue;
			}

			return parameter.Visible;
		}

		/// <summary>
		/// sets the instance limit for the selected cases and events.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="selection">The ViewModel selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		private static void HandleInstanceLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var commandParameter = parameter as ValueCommandParameter;

			var eventDiagrams = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.Where(vm => vm != null)
				.Select(vm => (EventStructure)vm.Model)
				.Where(es => es != null)
				.Select(es => (EventDiagram)es.SelectedDiagram)
				.Where(ed => ed != null)
				.ToList();

			if (commandParameter != null && eventDiagrams.Any())
			{
				using (IActiveTransaction transaction = eventDiagrams.First().TransactionManager.BeginTransaction("Change Instance Limit"))
				{
					foreach (var diagram in eventDiagrams)
					{
						foreach (AttachedEvent attached in diagram.AttachedEvents)
						{
							// The value is cast to int, and the range 1 to 255 comes from the
							// numeric box in CreateCommandContent. Setting a limit also switches
							// LimitInstances on, so entering a number enables limiting.
							attached.InstanceLimit = (int)commandParameter.Value;
							attached.LimitInstances = true;
						}
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// updates the lockpanel option for the selected event structures.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="selection">The ViewModel selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		/// <returns>Always returns true if the command is visible.</returns>
		private static bool HandleUpdateUseDynamicEvents(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var commandParameter = parameter as ICheckableCommandParameter;

			if (commandParameter == null)
			{
				return false;
			}

			var eventStructures = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.Select(v => (EventStructure)v.Model)
				.Where(es => es != null);

			var foundTrue = false;
			var foundFalse = false;
			foreach (var es in eventStructures)
			{
				if (es.UseDynamicEvents)
				{
					foundTrue = true;
				}
				else
				{
					foundFalse = true;
				}

				if (foundTrue && foundFalse)
				{
					break;
				}
			}

			// Both kinds found gives null (indeterminate). Otherwise the state is foundTrue, which
			// is false for an empty selection.
			commandParameter.IsChecked = (foundFalse && foundTrue) ? null : (bool?)foundTrue;

			// The command stays available even with no event structures selected.
			return true;
		}

		/// <summary>
		/// Updates the use dynamic events option for the selected event structures.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		/// <param name="selection">The ViewModel selection.</param>
		/// <param name="host">Not used.</param>
		/// <param name="site">Not used.</param>
		private static void HandleUseDynamicEvents(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var commandParameter = parameter as ICheckableCommandParameter;
			var eventStructures = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.Select(v => (EventStructure)v.Model)
				.Where(es => es != null)
				.ToList();

			// An indeterminate checkbox means there is no value to apply, so nothing changes.
			if (commandParameter == null || commandParameter.IsChecked == null || !eventStructures.Any())
			{
				return;
			}

			using (IActiveTransaction transaction = eventStructures.First().TransactionManager.BeginTransaction("Change Use Dynamic Events"))
			{
				foreach (var eventStructure in eventStructures)
				{
					eventStructure.UseDynamicEvents = commandParameter.IsChecked.Value;
				}

				transaction.Commit();
			}
		}

		/// <summary>
		/// Filters the selection so that for every property node selected, the parent event case is going to get
		/// the command instead, or instead of copies of the command on the events.  This method will always return
		/// an IList of the filtered view models that are passed in.
		/// </summary>
		/// <typeparam name="T">Returns the type of <see cref="IViewModel"/> for the selection.</typeparam>
		/// <param name="selection">The unfiltered selection.</param>
		/// <returns>A list of the filtered viewmodels.</returns>
		public static IList<T> FilterSelectionWithPropertyNodeReplacement<T>(IEnumerable<IViewModel> selection)
		{
			var filteredSelection = new List<T>();

			// Replacement only happens when T can hold an EventStructureViewModel, for example T =
			// EventStructureViewModel or T = IViewModel. For any other T, property nodes pass
			// through and are then dropped by the type test below.
			var isReplacable = typeof(T).IsAssignableFrom(typeof(EventStructureViewModel));

			foreach (var vm in selection)
			{
				IViewModel target = vm;
				var propertyNode = target as EventPropertyNodeViewModel;
				if (propertyNode != null && isReplacable)
				{
					// A property node sits inside an event case, which sits inside the structure,
					// so two parent hops reach the owning structure view model.
					target = propertyNode.ParentViewModel.ParentViewModel;
				}

				if (target is T)
				{
					var filteredVm = (T)target;
					// Several property nodes of one structure all map to the same view model. The
					// Contains check keeps one entry per structure, so a command runs once per
					// structure, in first-seen order.
					if (!filteredSelection.Contains(filteredVm))
					{
						filteredSelection.Add(filteredVm);
					}
				}
			}

			return filteredSelection;
		}

		/// <inheritdoc />
		public override PlatformVisual CreateView(PlatformVisual parent)
		{
			return new EventStructureControl();
		}

		/// <inheritdoc />
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

			if (newComponent is EventDiagram)
			{
				NotifyPropertyChanged("CanDeleteFrame");
				NotifyPropertyChanged("Cases");
				NotifyPropertyChanged("Diagrams");

				// Each added case is observed so that its property changes reach
				// ModelPropertyChanged. This is paired with RemoveObserver when the case is
				// removed.
				NotificationManager.AddObserver(newComponent, this);
				NotifyPropertyChanged("AllowValueReordering");
			}
		}

		/// <inheritdoc />
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			base.ComponentRemoved(owner, oldComponent, transactionItem);

			if (oldComponent is EventDiagram)
			{
				NotifyPropertyChanged("CanDeleteFrame");
				NotifyPropertyChanged("Cases");
				NotifyPropertyChanged("Diagrams");

				// The removal mirrors AddObserver in ComponentAdded, so a removed case stops
				// notifying this view model.
				NotificationManager.RemoveObserver(oldComponent, this);
				NotifyPropertyChanged("AllowValueReordering");
			}
		}

		/// <inheritdoc />
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

			// A change of selected case or attached events invalidates the case-dependent
			// properties. That includes the data and filter item lists, which are rebuilt on
			// demand.
			if (propertyName == "SelectedCase" || propertyName == "SelectedDiagram" || propertyName == "AttachedEvents")
			{
				NotifyPropertyChanged("SelectedCase");
				NotifyPropertyChanged("SelectedDiagram");
				NotifyPropertyChanged("EventDataItems");
				NotifyPropertyChanged("EventFilterItems");
			}

			// A renamed pattern or a change in event validity alters how the case list shows its
			// entries.
			if (propertyName == "IndexPrefixedPattern" || propertyName == "HasInvalidEvents")
			{
				NotifyPropertyChanged("Cases");
				NotifyPropertyChanged("Diagrams");
			}
		}

		/// <summary>
		/// Add the content for the configuration pane
		/// </summary>
		/// <param name="context">Command presentation context</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);

			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
				{
					context.Add(UseDynamicEventsCommand);

					using (context.AddGroup(_currentCaseSubgroupCommand))
					{
						context.Add(DuplicateCaseCommand);
						context.Add(LockPanelCommand);
						context.Add(LimitInstancesCommand);
						// Instance limits are restricted to Int32 values from 1 to 255.
						context.Add(InstanceLimitCommand, new NumericTextBoxFactory(SolvaNia.Int32, new Range<int>(1, 255)));
					}
				}

				// Move the event cases behind the BehaviorGroupCommand
				MoveEventCasesGroupInFrontOfBehaviorGroup();

				using (context.AddGroup(_eventCasesGroupCommand))
				{
					context.Add(CaseStructureEditor.CaseStructureCasesListCommand, new EventCasesListVisualFactory());
				}

				// Event data and filter groups appear only when the feature toggle is on.
				if (NationalInstruments.Restricted.FeatureToggles.VIFeatureToggles.IsEventPropertyNodeRightRailContentEnabled)
				{
					CreateEventPropertyNodeCommandContent(context);
				}

				// This runs last, so the default label toggle that earlier content added can be
				// removed.
				ReplaceDefaultToggleLabelWithCustomCommand(context);
			}
		}

		/// <inheritdoc />
		protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
		{
			base.OnCreateContextMenu(args);
			// Case commands are added only in editing mode and only when this structure itself was
			// right-clicked, not a nested element.
			if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && args.ViewModelSource == this)
			{
				args.Add(new ShellCommandInstance(AddCaseCommand) { PopupMenuParent = EventStructureCasesHeaderCommand });
				args.Add(new ShellCommandInstance(DuplicateCaseCommand) { PopupMenuParent = EventStructureCasesHeaderCommand });
				args.Add(new ShellCommandInstance(DeleteCaseCommand) { PopupMenuParent = EventStructureCasesHeaderCommand });
				args.Add(CommandHelpers.CreateAdjacentSeparator(EventStructureCasesHeaderCommand));
			}
		}

		private void CreateEventPropertyNodeCommandContent(ICommandPresentationContext context)
		{
			using (context.AddGroup(_caseEventDataGroupCommand))
			{
				context.Add(CaseEventDataCommand, new CaseEventPropertiesVisualFactory());
			}

			using (context.AddGroup(_caseEventFilterGroupCommand))
			{
				context.Add(CaseEventFilterCommand, new CaseEventPropertiesVisualFactory());
			}
		}

		/// <summary>
		/// Selects the previous case (in a case insensitive alphabetical order)
		/// </summary>
		public void ViewPreviousCase()
		{
			SelectCase(EventStructure.PreviousDiagram);
		}

		/// <summary>
		/// Selects the next case (in a case insensitive alphabetical order)
		/// </summary>
		public void ViewNextCase()
		{
			SelectCase(EventStructure.NextDiagram);
		}

		private void SelectCase(NestedDiagram diagram)
		{
			// This is marked as a non-user transaction because it only changes which case is
			// shown.
			TransactionManager.Transact("Select Case", TransactionPurpose.NonUser, () =>
			{
				EventStructure.SelectedDiagram = diagram;
			});
		}

		/// <inheritdoc />
		public override bool FinishEdit()
		{
			return true;
		}

		/// <summary>
		/// Command executed when <see cref="ExecuteAddCaseButtonCommand"/> button is clicked.
		/// </summary>
		public System.Windows.Input.ICommand AddCaseButtonCommand
		{
			// A new RelayCommand is built on every read, with can-execute tied to the editor being
			// writable.
			get { return new RelayCommand(ExecuteAddCaseButtonCommand, CanExecuteAddCaseButtonCommand); }
		}

		private static void HandleAddCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.SafeForEach(vm =>
				{
					vm.AddDiagram();
				});
		}

		private static bool CanDeleteCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Every selected structure must keep at least one case after the delete. All returns
			// true for an empty selection.
			return FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.All(vm => vm.Cases.HasMoreThan(1));
		}

		private static void HandleDeleteCase(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection)
				.SafeForEach(vm =>
				{
					vm.DeleteSelectedCase();
				});
		}

		private static bool CanExecuteTypeName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The header commands see the filtered selection, so a selected property node reports
			// for its structure.
			return ElementViewModel.CanExecuteTypeNameFromFilteredSelection(parameter,
				FilterSelectionWithPropertyNodeReplacement<IViewModel>(selection),
				host,
				site);
		}

		private static bool CanExecuteIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return ElementViewModel.CanExecuteIconFromFilteredSelection(parameter,
				FilterSelectionWithPropertyNodeReplacement<IViewModel>(selection),
				host,
				site);
		}

		private static bool CanExecuteHeaderInstanceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			return ElementViewModel.CanExecuteHeaderInstanceNameFromFilteredSelection(parameter,
				FilterSelectionWithPropertyNodeReplacement<IViewModel>(selection),
				host,
				site);
		}

		/// <inheritdoc />
		public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
		{
			ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context,
				EventIconCommand,
				null,
				EventStructureTypeNameCommand);
		}

		#region Command Definitions

		/// <summary>
		/// Header command under which the case commands are shown in the context menu.
		/// </summary>
		public static readonly ICommandEx EventStructureCasesHeaderCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructureEditor.CasesHeaderCommand",
			LabelTitle = LocalizedStrings.EventStructureEditor_EventStructureCasesHeaderCommandName,
			PopupMenuParent = MenuPathCommands.RootMenu,
			Weight = 0.1,
		};

		/// <summary>
		/// Adds a new diagram in the <see cref="EventStructure"/> when the command is executed.
		/// </summary>
		public static readonly ICommandEx AddCaseCommand = new ShellSelectionRelayCommand(HandleAddCase)
		{
			UniqueId = "EventStructureEditor.AddCaseCommand",
			LabelTitle = LocalizedStrings.EventStructureEditor_AddCaseCommandName,
		};

		/// <summary>
		/// Deletes the selected diagram in the <see cref="EventStructure"/> when the command is executed.
		/// </summary>
		public static readonly ICommandEx DeleteCaseCommand = new ShellSelectionRelayCommand(HandleDeleteCase, CanDeleteCase)
		{
			UniqueId = "EventStructureEditor.DeleteCaseCommand",
			LabelTitle = LocalizedStrings.EventStructureEditor_DeleteCaseCommandName,
		};

		/// <summary>
		/// Used to group the Event Structure commands.
		/// </summary>
		public static readonly ICommandEx EventStructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.VIDiagramNodeCommands:EventStructureGroup",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventStructureGroupCommandName
		};

		/// <summary>
		/// Used to group the Event Structure commands at the Ribbon and frame level menus.
		/// </summary>
		public static readonly ICommandEx EventStructureCaseGroupCommand = new ShellRelayCommand()
		{
			UniqueId = "NI.VIDiagramNodeCommands:EventStructureCaseGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventStructureCaseRibbonCommandName,
			PopupMenuParent = MenuPathCommands.RootMenu
		};

		/// <summary>
		/// Gets the Type Name of the selected Event Structure.
		/// </summary>
		internal static readonly ICommandEx EventStructureTypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteTypeName)
		{
			UniqueId = "NI.ElementViewModelCommands:CustomCommand",
			LabelTitle = PlatformFramework.Resources.LocalizedStrings.ConfigurationHeaderControl_TypeLabel,
		};

		/// <summary>
		/// Gets the Event Structure icon.
		/// </summary>
		internal static readonly ICommandEx EventIconCommand = new ShellSelectionRelayCommand(null, CanExecuteIcon)
		{
			UniqueId = "NI.ElementViewModelCommands:Icon",
		};

		/// <summary>
		/// Gets the Instance Name of the selected Event Structure.
		/// </summary>
		internal static readonly ICommandEx EventHeaderInstanceNameCommand = new ShellSelectionRelayCommand(null, CanExecuteHeaderInstanceName)
		{
			UniqueId = "NI.ElementViewModelCommands:HeaderInstanceNameCommand",
			LabelTitle = PlatformFramework.Resources.LocalizedStrings.ConfigurationHeaderControl_InstanceLabel,
		};

		/// <summary>
		/// Duplicates the selected case's code in a new diagram then deletes the otherwise
		/// empty diagrams.
		/// </summary>
		public static readonly ICommandEx DuplicateCaseCommand = new ShellSelectionRelayCommand(HandleDuplicateCase)
		{
			UniqueId = "EventStructureEditor.DuplicateCaseCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_DuplicateCaseCommandName,
			PopupMenuParent = EventStructureCaseGroupCommand
		};

		/// <summary>
		/// Used to group the Current case command with other commands.
		/// </summary>
		private static readonly ICommandEx _currentCaseSubgroupCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructure.CurrentCaseSubgroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_CurrentCaseCommandName,
			Weight = 0.8
		};

		/// <summary>
		/// Used to group the Event Structure commands.
		/// </summary>
		private static readonly ShellRelayCommand _eventCasesGroupCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructure.EventCasesGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventCasesCommandName,
			Weight = ConfigurationPaneCommands.BehaviorGroupCommand.Weight - 0.01, // Behind the BehaviorGroupCommand, infront of the VisualStyleGroupCommand
		};

		/// <summary>
		/// Group command that will display the list of Event Data events.
		/// </summary>
		private static readonly ICommandEx _caseEventDataGroupCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructure.CaseEventDataGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventDataCommandName,
			Weight = 0.2,
		};

		/// <summary>
		/// Command that is used by the <see cref="CaseEventPropertiesVisualFactory"/>
		/// </summary>
		internal static readonly ICommandEx CaseEventDataCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructure.CaseEventDataCommand",
			Weight = 0.05,
		};

		/// <summary>
		/// Group command that will display the list of Event Filter events.
		/// </summary>
		private static readonly ICommandEx _caseEventFilterGroupCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructure.CaseEventFilterGroupCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_EventFilterCommandName,
			Weight = 0.2,
		};

		/// <summary>
		/// Command that is used by the <see cref="CaseEventPropertiesVisualFactory"/>
		/// </summary>
		internal static readonly ICommandEx CaseEventFilterCommand = new ShellRelayCommand()
		{
			UniqueId = "EventStructure.CaseEventFilterCommand",
			Weight = 0.05,
		};

		/// <summary>
		/// Locks the panel for all of the event cases of the selected event structures.
		/// </summary>
		public static readonly ICommandEx LockPanelCommand = new ShellSelectionRelayCommand(HandleLockPanel, HandleUpdateLockPanel)
		{
			UniqueId = "EventStructureEditor.LockPanelCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_LockPanelCommandName,
			UIType = "checkBox"
		};

		/// <summary>
		/// Sets the use dynamic event state for all event cases of the selected event structures.
		/// </summary>
		public static readonly ICommandEx UseDynamicEventsCommand = new ShellSelectionRelayCommand(HandleUseDynamicEvents, HandleUpdateUseDynamicEvents)
		{
			UniqueId = "EventStructureEditor.UseDynamicEventsCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_UseDynamicEventsCommandName,
			UIType = "checkBox"
		};

		/// <summary>
		/// Limits the instances of all of the events.
		/// </summary>
		public static readonly ICommandEx LimitInstancesCommand = new ShellSelectionRelayCommand(HandleLimitInstances, HandleUpdateLimitInstances)
		{
			UniqueId = "EventStructureEditor.LimitInstancesCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_LimitInstancesCommandName,
			UIType = "checkBox"
		};

		/// <summary>
		/// Displays textbox to set the instance limit value.
		/// </summary>
		public static readonly ICommandEx InstanceLimitCommand = new ShellSelectionRelayCommand(HandleInstanceLimit, HandleUpdateInstanceLimit)
		{
			UniqueId = "EventStructureEditor.InstanceLimitCommand",
			LabelTitle = VIMethodCallViewModelStrings.EventStructureViewModel_InstanceLimitCommandName,
		};

		#endregion

		/// <summary>
		/// Command for toggling our custom event structure label visibility command.
		/// </summary>
		public static readonly ICommandEx ToggleStructureLabelVisibleCommand = new ShellSelectionRelayCommand(ToggleLabelVisible, CanToggleLabelVisible)
		{
			UniqueId = "EventStructureEditor.ToggleStructureLabelVisibleCommand",
			LabelTitle = NodeCommands.ToggleLabelVisibleCommand.LabelTitle,
			UIType = "checkBox",
			LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/LabelLocationOnTop_32x32.png"),
			SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/LabelLocationOnTop_16x16.png"),
		};

		private void MoveEventCasesGroupInFrontOfBehaviorGroup()
		{
			// Get the weight of the BehaviorGroupCommand and move the _eventCasesGroupCommand
			// right behind it
			if (DocumentEditor is DataflowDiagramControl mergedCommandsEditsControl)
			{
				if (mergedCommandsEditsControl.TryGetCommandWeight(ConfigurationPaneCommands.BehaviorGroupCommand, out var weight))
				{
					// The value is 0.001 below the live BehaviorGroupCommand weight, so the event
					// cases group sorts directly behind it. This is a static command, so the new
					// weight is shared by every event structure view model.
					_eventCasesGroupCommand.Weight = weight - 0.001;
				}
			}
		}

		/// <summary>
		/// Replaces the default <see cref="NodeCommands.ToggleLabelVisibleCommand"/> with the event structure's version.
		/// </summary>
		private static void ReplaceDefaultToggleLabelWithCustomCommand(ICommandPresentationContext context)
		{
			using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
			{
				// The default command is removed before the custom one is added, so only the event
				// structure's version appears in the visual style group.
				context.Remove(NodeCommands.ToggleLabelVisibleCommand);
				context.Add(ToggleStructureLabelVisibleCommand);
			}
		}

		private static void ToggleLabelVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Property-node selections are redirected to their structures, so the label toggle
			// acts on the structure.
			var filteredSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			NodeCommands.ToggleLabelVisible(parameter, filteredSelection, host, site);
		}

		private static bool CanToggleLabelVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var filteredSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			return NodeCommands.CanToggleLabelVisible(parameter, filteredSelection, host, site);
		}

		/// <summary>
		/// Methods for handling autogrow command in filtered selection.
		/// </summary>
		protected override void HandleAutoGrow(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// The selection is filtered the same way for autogrow, so selected property nodes act
			// on their structure.
			var filteredSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			base.HandleAutoGrow(parameter, filteredSelection, host, site);
		}

		/// <summary>
		/// Methods for checking autogrow command in filtered selection.
		/// </summary>
		protected override bool HandleCanAutoGrow(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var filteredSelection = FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selection);
			return base.HandleCanAutoGrow(parameter, filteredSelection, host, site);
		}

		private void ExecuteAddCaseButtonCommand(object parameter)
		{
			(View.Visual as EventStructureControl).ComboBox.IsDropDownOpen = false;
			AddDiagram();
		}

		private bool CanExecuteAddCaseButtonCommand(object parameter)
		{
			return DocumentEditControl.IsEditorNotReadOnly(EditSite);
		}
	}
}
