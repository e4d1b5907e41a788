/*
 * Lets the user pick which diagram events an event structure handles, shown as a tree of event
 * sources with event items beneath them. The view model's constructor splits the sources into
 * control sources and all others. Non-control sources become top-level items. Each control source
 * is nested under its owning control's item, or under a shared, lazily created controls item when
 * its owner is not a control source. Previously selected events are matched to each source's own
 * events by source, name and data type, and those matches are passed to the source's item.
 * PopulateTreeView adds the root item views in name order; DoShowDialog shows the window modally,
 * and SelectedEvents reads back the checked event items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Designer.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This dialog lets the user select different events to be handled in the Event Structure.
    /// </summary>
    public partial class EventStructureConfigurationDialog : BaseWindow
    {
        /// <summary>
        /// The model this dialog view is connected to.
        /// </summary>
        public EventStructureConfigurationDialogViewModel ViewModel { get; }

        /// <summary>
        /// Constructor. Sets the view model this diaog view represents.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public EventStructureConfigurationDialog(EventStructureConfigurationDialogViewModel viewModel)
        {
            // InitializeComponent builds the XAML elements, including the TreeView that the view
            // model later fills in PopulateTreeView.
            InitializeComponent();
            ViewModel = viewModel;
            Title = VIMethodCallViewModelStrings.EventStructureConfigurationDialog_Title;
        }

        private void OnClickOkButton(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true makes ShowDialog in DoShowDialog report OK.
            DialogResult = true;
            Close();
        }

        private void OnClickCancelButton(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, which
            // DoShowDialog reports as a cancel.
            Close();
        }
    }

    /// <summary>
    /// The view model for the Event Structure Configuration dialog.
    /// </summary>
    public class EventStructureConfigurationDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Tree roots in insertion order: one item per non-control source, plus the controls item
        /// when at least one control source exists.
        /// </summary>
        private IList<EventStructureConfigurationDialogTreeItemViewModel> _topLevelTreeItems;
        /// <summary>
        /// Backing field for ControlsItem; stays null until a control source needs a parent.
        /// </summary>
        private EventStructureConfigurationDialogTreeItemViewModel _controlsItem;

        /// <summary>
        /// Constructs an EventStructureConfigurationDialogViewModel with the given options.
        /// </summary>
        /// <param name="eventSources">The Event Sources containing the events to configure.</param>
        /// <param name="selectedEvents">The currently selected events to configure in the structure.</param>
        public EventStructureConfigurationDialogViewModel(
            IEnumerable<IProvideDiagramEvents> eventSources,
            IEnumerable<IDiagramEvent> selectedEvents
        )
            : base(null)
        {
            // PopulateTreeView and DoShowDialog cast View to EventStructureConfigurationDialog, so
            // this factory must produce that type.
            CreateViewHandler = () => new EventStructureConfigurationDialog(this);

            // Where is deferred, so this query (and eventSources with it) is re-enumerated by each
            // use below: inside CreateControlTreeItems, by Except and by Any.
            var controlSources = eventSources.Where(es => es.IsEventSourceType<IControlModel>());
            // Control items attach to a parent item (the controls item or an owning control's
            // item) instead of entering the top-level list.
            CreateControlTreeItems(controlSources, selectedEvents);

            // Non-control sources become parentless roots.
            _topLevelTreeItems =
                new List<EventStructureConfigurationDialogTreeItemViewModel>(
                    eventSources.Except(controlSources)
                    .Select(s => CreateEventSourceItem(s, selectedEvents)));

            // Adding the controls item only when there are control sources keeps an empty category
            // out of the tree.
            if (controlSources.Any())
            {
                _topLevelTreeItems.Add(ControlsItem);
            }

            // Must come last, because items added to _topLevelTreeItems afterwards would not reach
            // the tree view.
            PopulateTreeView();
        }

        /// <summary>
        /// Places every control source in the tree, creating ancestors before children. For
        /// example, if a control N owned by a container C (both control sources) comes first, C is
        /// created under the controls item, then N under C, and C is skipped when the loop reaches
        /// it.
        /// </summary>
        private void CreateControlTreeItems(
            IEnumerable<IProvideDiagramEvents> controlSources,
            IEnumerable<IDiagramEvent> selectedEvents
        )
        {
            var itemsByControl = CreateEventSourceToTreeItemMapping(controlSources);
            foreach (var controlSource in controlSources)
            {
                // A non-null entry means the source was already created as an ancestor of an
                // earlier source; skipping it avoids a duplicate item.
                if (itemsByControl[controlSource] == null)
                {
                    var ownerSourceSource = controlSource.AsEventSourceType<Element>().Owner as IProvideDiagramEvents;
                    EventStructureConfigurationDialogTreeItemViewModel parentItem;
                    // TryGetValue fails when the owner is not a control source, so such controls
                    // go under the controls item.
                    if (ownerSourceSource != null && itemsByControl.TryGetValue(ownerSourceSource, out parentItem))
                    {
                        // The owner is a control source without an item yet, so its chain of
                        // unplaced ancestors is built first and the owner's item comes back.
                        if (parentItem == null)
                        {
                            parentItem = CreateControlEventSourceItemsOfAncestors(controlSource, selectedEvents, itemsByControl);
                        }
                    }
                    else
                    {
                        parentItem = ControlsItem;
                    }
                    // Recording the item lets later controls owned by this one find their parent.
                    itemsByControl[controlSource] = CreateControlEventSourceItem(controlSource, selectedEvents, parentItem);
                }
            }
        }

        /// <summary>
        /// Every key starts as null, meaning "a control source with no item yet". TryGetValue can
        /// then tell that case (true, null) apart from "not a control source" (false). Repeated
        /// sources collapse into one key.
        /// </summary>
        private static Dictionary<IProvideDiagramEvents, EventStructureConfigurationDialogTreeItemViewModel> CreateEventSourceToTreeItemMapping(IEnumerable<IProvideDiagramEvents> controlSources)
        {
            var itemsByController = new Dictionary<IProvideDiagramEvents, EventStructureConfigurationDialogTreeItemViewModel>(controlSources.Count());
            foreach (var controlSource in controlSources)
            {
                itemsByController[controlSource] = null;
            }
            return itemsByController;
        }

        /// <summary>
        /// Assumes the owner is a key in the mapping, which the caller's TryGetValue has
        /// established; otherwise the indexer below throws.
        /// </summary>
        private EventStructureConfigurationDialogTreeItemViewModel CreateControlEventSourceItemsOfAncestors(IProvideDiagramEvents controlSource, IEnumerable<IDiagramEvent> selectedEvents, Dictionary<IProvideDiagramEvents, EventStructureConfigurationDialogTreeItemViewModel> sourceItemMapping)
        {
            IProvideDiagramEvents ownerSourceSource = (IProvideDiagramEvents)((Element)controlSource).Owner;
            var ownerItem = sourceItemMapping[ownerSourceSource];
            if (ownerItem == null)
            {
                // The stack holds the owner and its unplaced ancestors, nearest first, so pops run
                // outermost first. For N owned by B owned by A, with A's owner not a control
                // source, the stack is B over A. A is created under the controls item, then B
                // under A, and B is returned.
                Stack<IProvideDiagramEvents> unplacedControls = GetChainOfUnplacedSelfAndAncestors(ownerSourceSource, sourceItemMapping, out ownerItem);
                while (unplacedControls.Any())
                {
                    var unplacedController = unplacedControls.Pop();
                    sourceItemMapping[unplacedController] = CreateControlEventSourceItem(unplacedController, selectedEvents, ownerItem);
                    // Each new item becomes the parent of the next, deeper source; the last one is
                    // the direct owner's item.
                    ownerItem = sourceItemMapping[unplacedController];
                }
            }
            return ownerItem;
        }

        /// <summary>
        /// Walks up the owner chain, pushing each control source that has no item. It stops at the
        /// first ancestor that already has an item, which becomes rootItem, or on leaving the
        /// control sources, which makes the controls item the root.
        /// </summary>
        private Stack<IProvideDiagramEvents> GetChainOfUnplacedSelfAndAncestors(IProvideDiagramEvents source, Dictionary<IProvideDiagramEvents, EventStructureConfigurationDialogTreeItemViewModel> sourceParentItemMapping, out EventStructureConfigurationDialogTreeItemViewModel rootItem)
        {
            Stack<IProvideDiagramEvents> unplacedSources = new Stack<IProvideDiagramEvents>();
            while (true)
            {
                EventStructureConfigurationDialogTreeItemViewModel parentItem;
                if (source == null || !sourceParentItemMapping.TryGetValue(source, out parentItem))
                {
                    // we know the source model is not a child of any Event Structure source
                    break;
                }

                if (parentItem != null)
                {
                    rootItem = parentItem;
                    return unplacedSources;
                }

                unplacedSources.Push(source);
                // If an owner does not provide diagram events, source becomes null. The check
                // above then ends the walk.
                source = ((Element)source).Owner as IProvideDiagramEvents;
            }
            // The chain ran out of control sources, so the outermost pushed source hangs under the
            // controls item.
            rootItem = ControlsItem;
            return unplacedSources;
        }

        /// <summary>
        /// Shows the Event Structure Configuration dialog.
        /// </summary>
        /// <param name="dialogOwner">The owner of the dialog.</param>
        /// <returns>True if the dialog was closed with OK, false otherwise.</returns>
        public bool DoShowDialog(PlatformVisual dialogOwner)
        {
            // This is the same view instance that PopulateTreeView already filled.
            var dialog = (EventStructureConfigurationDialog)View;
            // The XAML bindings resolve against this view model.
            dialog.DataContext = this;
            dialog.Owner = dialogOwner.Window;

            bool? result = dialog.ShowDialog();
            // A null result counts as a cancel.
            return result.HasValue && result.Value;
        }

        /// <summary>
        /// The top-level tree items that own the event sources.
        /// </summary>
        public IOrderedEnumerable<EventStructureConfigurationDialogTreeItemViewModel> TopLevelTreeItems
        {
            // A fresh name-sorted query on every read; the backing list keeps its insertion order.
            get { return _topLevelTreeItems.OrderBy(ti => ti.Name); }
        }

        /// <summary>
        /// The tree item containing the event sources
        ///</summary>
        public IEnumerable<EventStructureConfigurationDialogTreeItemViewModel> EventSources
        {
            get
            {
                // A new list on every read, concatenated in the backing list's insertion order
                // rather than the name order of TopLevelTreeItems.
                List<EventStructureConfigurationDialogTreeItemViewModel> eventSources =
                    new List<EventStructureConfigurationDialogTreeItemViewModel>();

                foreach (EventStructureConfigurationDialogTreeItemViewModel topLevelTreeItem in _topLevelTreeItems)
                {
                    eventSources.AddRange(topLevelTreeItem.EventSources);
                }

                return eventSources;
            }
        }

        /// <summary>
        /// Get the list of selected events that have been checked in the dialog.
        /// </summary>
        public IEnumerable<IDiagramEvent> SelectedEvents
        {
            get
            {
                // The iterator runs lazily, so it reflects check states at enumeration time, for
                // example after the user presses OK.
                foreach (var eventSourceItem in EventSources)
                {
                    // Only direct children flagged as event items count; nested source items are
                    // left out here.
                    var eventItems = eventSourceItem.Children.Where(i => i.IsEventItem);
                    foreach (var eventItem in eventItems)
                    {
                        if (eventItem.IsChecked)
                        {
                            yield return (IDiagramEvent)eventItem.Model;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Control source items start collapsed unless one of their events is checked; other
        /// sources are always expanded.
        /// </summary>
        private static EventStructureConfigurationDialogTreeItemViewModel CreateControlEventSourceItem(IProvideDiagramEvents source, IEnumerable<IDiagramEvent> selectedEvents, EventStructureConfigurationDialogTreeItemViewModel parentItem)
        {
            IEnumerable<IDiagramEvent> matchingEvents = GetMatchingEventsInSource(source, selectedEvents);

            var item = new EventStructureConfigurationDialogTreeItemViewModel(source, matchingEvents, parentItem);

            SetEventSourceExpandedState(item, /* isControlEventSource */ true);

            return item;
        }

        private static EventStructureConfigurationDialogTreeItemViewModel CreateEventSourceItem(IProvideDiagramEvents source, IEnumerable<IDiagramEvent> selectedEvents)
        {
            IEnumerable<IDiagramEvent> matchingEvents = GetMatchingEventsInSource(source, selectedEvents);

            var item = new EventStructureConfigurationDialogTreeItemViewModel(source, matchingEvents, null);

            SetEventSourceExpandedState(item, /* isControlEventSource */ false);

            return item;
        }

        /// <summary>
        /// Returns the source's own event objects, not the passed-in ones, that have an equivalent
        /// selected event. The query is deferred and compares every source event with every
        /// selected event.
        /// </summary>
        private static IEnumerable<IDiagramEvent> GetMatchingEventsInSource(IProvideDiagramEvents source, IEnumerable<IDiagramEvent> matchingEvents)
        {
            return
                from se in source.DiagramEvents
                where matchingEvents.Any(
                    me => EventsAreEquivalent(se, me)) select se;
        }

        /// <summary>
        /// Equivalence uses Equals on source, name and data type, so distinct event instances
        /// describing the same event match.
        /// </summary>
        private static bool EventsAreEquivalent(IDiagramEvent x, IDiagramEvent y)
        {
            return (x.EventSource.Equals(y.EventSource) && x.EventName.Equals(y.EventName) && x.EventDataType.Equals(y.EventDataType));
        }

        private static void SetEventSourceExpandedState(EventStructureConfigurationDialogTreeItemViewModel item, bool isControlEventSource)
        {
            bool expanded = true;
            if (isControlEventSource)
            {
                // For control event sources, the item is expanded only if any of its events is checked.
                expanded = item.Children.Any(c => c.IsChecked);
            }

            item.IsExpanded = expanded;
        }

        private void PopulateTreeView()
        {
            // Iterating the sorted property puts the tree view's roots in name order.
            foreach (EventStructureConfigurationDialogTreeItemViewModel itemVM in TopLevelTreeItems)
            {
                var item = (ShellTreeViewItem)itemVM.View;
                ((EventStructureConfigurationDialog)View).TreeView.Items.Add(item);
            }
        }

        private EventStructureConfigurationDialogTreeItemViewModel ControlsItem
        {
            get
            {
                if (_controlsItem == null)
                {
                    // A null parent makes it a root, labeled with the localized control category
                    // name.
                    _controlsItem = new EventStructureConfigurationDialogTreeItemViewModel(LocalizedStrings.PanelControl_CategoryName, null);
                }
                return _controlsItem;
            }
        }
    }
}
