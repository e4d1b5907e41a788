using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Tree item view model for the Event Structure Configuration dialog.
    /// This class creates and holds the data for the hierarchical display of
    /// event sources and events, by constructing and using tree items
    /// </summary>
    public class EventStructureConfigurationDialogTreeItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Custom IComparer implementation used to sort the event structure configuration items alphabetically.
        /// Event sources will be separated from events (i.e. an event under one event source will not be sorted with
        /// events under other event sources)
        /// </summary>
        private class EventStructureConfigurationDialogTreeItemViewModelSorter : IComparer<EventStructureConfigurationDialogTreeItemViewModel>
        {
            /// <summary>
            /// Function that is used to sort objects. Uses string comparison for comparing 2 items,
            /// and sorts event items above any non-event items.
            /// </summary>
            /// <param name="x">First item</param>
            /// <param name="y">Second item</param>
            /// <returns>if x greater than y =>1, x less than y=>-1; equal names also return 1 so that duplicates are kept</returns>
            public int Compare(EventStructureConfigurationDialogTreeItemViewModel x, EventStructureConfigurationDialogTreeItemViewModel y)
            {
                // Event items always sort ahead of non-event siblings, so under one parent all
                // events come first, then nested sources and the dynamic category.
                if (x.IsEventItem != y.IsEventItem)
                {
                    return x.IsEventItem ? -1 : 1;
                }
                // Names are compared with the current culture's string ordering, so the order of
                // the tree items can differ between cultures.
                int compareResult = x.Name.CompareTo(y.Name);
                // SortedSet drops any item its comparer reports as equal, so equal names return 1
                // and both items are kept. As a result, Remove and Contains never match an item by
                // comparison, and equal-named items keep their insertion order only by chance.
                return compareResult == 0 ? 1 : compareResult;
            }
        }

        #region Fields
        private EventStructureConfigurationDialogTreeItemViewModel _parentItemViewModel;
        private SortedSet<EventStructureConfigurationDialogTreeItemViewModel> _childItemViewModels;
        private ShellTreeViewItem _treeItem;
        #endregion

        #region Constructors

        /// <summary>
        /// "Event Source" item constructor. Creates the tree item
        /// with event child items and places the item in the event source hierarchy.
        /// </summary>
        /// <param name="eventSourceModel">
        /// Event source model that this tree item represents
        /// </param>
        /// <param name="attachedEvents">
        /// The events that are currently "checked off" in the event structure dialog.
        /// </param>
        /// <param name="parent">
        /// The parent view model that should hold this item
        /// </param>
        public EventStructureConfigurationDialogTreeItemViewModel(IProvideDiagramEvents eventSourceModel, IEnumerable<IDiagramEvent> attachedEvents, EventStructureConfigurationDialogTreeItemViewModel parent)
            : base(eventSourceModel)
        {
            Initialize(eventSourceModel.EventSourceName, parent);
            CreateEventSourceChildren(eventSourceModel, attachedEvents);
        }

        /// <summary>
        /// "Event" item constructor. Creates the tree item
        /// and places the item in the event source hierarchy.
        /// </summary>
        /// <param name="eventModel">
        /// Diagram event model that this tree item represents
        /// </param>
        /// <param name="parent">
        /// The parent view model that should hold this item
        /// </param>
        public EventStructureConfigurationDialogTreeItemViewModel(IDiagramEvent eventModel, EventStructureConfigurationDialogTreeItemViewModel parent)
            : base(eventModel)
        {
            Initialize(eventModel.EventName, parent);
        }

        /// <summary>
        /// "Dynamic" item constructor. Creates a category for the dynamic events that will be added into the editor at run time. Creates the tree item
        /// and places the item in the event source hierarchy.
        /// </summary>
        /// <param name="name">
        /// Name of the dynamic events container
        /// </param>
        /// <param name="parent">
        /// The parent view model that should hold this item
        /// </param>
        public EventStructureConfigurationDialogTreeItemViewModel(string name, EventStructureConfigurationDialogTreeItemViewModel parent)
            : base(null)
        {
            Initialize(name, parent);
        }

        /// <summary>
        /// Initializes the members shared by all constructors
        /// </summary>
        /// <param name="name">Name of the item</param>
        /// <param name="parent">The parent view model that should hold this item</param>
        private void Initialize(string name, EventStructureConfigurationDialogTreeItemViewModel parent)
        {
            Name = name;
            _parentItemViewModel = parent;
            // Each item owns its sorted child set, and the parent's tree item Items are kept in
            // the same order as this set.
            _childItemViewModels = new SortedSet<EventStructureConfigurationDialogTreeItemViewModel>(new EventStructureConfigurationDialogTreeItemViewModelSorter());
            // The tree item must exist before AddChild runs, because the parent inserts this
            // item's _treeItem into its own Items.
            _treeItem = CreateTreeItem();
            if (_parentItemViewModel != null)
            {
                // Registering with the parent happens while this item is still being constructed.
                // For event sources, their children are added afterwards, so the parent sorts this
                // item by Name and kind only.
                _parentItemViewModel.AddChild(this);
            }
            // IsChecked throws for non-event items, so only leaves get an initial checked state.
            // Setting false creates the check state explicitly instead of leaving it null.
            if (IsEventItem)
            {
                IsChecked = false;
            }
            // Every level starts expanded, so all events are visible when the dialog opens.
            IsExpanded = true;
        }

        /// <summary>
        /// Creates child items for the event source item, a child item for each diagram event.
        /// </summary>
        /// <param name="eventSourceModel">
        /// Event source model that this tree item represents
        /// </param>
        /// <param name="attachedEvents">
        /// The events that are currently "checked off" in the event structure dialog.
        /// </param>
        private void CreateEventSourceChildren(IProvideDiagramEvents eventSourceModel, IEnumerable<IDiagramEvent> attachedEvents)
        {
            foreach (IDiagramEvent diagramEvent in eventSourceModel.DiagramEvents)
            {
                var child = new EventStructureConfigurationDialogTreeItemViewModel(diagramEvent, this);
                // The check is a linear Contains over attachedEvents that uses the default
                // equality for the event. An empty sequence leaves every child unchecked.
                if (attachedEvents.Contains(diagramEvent))
                {
                    child.IsChecked = true;
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The parent view model that holds this item
        /// </summary>
        public EventStructureConfigurationDialogTreeItemViewModel Parent
        {
            get
            {
                return _parentItemViewModel;
            }
        }

        /// <summary>
        /// A sorted collection of child items that belong to this item
        /// </summary>
        public SortedSet<EventStructureConfigurationDialogTreeItemViewModel> Children
        {
            get
            {
                return _childItemViewModels;
            }
        }

        /// <summary>
        /// Returns true if this item represents an event source element
        /// </summary>
        private bool IsEventSourceItem
        {
            get
            {
                return this.Model is IProvideDiagramEvents;
            }
        }

        /// <summary>
        /// Returns true if the item represents an event
        /// </summary>
        internal bool IsEventItem
        {
            get
            {
                return this.Model is IDiagramEvent;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Add a child's tree item to this tree item using the IComparer
        /// </summary>
        /// <param name="child">The child view model that should be added</param>
        private void AddChild(EventStructureConfigurationDialogTreeItemViewModel child)
        {
            // The child is added to the sorted set before its index is read, so the index already
            // includes the child. For example, adding "B" to {"A","C"} gives index 1.
            _childItemViewModels.Add(child);

            // determine index of the insert point for the child's tree item
            int treeItemInsertIndex = ListHelper.IndexOf(_childItemViewModels, child);

            // insert the new child's tree item at the specified index
            InsertTreeItemAtPosition(child._treeItem, _treeItem.Items, treeItemInsertIndex);
        }

        /// <summary>
        /// Create the tree item for this category
        /// </summary>
        /// <returns>The tree item</returns>
        private ShellTreeViewItem CreateTreeItem()
        {
            ShellTreeViewItem treeItem;
            if (IsEventItem)
            {
                treeItem = new ShellTreeViewItem
                {
                    Header = new ShellCheckBox
                    {
                        Content = Name
                    }
                };
            }
            else
            {
                treeItem = new ShellTreeViewItem
                {
                    Header = Name
                };
            }
            return treeItem;
        }

        /// <summary>
        /// Inserts an item into the parent collection at the specified position
        /// </summary>
        /// <param name="item">Item to be inserted</param>
        /// <param name="parentCollection">Collection the item should be inserted into</param>
        /// <param name="index">Index at which the item should be inserted</param>
        private static void InsertTreeItemAtPosition(ShellTreeViewItem item, ItemCollection parentCollection, int index)
        {
            parentCollection.Insert(index, item);
        }


        /// <summary>
        /// Returns this item and all descendants whose model is of type IProvideDiagramEvents
        /// </summary>
        public IEnumerable<EventStructureConfigurationDialogTreeItemViewModel> EventSources
        {
            get
            {
                // The search is recursive and depth-first. The result includes this item when it
                // is an event source, followed by matching descendants in sorted order. Event
                // leaves contribute nothing.
                List<EventStructureConfigurationDialogTreeItemViewModel> dataTypeViewModels = new List<EventStructureConfigurationDialogTreeItemViewModel>();
                if (this.Model is IProvideDiagramEvents)
                {
                    dataTypeViewModels.Add(this);
                }
                foreach (EventStructureConfigurationDialogTreeItemViewModel item in Children)
                {
                    dataTypeViewModels.AddRange(item.EventSources);
                }
                return dataTypeViewModels;
            }
        }

        /// <summary>
        /// The name of this tree item
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Whether or not the tree item is checked or unchecked.
        /// Setting this to a new value can cause PropertyChanged event.
        /// Only event (leaf) items can be checked or unchecked. Attempting to get or set the is checked state for event source items will result in an exception being thrown.
        /// </summary>
        /// <exception cref="InvalidOperationException">If IsEventItem is false</exception>
        public bool IsChecked
        {
            get
            {
                if (!IsEventItem)
                {
                    throw new InvalidOperationException("Only event (leaf) items can be checked or unchecked.");
                }

                // A null (indeterminate) check state reads as unchecked.
                return ((ShellCheckBox)_treeItem.Header).IsChecked ?? false;
            }
            set
            {
                if (!IsEventItem)
                {
                    throw new InvalidOperationException("Only event (leaf) items can be checked or unchecked.");
                }

                // An unchanged value returns early, so no PropertyChanged is raised for it.
                if (((ShellCheckBox)_treeItem.Header).IsChecked == value)
                {
                    return;
                }

                ((ShellCheckBox)_treeItem.Header).IsChecked = value;

                NotifyPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Whether or not the tree item is expanded or not
        /// Setting this to a new value causes PropertyChanged event.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _treeItem.IsExpanded;
            }
            set
            {
                // Unlike IsChecked, this setter always raises PropertyChanged, even when the value
                // does not change.
                _treeItem.IsExpanded = value;
                
                NotifyPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// The View associated with the ViewModel (in this case, the event hierarchy)
        /// </summary>
        public override PlatformVisual View
        {
            get
            {
                // The view is the WPF tree item built once in Initialize. The dialog can host the
                // root's tree item directly.
                return _treeItem;
            }
        }
        #endregion
    }
}
