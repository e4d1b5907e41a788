using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Globalization;
using System.Collections.Specialized;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents a debugging item with a breakpoint and/or a probe.
    /// Not all items have a breakpoint and not all items have a probe.
    /// </summary>
    public class DebuggingItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds at most one breakpoint and one probe. An item that can have a value becomes the
        /// probe, otherwise the breakpoint, and a later add of the same kind replaces the
        /// reference.
        /// </summary>
        private readonly IDocumentManager _documentManager;
        private IDebugItemViewModel _breakpoint;
        private IDebugItemViewModel _probe;
        /// <summary>
        /// Non-null only for group roots. It makes IsGroupRoot true, and Item returns it before the
        /// probe or breakpoint.
        /// </summary>
        private IDebugItemViewModel _rootItem;

        /// <summary>
        /// Constructor
        /// </summary>
        internal DebuggingItemViewModel(IDebugItemViewModel item, IDocumentManager documentManager, DebuggingParentContainerState parentContainerState)
            : this(item, documentManager, false, parentContainerState)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal DebuggingItemViewModel(IDebugItemViewModel item, IDocumentManager documentManager, bool isGroupRoot, DebuggingParentContainerState parentContainerState)
        {
            ParentContainerState = parentContainerState;
            CreatedSubItems = new List<DebuggingItemViewModel>();
            // Taken from the first item only; later calls to Add never change it.
            Index = item.Index;

            _documentManager = documentManager;

            Add(item, isGroupRoot);
        }

        /// <summary>
        /// The expander state of the parent container's rows, shared by the rows of one container.
        /// </summary>
        internal DebuggingParentContainerState ParentContainerState { get; }

        /// <summary>
        /// Represents number of breakpoints set for the debug item
        /// </summary>
        public int BreakpointCount
        {
            get
            {
                if (_breakpoint == null)
                {
                    return 0;
                }

                return 1;
            }
        }

        /// <summary>
        /// Represents number of probes set for the debug item
        /// </summary>
        public int ProbeCount
        {
            get
            {
                if (_probe == null)
                {
                    return 0;
                }

                return 1;
            }
        }

        /// <summary>
        /// True if item has breakpoint
        /// </summary>
        public bool HasBreakpoint
        {
            get { return _breakpoint != null; }
        }

        /// <summary>
        /// True if item has probe
        /// </summary>
        public bool HasProbe
        {
            get { return _probe != null; }
        }

        /// <summary>
        /// True if item has probe but not breakpoint
        /// </summary>
        public bool HasProbeOnly
        {
            get { return (!HasBreakpoint && HasProbe); }
        }

        /// <summary>
        /// True if item has breakpoint but not probe
        /// </summary>
        public bool HasBreakpointOnly
        {
            get { return (!HasProbe && HasBreakpoint); }
        }

        /// <summary>
        /// True if item has breakpoint and probe
        /// </summary>
        public bool HasBreakpointAndProbe
        {
            get { return (HasBreakpoint && HasProbe); }
        }

        /// <summary>
        /// True if probe is dynamic
        /// </summary>
        public bool IsDynamicProbe { get; set; }

        /// <summary>
        /// Gets the probe brush represents the state of the probe (single, dynamic, background)
        /// </summary>
        public virtual ProbeBrush ProbeBrush
        {
            get
            {
                if (_probe == null)
                {
                    return Design.ProbeBrush.SingleValueProbeBrush;
                }

                return _probe.ProbeBrush;
            }
        }

        /// <summary>
        /// True if breakpoint and probe are null and there are no created sub items
        /// </summary>
        public bool IsEmpty
        {
            // A group root that still has sub items is not empty, even with no breakpoint or probe
            // of its own.
            get { return (BreakpointCount == 0 && ProbeCount == 0 && (!IsGroupRoot || CreatedSubItems.Count == 0)); }
        }

        /// <summary>
        /// True if breakpoint is enabled and is not null
        /// </summary>
        public bool Enabled
        {
            // With no breakpoint this reports enabled, and the setter does nothing.
            get { return (_breakpoint == null) || _breakpoint.Enabled; }
            set
            {
                if (_breakpoint != null)
                {
                    _breakpoint.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Returns debug item view model
        /// </summary>
        public IDebugItemViewModel Item
        {
            // Order: root item, then probe, then breakpoint. Name, Location and the other display
            // values of a root come from its root item.
            get { return RootItem ?? (_probe ?? _breakpoint); }
        }

        /// <summary>
        /// Returns DebuggingItem group of sub-items. Empty list if item is not group root
        /// </summary>
        public List<DebuggingItemViewModel> CreatedSubItems { get; }

        /// <summary>
        /// True if _probe or _probe.DataView is not null
        /// </summary>
        public bool HasDataViewer
        {
            get { return _probe?.DataView != null;  }
        }

        /// <summary>
        /// Returns dataview UI if probe is present
        /// </summary>
        public FrameworkElement ProbeDataView
        {
            get
            {
                if (!HasDataViewer)
                {
                    return null;
                }

                return _probe.DataViewVisual;
            }
        }

        /// <summary>
        /// Returns the DebugItemGroupLocation for the _breakpoint or _probe
        /// </summary>
        private DebugItemGroupLocation GroupLocation
        {
            get
            {
                var location = DebugItemGroupLocation.None;

                if (_breakpoint != null)
                {
                    location = _breakpoint.GroupLocation;
                }

                // The breakpoint's location wins unless it is None.
                if ((location == DebugItemGroupLocation.None) && (_probe != null))
                {
                    location = _probe.GroupLocation;
                }

                return location;
            }
        }

        /// <summary>
        /// Represents the group root of this item, used to create hierarchy of debug items
        /// </summary>
        public DebuggingItemViewModel GroupRoot { get; set; }

        /// <summary>
        /// True if item is group root, group root item can have sub items.
        /// False if not group root and is a sub item or is not a group root or a sub item
        /// </summary>
        public bool IsGroupRoot
        {
            get { return (RootItem != null); }
        }

        /// <summary>
        /// True if item is part of the group but not the group root
        /// </summary>
        public bool IsGroupSubItem
        {
            // A root is never a sub item, even when its own location is SubItem.
            get { return ((RootItem == null) && (GroupLocation == DebugItemGroupLocation.SubItem)); }
        }

        /// <summary>
        /// Gets and sets the item of the group root
        /// </summary>
        private IDebugItemViewModel RootItem
        {
            get { return _rootItem; }
            set
            {
                // Notifies only on a real change, so assigning the same value again raises
                // nothing.
                if (_rootItem != value)
                {
                    _rootItem = value;

                    OnPropertyChanged(nameof(IsGroupRoot));
                }
            }
        }

        /// <summary>
        /// Gets the index of the debug item.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// True if the debug item is not in a group, is a StandAloneDebugItem or is GroupRoot. False if the is GroupSubItem.
        /// </summary>
        public bool ShowIndex
        {
            get { return !IsGroupSubItem; }
        }

        /// <summary>
        /// Gets or sets the ClonePath if the debug item is not null
        /// </summary>
        public ClonePath ClonePath
        {
            get
            {
                return Item?.ClonePath;
            }
            set
            {
                if (Item != null)
                {
                    Item.ClonePath = value;
                    UpdateItemState();
                }
            }
        }

        /// <summary>
        /// Gets the display name of the item's parent container. String.Empty if item is null
        /// </summary>
        public string ParentContainerDisplayName
        {
            get
            {
                if (Item == null)
                {
                    return string.Empty;
                }

                return Item.ParentContainerDisplayName;
            }
        }

        /// <summary>
        /// Gets the name of the debug item. String.Empty if item is null.
        /// </summary>
        public string Name
        {
            get
            {
                if (Item == null)
                {
                    return string.Empty;
                }

                return Item.Name;
            }
        }

        /// <summary>
        /// Gets the location of the debug item. String.Empty if item is null.
        /// </summary>
        public string Location
        {
            get
            {
                if (Item == null)
                {
                    return string.Empty;
                }

                return Item.Location;
            }
        }

        /// <summary>
        /// Gets the image of the location or null if item is null
        /// </summary>
        public ImageSource LocationIcon
        {
            get
            {
                var diagramFlag = Item?.DebugItem as DiagramFlag;

                if (diagramFlag != null)
                {
                    var icon = _documentManager.GetIconForEnvoy(diagramFlag.Envoy, DocumentTypeIconKind.SmallIcon);
                    if (icon != null)
                    {
                        return icon.Image;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the probe TextDataType if not null
        /// If breakpoint is not null and probe is null then returns the breakpoint's TextDataType or location
        /// </summary>
        public string TextDataType
        {
            get
            {
                if (_probe != null)
                {
                    return _probe.TextDataType;
                }

                if (_breakpoint != null)
                {
                    // A breakpoint whose location is Root falls through and yields an empty
                    // string.
                    if (_breakpoint.GroupLocation == DebugItemGroupLocation.None)
                    {
                        return _breakpoint.TextDataType;
                    }

                    if (_breakpoint.GroupLocation == DebugItemGroupLocation.SubItem)
                    {
                        return _breakpoint.Location;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns debug item's type icon image if debug item can have value, else returns null
        /// </summary>
        public ImageSource TypeIcon
        {
            get
            {
                if ((Item != null) && (Item.CanHaveValue))
                {
                    return Item.TypeIcon;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the probe TextValue if not null
        /// </summary>
        public string TextValue
        {
            get
            {
                if (_probe != null)
                {
                    return _probe.TextValue;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the string representation of the last update time if probe is not null, else returns null
        /// </summary>
        public string LastUpdateTimeText
        {
            get
            {
                if ((_probe != null) && (!string.IsNullOrEmpty(_probe.LastUpdateTimeText)))
                {
                    // Formatted with the invariant culture, whatever the UI culture.
                    return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.Probe_ValueLastUpdated, _probe.LastUpdateTimeText);
                }

                return null;
            }
        }

        /// <summary>
        /// True while the row's probe or breakpoint is attached to an element of its diagram (its
        /// container is loaded); the debugging commands of a detached row are off.
        /// </summary>
        public bool IsAttached
        {
            get { return Item?.AssociatedElement != null; }
        }

        /// <summary>
        /// The breakpoint of this row, or null when it has none.
        /// </summary>
        private Breakpoint Breakpoint
        {
            get { return _breakpoint?.DebugItem as Breakpoint; }
        }

        /// <summary>
        /// The breakpoint's configuration (disabled, always pause or pause on condition), or null
        /// when the row has no breakpoint.
        /// </summary>
        private BreakpointConfiguration BreakpointConfiguration
        {
            get { return Breakpoint == null ? null : new BreakpointConfiguration(Breakpoint); }
        }

        /// <summary>
        /// True if the row's breakpoint is disabled.
        /// </summary>
        public bool IsBreakpointSetToDisabled
        {
            get { return BreakpointConfiguration?.IsSetToDisabled() ?? false; }
        }

        /// <summary>
        /// True if the row's breakpoint pauses every time.
        /// </summary>
        public bool IsBreakpointSetToAlwaysPause
        {
            get { return BreakpointConfiguration?.IsSetToAlwaysPause() ?? false; }
        }

        /// <summary>
        /// True if the row's breakpoint pauses only when its condition holds.
        /// </summary>
        public bool IsBreakpointSetToPauseOnCondition
        {
            get { return BreakpointConfiguration?.IsSetToPauseOnCondition() ?? false; }
        }

        /// <summary>
        /// True if the row has a breakpoint that can have a condition.
        /// </summary>
        public bool CanSetBreakpointToPauseOnCondition
        {
            get { return BreakpointConfiguration?.CanSetToPauseOnCondition() ?? false; }
        }

        /// <summary>
        /// Disables the row's breakpoint.
        /// </summary>
        public void SetBreakpointToDisabled()
        {
            BreakpointConfiguration?.SetToDisabled();
        }

        /// <summary>
        /// Makes the row's breakpoint pause every time.
        /// </summary>
        public void SetBreakpointToAlwaysPause()
        {
            BreakpointConfiguration?.SetToAlwaysPause();
        }

        /// <summary>
        /// Makes the row's breakpoint pause on its condition, creating the condition if needed.
        /// </summary>
        public void SetBreakpointToPauseOnCondition()
        {
            BreakpointConfiguration?.SetToPauseOnCondition();
        }

        /// <summary>
        /// Raised when the row's breakpoint creates a condition, so the row can show it.
        /// </summary>
        public event EventHandler BreakpointConditionCreated;

        private void OnBreakpointConditionCreated(object sender, EventArgs e)
        {
            BreakpointConditionCreated?.Invoke(this, e);
        }

        /// <summary>
        /// True if a breakpoint can be created for the row's item.
        /// </summary>
        public bool CanCreateBreakpoint()
        {
            return Item?.CanCreateBreakpoint() ?? false;
        }

        /// <summary>
        /// Creates a breakpoint for the row's item.
        /// </summary>
        public void CreateBreakpoint()
        {
            Item?.CreateBreakpoint();
        }

        /// <summary>
        /// True if a probe can be created for the row's item.
        /// </summary>
        public bool CanCreateProbe()
        {
            return Item?.CanCreateProbe() ?? false;
        }

        /// <summary>
        /// Creates a probe for the row's item.
        /// </summary>
        public void CreateProbe()
        {
            Item?.CreateProbe();
        }

        /// <summary>
        /// Deletes the row's probe.
        /// </summary>
        public void DeleteProbe()
        {
            Delete(DebugItemToDelete.Probe);
        }

        /// <summary>
        /// Deletes the row's breakpoint.
        /// </summary>
        public void DeleteBreakpoint()
        {
            Delete(DebugItemToDelete.Breakpoint);
        }

        /// <summary>
        /// Loads a debugging icon of this assembly's resources on first use.
        /// </summary>
        /// <param name="resourcePath">The icon's path in the assembly's resources.</param>
        public static Func<RenderDataCollection> LoadIconImage(string resourcePath)
        {
            return () => ResourceHelpers.LoadNineGridResource(typeof(DebuggingItemViewModel), resourcePath);
        }

        /// <summary>
        /// Adds a new debug item to the breakpoint or probe of this object.
        /// </summary>
        /// <param name="newItem">New debug item to be created.</param>
        public void Add(IDebugItemViewModel newItem)
        {
            // The root flag comes from the item's own group location.
            Add(newItem, newItem.GroupLocation == DebugItemGroupLocation.Root);
        }

        /// <summary>
        /// Adds a new debug item to the breakpoint or probe of this object.
        /// </summary>
        /// <param name="newItem">New debug item to be created.</param>
        /// <param name="isGroupRoot">is newItem a group root?</param>
        private void Add(IDebugItemViewModel newItem, bool isGroupRoot)
        {
            // When added as a root, the item is stored as probe or breakpoint only if its own
            // location is Root. Otherwise it becomes only RootItem, and its PropertyChanged is not
            // observed.
            if (!isGroupRoot || newItem.GroupLocation == DebugItemGroupLocation.Root)
            {
                if (newItem.CanHaveValue)
                {
                    _probe = newItem;
                }
                else
                {
                    _breakpoint = newItem;
                    if (Breakpoint != null)
                    {
                        Breakpoint.ConditionCreated += OnBreakpointConditionCreated;
                    }
                }

                newItem.PropertyChanged += ItemPropertyChanged;
            }

            if (isGroupRoot)
            {
                RootItem = newItem;

                // DynamicSubProbes may be null; it is subscribed only when present.
                if (RootItem.DynamicSubProbes != null)
                {
                    RootItem.DynamicSubProbes.CollectionChanged += OnDynamicSubProbesCollectionChanged;
                }
            }

            UpdateItemState();
        }

        public void AddSubItem(DebuggingItemViewModel item)
        {
            // An item that is not yet a root becomes one on its first sub item and adopts that sub
            // item's view model as RootItem.
            if ((CreatedSubItems.Count == 0) && (RootItem == null))
            {
                RootItem = item.Item;
            }

            CreatedSubItems.Add(item);
            // Back link used by Remove to detach this item from its group.
            item.GroupRoot = this;
        }

        /// <summary>
        /// Removes the item matching itemToRemove from this debug item.
        /// </summary>
        /// <param name="itemToRemove">Debug item to remove.</param>
        /// <returns>True if debug item was removed, otherwise false.</returns>
        public bool Remove(object itemToRemove)
        {
            IDebugItemViewModel removeItem = null;

            // The breakpoint is checked first, so one call removes at most one of the two.
            if (_breakpoint != null && _breakpoint.DebugItem == itemToRemove)
            {
                if (Breakpoint != null)
                {
                    Breakpoint.ConditionCreated -= OnBreakpointConditionCreated;
                }

                removeItem = _breakpoint;
                _breakpoint = null;
            }
            else if (_probe != null && _probe.DebugItem == itemToRemove)
            {
                removeItem = _probe;
                _probe = null;
            }

            if (removeItem != null)
            {
                removeItem.PropertyChanged -= ItemPropertyChanged;

                // Cleared while still subscribed: the Reset this raises reports every
                // value-holding sub item as removed before the handler is detached.
                if (removeItem.DynamicSubProbes != null)
                {
                    removeItem.DynamicSubProbes.Clear();
                    removeItem.DynamicSubProbes.CollectionChanged -= OnDynamicSubProbesCollectionChanged;
                }

                if (removeItem == RootItem)
                {
                    UpdateRootItem();
                }

                UpdateItemState();
            }

            // Detaches this item from its group root once it holds nothing.
            if (IsEmpty)
            {
                GroupRoot?.RemoveSubItem(this);
            }

            return removeItem != null;
        }

        /// <summary>
        /// Removes the DebuggingItem matching the item to remove.
        /// </summary>
        /// <param name="item">Debug item to remove.</param>
        public void RemoveSubItem(DebuggingItemViewModel item)
        {
            CreatedSubItems.Remove(item);
            // RootItem must be non-null here. A root whose RootItem came from a sub item picks a
            // new one from the remaining sub items.
            if (RootItem.GroupLocation != DebugItemGroupLocation.Root)
            {
                UpdateRootItem();
            }
        }

        /// <summary>
        /// Updates the RootItem
        /// </summary>
        private void UpdateRootItem()
        {
            // Skips sub items that target a definition or are not located as SubItem. With none
            // left, RootItem becomes null and IsGroupRoot turns false.
            var firstSubItem = CreatedSubItems.FirstOrDefault(it => (!it.Item.TargetsDefinition) &&(it.Item.GroupLocation == DebugItemGroupLocation.SubItem));
            RootItem = firstSubItem?.Item;
        }

        /// <summary>
        /// Deletes this debug item.
        /// </summary>
        /// <param name="debugItemToDelete">Breakpoint, Probe, or Both</param>
        public void Delete(DebugItemToDelete debugItemToDelete)
        {
            if (debugItemToDelete == DebugItemToDelete.Both || debugItemToDelete == DebugItemToDelete.Breakpoint)
            {
                if (_breakpoint != null)
                {
                    // Asks the view models to delete themselves. This method leaves the fields
                    // set; they are cleared only through Remove.
                    _breakpoint.Delete();
                }
            }

            if (debugItemToDelete == DebugItemToDelete.Both || debugItemToDelete == DebugItemToDelete.Probe)
            {
                if (_probe != null)
                {
                    _probe.Delete();
                }
            }
        }

        /// <summary>
        /// Returns the IDebugItemViewModel that matches item 
        /// </summary>
        /// <param name="item">Debug item to find</param>
        /// <returns>If the item was found this will return the probe or breakpoint IDebugItemViewModel.  If it was not found this will return null.</returns>
        public IDebugItemViewModel Find(object item)
        {
            if (item != null)
            {
                if (_breakpoint != null && _breakpoint.DebugItem == item)
                {
                    return _breakpoint;
                }

                if (_probe!=null && _probe.DebugItem == item)
                {
                    return _probe;
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the probe or breakpoint of this object on the DocumentEditSite editSite.
        /// The breakpoint has priority to show over the probe.
        /// </summary>
        /// <param name="editSite">Editing location of a document.</param>
        public Task ShowNodeAsync(DocumentEditSite editSite)
        {
            // With no item, an already completed task is returned.
            return Item?.HighlightLocationAsync(editSite) ?? AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Propagates property change events received from underlying IDebugItemViewModels
        /// </summary>
        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A TextValue change can also change the type text, icon and data view, so all of them
            // are re-announced.
            switch (e.PropertyName)
            {
                case nameof(IDebugItemViewModel.DataView):
                case nameof(IDebugItemViewModel.DataViewVisual):
                    OnPropertyChanged(nameof(HasDataViewer));
                    OnPropertyChanged(nameof(ProbeDataView));
                    break;
                case nameof(IDebugItemViewModel.Location):
                    OnPropertyChanged(nameof(TextDataType));
                    break;
                case nameof(IDebugItemViewModel.TextDataType):
                    OnPropertyChanged(nameof(TextDataType));
                    OnPropertyChanged(nameof(TypeIcon));
                    OnPropertyChanged(nameof(HasDataViewer));
                    OnPropertyChanged(nameof(ProbeDataView));
                    break;
                case nameof(IDebugItemViewModel.Enabled):
                    OnPropertyChanged(nameof(Enabled));
                    break;
                case nameof(IDebugItemViewModel.TextValue):
                    OnPropertyChanged(nameof(TextValue));
                    OnPropertyChanged(nameof(LastUpdateTimeText));
                    OnPropertyChanged(nameof(TextDataType));
                    OnPropertyChanged(nameof(TypeIcon));
                    OnPropertyChanged(nameof(HasDataViewer));
                    OnPropertyChanged(nameof(ProbeDataView));
                    break;
                case nameof(IDebugItemViewModel.LastUpdateTimeText):
                    OnPropertyChanged(nameof(LastUpdateTimeText));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the state of the debug item's probe or breakpoint
        /// </summary>
        private void UpdateItemState()
        {
            // Raised after any change to the held items, so bindings re-read every dependent
            // property.
            OnPropertyChanged(nameof(ProbeDataView));
            OnPropertyChanged(nameof(HasDataViewer));
            OnPropertyChanged(nameof(HasProbe));
            OnPropertyChanged(nameof(ProbeBrush));
            OnPropertyChanged(nameof(HasBreakpoint));
            OnPropertyChanged(nameof(HasProbeOnly));
            OnPropertyChanged(nameof(HasBreakpointOnly));
            OnPropertyChanged(nameof(HasBreakpointAndProbe));
            OnPropertyChanged(nameof(Enabled));
            OnPropertyChanged(nameof(TextValue));
            OnPropertyChanged(nameof(TextDataType));
            OnPropertyChanged(nameof(TypeIcon));
            OnPropertyChanged(nameof(IsAttached));
            OnPropertyChanged(nameof(CanSetBreakpointToPauseOnCondition));
        }

        /// <summary>
        /// Called when the collection of dynamic sub probes has changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void OnDynamicSubProbesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IEnumerable<IDebugItemViewModel> removed = (e.OldItems != null) ? e.OldItems.Cast<IDebugItemViewModel>() : Enumerable.Empty<IDebugItemViewModel>();
            IEnumerable<IDebugItemViewModel> added = (e.NewItems != null) ? e.NewItems.Cast<IDebugItemViewModel>() : Enumerable.Empty<IDebugItemViewModel>();

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A Reset carries no OldItems, so the removed set is rebuilt from the
                // value-holding sub items. ToList snapshots them before subscribers can change
                // CreatedSubItems.
                removed = CreatedSubItems.Where(i => (i.Item != null && i.Item.CanHaveValue)).ToList().Select(item => item.Item);
            }

            OnDynamicSubProbesChanged(removed, added);
        }

        #region INotifyPropertyChanged and events

        /// <summary>
        /// Called for each dynamic sub probe when it was removed or added
        /// </summary>
        public event EventHandler<DynamicSubProbesChangedEventArgs> DynamicSubProbesChanged;

        /// <summary>
        /// Raises DynamicSubProbesChanged event.
        /// </summary>
        /// <param name="removed">Collection of removed probes.</param>
        /// <param name="added">Collection of added probes.</param>
        private void OnDynamicSubProbesChanged(IEnumerable<IDebugItemViewModel> removed, IEnumerable<IDebugItemViewModel> added)
        {
            DynamicSubProbesChanged?.Invoke(this, new DynamicSubProbesChangedEventArgs(removed, added));
        }

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when property changed.
        /// </summary>
        /// <param name="propertyName">Name of changed property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
