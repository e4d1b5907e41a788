using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;
using NationalInstruments.Config;
using NationalInstruments.Config.MAX;
using NationalInstruments.Internal;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.Uixml;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Defines the model containing the logic for displaying the hardware panel, including the hardware tree view.
    /// </summary>
    public class HardwareModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for the LocalSystem property.
        /// </summary>
        private FoundItem _localSystem;

        /// <summary>
        /// Backing field for the XmlItemManager property.
        /// </summary>
        private XmlItemManager _xmlItemManager;

        /// <summary>
        /// Backing field for the VisibleTopLevelItems property.
        /// </summary>
        private ObservableCollection<FoundItem> _visibleTopLevelItems = new ObservableCollection<FoundItem>();

        /// <summary>
        /// Backing field for the CurrentItem property.
        /// </summary>
        private FoundItem _currentItem;

        /// <summary>
        /// Backing field for the ShouldShowWarningMessage property.
        /// </summary>
        private bool _hasWarningMessage;

        /// <summary>
        /// Backing field for the LastWarningMessage property.
        /// </summary>
        private string _lastWarningMessage;

        /// <summary>
        /// Backing field for the ShouldShowInfoMessage property.
        /// </summary>
        private bool _hasInfoMessage;

        /// <summary>
        /// Backing field for the LastInfoMessage property.
        /// </summary>
        private string _lastInfoMessage;

        /// <summary>
        /// Backing field for the HasReadPermissions property.
        /// </summary>
        private bool _hasReadPermissions;

        /// <summary>
        /// Backing field for the HasWritePermissions property.
        /// </summary>
        private bool _hasWritePermissions;

        /// <summary>
        /// Backing field for the BlockedRemotely property.
        /// </summary>
        private bool _blockedRemotely;

        /// <summary>
        /// Remote User Target, used for construcing message in ReadDisabledMessage
        /// </summary>
        private string _target;

        /// <summary>
        /// Gets or sets the search uri.
        /// </summary>
        /// <value>The search uri.</value>
        public static string SearchUri { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareModel"/> class.
        /// </summary>
        public HardwareModel()
        {
            AllItems = new List<FoundItem>();
            TopLevelItems = new List<FoundItem>();

            // Bindings and items are fetched for the host that served the page.
            _xmlItemManager = new XmlItemManager(HtmlPage.Document.DocumentUri.Host, new WebServiceXmlRetrievalStrategy(), null);
        }

        /// <summary>
        /// Gets or sets the All Items list.
        /// </summary>
        /// <value>All items.</value>
        public List<FoundItem> AllItems { get; set; }

        /// <summary>
        /// Gets or sets the Top-Level Items Collection.
        /// </summary>
        /// <value>The top level items.</value>
        public List<FoundItem> TopLevelItems { get; set; }

        /// <summary>
        /// Occurs when [all items changed].
        /// </summary>
        public event EventHandler AllItemsChanged;

        /// <summary>
        /// Called when [all items changed].
        /// </summary>
        protected virtual void OnAllItemsChanged()
        {
            if (AllItemsChanged != null)
            {
                AllItemsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Occurs when one of the properties in this object changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets or sets the has write permissions.
        /// </summary>
        /// <value>The has write permissions.</value>
        public bool HasWritePermissions
        {
            get
            {
                return _hasWritePermissions;
            }

            set
            {
                if (_hasWritePermissions != value)
                {
                    _hasWritePermissions = value;

                    // Losing write permission while read is kept reverts the current item's
                    // pending changes, keeping its child and operation status. When read is gone
                    // as well, no revert happens.
                    if ((CurrentItem != null) && HasReadPermissions && !_hasWritePermissions)
                    {
                        CurrentItem.Revert(RevertMode.PreserveChildAndItemOperationStatus);
                    }

                    NotifyPropertyChanged("HasWritePermissions");
                }
            }
        }

        /// <summary>
        /// Gets or sets the has read permissions.
        /// </summary>
        /// <value>The has read permissions.</value>
        public bool HasReadPermissions
        {
            get
            {
                return _hasReadPermissions;
            }

            set
            {
                if (_hasReadPermissions != value)
                {
                    _hasReadPermissions = value;

                    // Only gaining read permission starts a load. Losing it keeps the items
                    // already shown.
                    if (_hasReadPermissions)
                    {
                        // Only populate if our web service has read permissions
                        PopulateIfReadPermissions();
                    }

                    // Both values derive from this flag.
                    NotifyPropertyChanged("CanRead");
                    NotifyPropertyChanged("ReadDisabledMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Blocked Remotely property
        /// </summary>
        /// <value>The Blocked Remotely value.</value>
        public bool BlockedRemotely
        {
            get
            {
                return _blockedRemotely;
            }

            set
            {
                if (_blockedRemotely != value)
                {
                    _blockedRemotely = value;
                    // CanRead and ReadDisabledMessage both depend on this flag.
                    NotifyPropertyChanged("CanRead");
                    NotifyPropertyChanged("ReadDisabledMessage");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this web service can read hardware
        /// </summary>
        /// <value>Whether or not this web service can read hardware.</value>
        public bool CanRead
        {
            get
            {
                // Reading needs permission and no remote block.
                return HasReadPermissions && !BlockedRemotely;
            }
        }

        /// <summary>
        /// Gets the read disabled message.
        /// </summary>
        /// <value>The read disabled message.</value>
        public string ReadDisabledMessage
        {
            get
            {
                // Missing read permission takes precedence over a remote block.
                if (!HasReadPermissions)
                {
                    return NationalInstruments.Config.Hardware.StringLibrary.NoReadPermissionsMessage;
                }

                // GetTargetUri is called here only for setting _target; its return value is not
                // needed.
                if (_target == null)
                {
                    GetTargetUri(HtmlPage.Document.DocumentUri);
                }

                // On the local system the message omits the remote target.
                if (_target == "localhost")
                {
                    return NationalInstruments.Config.Hardware.StringLibrary.DataUnavailableMessage;
                }

                // For host "lab-pc" this reads DataUnavailableMessage, a blank line, then
                // BlockedRemoteMessage with "lab-pc" filled in.
                return NationalInstruments.Config.Hardware.StringLibrary.DataUnavailableMessage + "\n\n" + string.Format(NationalInstruments.Config.Hardware.StringLibrary.BlockedRemoteMessage, _target);
            }
        }

        /// <summary>
        /// Gets or sets the Top-Level Items that are visible.
        /// This list may be the same as the top-level items list, or it may be restricted to display on matching items in the case of a Search.
        /// </summary>
        /// <value>The top level items.</value>
        public ObservableCollection<FoundItem> VisibleTopLevelItems
        {
            get
            {
                return _visibleTopLevelItems;
            }

            set
            {
                // There is no equality check, so every assignment replaces the collection and
                // raises both notifications.
                _visibleTopLevelItems = value;
                NotifyPropertyChanged("VisibleTopLevelItems");
                NotifyPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Gets or sets the Current item.
        /// </summary>
        /// <value>The current item.</value>
        public FoundItem CurrentItem
        {
            get
            {
                return _currentItem;
            }

            internal set
            {
                // Only a different item raises notifications. The ancestors of the new item are
                // then expanded so it can be seen in the tree.
                if (value != _currentItem)
                {
                    _currentItem = value;
                    NotifyPropertyChanged("CurrentItem");
                    NotifyPropertyChanged("ShouldShowToolbar");

                    ExpandToItem(CurrentItem);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the toolbar should be shown based on how many top-level items display.
        /// </summary>
        /// <value>True if the toolbar should be shown</value>
        public bool ShouldShowToolbar
        {
            get
            {
                // Counts the visible list, so a search with no matches hides the toolbar.
                return VisibleTopLevelItems.Count > 0;
            }
        }

        /// <summary>
        /// Shows the warning message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The args.</param>
        public void ShowWarningMessage(string message, params object[] args)
        {
            // A null or empty message clears the warning and keeps the last text. Args are
            // formatted only when a message is given. A new warning hides the current item's
            // operation status.
            _hasWarningMessage = !string.IsNullOrEmpty(message);
            if (_hasWarningMessage)
            {
                _lastWarningMessage = string.Format(
                    message,
                    args);
                if (CurrentItem != null)
                {
                    CurrentItem.ShouldShowOperationStatus = false;
                }
            }

            // ShouldShowInfoMessage depends on the warning flag, so it is raised here as well.
            NotifyPropertyChanged("ShouldShowWarningMessage");
            NotifyPropertyChanged("ShouldShowInfoMessage");
            NotifyPropertyChanged("LastWarningMessage");
        }

        /// <summary>
        /// Gets a value indicating whether the Warning Message should be shown if any were given to ShowWarningMessage()
        /// </summary>
        /// <value>True if the warning message should be shown</value>
        public bool ShouldShowWarningMessage
        {
            get
            {
                return _hasWarningMessage;
            }
        }

        /// <summary>
        /// Gets the last warning message that was shown
        /// </summary>
        /// <value>The last warning message</value>
        public string LastWarningMessage
        {
            get
            {
                return _lastWarningMessage;
            }
        }

        /// <summary>
        /// Shows the info message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The args.</param>
        public void ShowInfoMessage(string message, params object[] args)
        {
            // A null or empty message clears the info message and keeps the last text.
            _hasInfoMessage = !string.IsNullOrEmpty(message);
            if (_hasInfoMessage)
            {
                _lastInfoMessage = string.Format(
                    message,
                    args);
            }

            NotifyPropertyChanged("ShouldShowInfoMessage");
            NotifyPropertyChanged("LastInfoMessage");
        }

        /// <summary>
        /// Gets a value indicating whether the Info Message should be shown if any were given to ShowInfoMessage()
        /// Note: If a warning message is waiting to display, this will always return false
        /// </summary>
        /// <value>True if the Info message should be shown</value>
        public bool ShouldShowInfoMessage
        {
            get
            {
                // A pending warning always hides the info message.
                return _hasInfoMessage && !_hasWarningMessage;
            }
        }

        /// <summary>
        /// Gets the last Info message that was shown
        /// </summary>
        /// <value>The last info message</value>
        public string LastInfoMessage
        {
            get
            {
                return _lastInfoMessage;
            }
        }

        /// <summary>
        /// Gets the framework.
        /// </summary>
        public mxSysFramework Framework
        {
            get
            {
                return ExternalHostApp.Current.SysApiFramework;
            }
        }

        /// <summary>
        /// Called when [permissions changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        private void Authenticator_PermissionsChanged(object sender, MaxPermissionsChangedEventArgs args)
        {
            // The update is queued on the UI dispatcher so the permission properties and their
            // change notifications are updated there.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                    UpdatePermissions();
            });
        }

        /// <summary>
        /// Update permissions settings based on the state of the Framework variable
        /// </summary>
        public void UpdatePermissions()
        {
            // A null read permission counts as none, and write is granted only together with read.
            // Read is set first, so the HasWritePermissions setter already sees the new read value
            // when it decides whether to revert.
            HasReadPermissions = Framework.HasReadPermissions ?? false;
            HasWritePermissions = (Framework.HasReadPermissions ?? false) && Framework.HasWritePermissions;

            // Lets the selected item refresh whatever depends on the new permissions.
            if (CurrentItem != null)
            {
                CurrentItem.NotifyPermissionsChanged();
            }
        }

        /// <summary>
        /// Populate the hardware view if we have read permissions.
        /// </summary>
        public void PopulateIfReadPermissions()
        {
            try
            {
                // Bindings are loaded first because GetAllItemsCallback binds each item through
                // them. The item search starts only in the completion callback, whatever the load
                // result.
                _xmlItemManager.BeginLoadBindings(
                    (unusedXmlLoadResult, unusedState) =>
                    {
                        PopulateAllItemsListHelper(HtmlPage.Document.DocumentUri);
                    }, null);
            }
            catch (System.Exception)
            {
                // Ignore exceptions from this async read since the user can't do anything
                // to recover, plus we (lame) fail silently on searches already.
            }
        }

        /// <summary>
        /// Calls the SysAPI with the correct URI for the current system, telling it that we want to get back our Items.
        /// </summary>
        /// <param name="pageUri">The page URI.</param>
        private void PopulateAllItemsListHelper(System.Uri pageUri)
        {
            // GetTargetUri also sets _target for ReadDisabledMessage. The target travels as user
            // data so GetSystemExpertsCallback can build SearchUri from it.
            string target = GetTargetUri(pageUri);
            Framework.EnumSystemExperts(
                target,
                this.GetSystemExpertsCallback,
                target);
        }

        /// <summary>
        /// Gets the system experts callback.
        /// </summary>
        /// <param name="experts">The experts.</param>
        /// <param name="result">The result.</param>
        /// <param name="userData">The user data.</param>
        public void GetSystemExpertsCallback(IEnumerable<mxSysExpertInfo> experts, mxSysErrorCode result, object userData)
        {
            // A remote block sets BlockedRemotely so ReadDisabledMessage can explain it. Every
            // other failure returns silently and leaves the current tree unchanged. Nothing here
            // sets BlockedRemotely back to false.
            if (result.Equals(mxSysErrorCode.BlockedInRemoteMode))
            {
                BlockedRemotely = true;
                return;
            }

            if (!result.Equals(mxSysErrorCode.Success))
            {
                return;
            }

            // The target was passed as user data by PopulateAllItemsListHelper.
            string target = userData as string;
            List<string> expertList = new List<string>();
            foreach (mxSysExpertInfo expert in experts)
            {
                // The "network" and "ni-1588" experts are left out of the search path.
                if ((expert.ProgrammaticName != "network") &&
                    (expert.ProgrammaticName != "ni-1588"))
                {
                    expertList.Add(expert.ProgrammaticName);
                }
            }

            // Example: target "//localhost" with experts "a" and "b" gives "//localhost/a,b". With
            // no experts left it is "//localhost/". The value is static, so every instance shares
            // the last one written.
            SearchUri = target + "/" + string.Join(",", expertList.ToArray());

            var bagFilter = new SysPropertyBag();
            bagFilter.SetProperty(AttributeTagID.NiSystemBusType, true);
            bagFilter.SetProperty(AttributeTagID.NiSysCfgAdapterType, true);

            // Added to make sure we can distinguish simulated chassis from pxi chassis for remote systems connected over TCP/IP
            bagFilter.SetProperty(AttributeTagID.ServicesSupported, true);

            // Items and the filtered properties are searched under SearchUri. The result arrives
            // in GetAllItemsCallback.
            Framework.SearchForItemsAndPropertiesFiltered(
                HardwareModel.SearchUri, // SysPathSpec to look for items nested with
                FilterMode.InternalExperts, // Filter how
                bagFilter,
                GetAllItemsCallback,
                null);
        }

        /// <summary>
        /// Asynchronous callback from the sysAPI Populate call.
        /// </summary>
        /// <param name="bags">The bags.</param>
        /// <param name="result">The result.</param>
        /// <param name="userData">The user data.</param>
        private void GetAllItemsCallback(List<SysPropertyBag> bags, mxSysErrorCode result, object userData)
        {
            if (result.Equals(mxSysErrorCode.Success))
            {
                var ipAddresses = new List<IPAddressWithType>();
                // Each successful result replaces the previous items. A failed result never
                // reaches this point and leaves the old tree in place.
                AllItems.Clear();
                foreach (SysPropertyBag sysPropertyBag in bags)
                {
                    PropertyBag bag = new PropertyBag(sysPropertyBag);

                    bool bound = true;

                    // With no bindings loaded, every item is kept. With bindings, items that fail
                    // to bind are dropped.
                    if (_xmlItemManager.HasBindings)
                    {
                        bool hasBadEntries;
                        bound = _xmlItemManager.Bind(bag, out hasBadEntries);
                    }

                    if (bound)
                    {
                        FoundItem item = new FoundItem(this, bag, _xmlItemManager);

                        item.ItemUriChanged += new EventHandler<UriChangedEventArgs>(this.FoundItem_ItemUriChanged);

                        // If several items report the local system, the last one wins.
                        // _localSystem is not cleared before the loop, so an item from an earlier
                        // load can remain here when none is reported.
                        if (item.IsLocalSystem)
                        {
                            _localSystem = item;
                        }

                        AllItems.Add(item);
                    }

                    // Runs for every bag, bound or not, so the addresses of an adapter that is not
                    // shown still reach the local system.
                    AddIpAddressesIfNetworkAdapter(bag, ipAddresses);
                }

                if (_localSystem != null)
                {
                    // All IPv4 addresses collected from every adapter are attached to the local
                    // system item only.
                    _localSystem.IPAddresses = ipAddresses;
                }

                // PopulateTopLevelList needs the flat list of every bound item to link children to
                // parents. Afterwards AllItems is rebuilt in tree order, each top-level item
                // followed by its children, so items not reachable from a top-level item drop out
                // of it.
                PopulateTopLevelList();
                AllItems.Clear();
                
                // Set AllItems = TopLevelItems + all children of those items
                foreach (FoundItem item in TopLevelItems)
                {
                    AllItems.Add(item);
                    item.AddChildrenToCollection(AllItems);
                }

                // Listeners see the rebuilt AllItems before the visible list is refilled.
                OnAllItemsChanged();

                VisibleTopLevelItems.Clear();

                foreach (FoundItem item in TopLevelItems)
                {
                    VisibleTopLevelItems.Add(item);
                }

                // The local system is selected only when it is reachable from the visible
                // top-level items through Children.
                if (IsItemVisible(_localSystem))
                {
                    _localSystem.IsSelected = true;
                }

                // Expands every item of the rebuilt list, so the whole tree opens after each load.
                ExpandAll();
            }
        }

        /// <summary>
        /// Consumes Search URI and transforms it to be usable by the SysAPI.
        /// </summary>
        /// <param name="pageUri">The page URI.</param>
        /// <returns>Calculated URI</returns>
        private string GetTargetUri(System.Uri pageUri)
        {
            string host = pageUri.Host;

            if (string.IsNullOrEmpty(host) || host.Equals("localhost", System.StringComparison.OrdinalIgnoreCase) || (host == "127.0.0.1"))
            {
                _target = "localhost";
                return "//" + _target;
            }

            // _target keeps the bare host for the blocked-remote message.
            _target = host;
            string scheme = pageUri.Scheme;
            int port = pageUri.Port;

            return string.Format("{0}://{1}:{2}", scheme, host, port);
        }

        /// <summary>
        /// Handles the ItemUriChanged event of the FoundItem.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">UriChangedEventArgs</param>
        private void FoundItem_ItemUriChanged(object sender, UriChangedEventArgs e)
        {
            // Keeps the binding manager keyed by the item's current URI.
            _xmlItemManager.ChangeItemUri(e.OldUri, e.NewUri);
        }

        /// <summary>
        /// Populates the top level list.
        /// </summary>
        private void PopulateTopLevelList()
        {
            TopLevelItems.Clear();

            // First, check all items with ProvidesLink set in the manifest, and 
            // call AddDeferredChildren on each.
            foreach (FoundItem linkedItem in AllItems)
            {
                if (!string.IsNullOrEmpty(linkedItem.ProvidesLinkName))
                {
                    foreach (FoundItem prospectiveChild in AllItems)
                    {
                        // Will check to see if the prospective child should be added
                        // according to the ShouldAddLink property on the child, and if
                        // so will add to the linkedItem's HardwareLinks property and
                        // set the child's ParentHardwareLink property.
                        linkedItem.AddItemIfChild(prospectiveChild);
                    }
                }
            }

            // Now add all items without a parent to the Top Level List.
            // Items can only have one parent, but may have many links.
            foreach (FoundItem item in AllItems)
            {
                // Only items without a Parent become top-level.
                if (item.Parent == null)
                {
                    TopLevelItems.Add(item);
                }
            }

            // The order is defined by CompareFoundItems.
            TopLevelItems.Sort(CompareFoundItems);
        }

        /// <summary>
        /// Adds the IP addresses if network adapter.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="ipAddresses">The IP addresses.</param>
        private void AddIpAddressesIfNetworkAdapter(PropertyBag bag, List<IPAddressWithType> ipAddresses)
        {
            // Addresses are read from consecutive attributes: a count of 2 reads TcpIPv4Address0
            // and TcpIPv4Address0 + 1. Missing attributes default to type 0, count 0 and empty
            // addresses, and empty addresses are skipped.
            if (FoundItem.BagHasService(bag, ServiceType.NetworkAdapter)) 
            {
                uint adapterType = (uint)bag.GetPropertyOrDefault(Constants.NetworkAttribute.AdapterType, 0U);
                int ipv4AddressCount = (int)bag.GetPropertyOrDefault(Constants.NetworkAttribute.TcpIPv4AddressCount, 0U);
                for (int i = 0; i < ipv4AddressCount; i++)
                {
                    var ipAddress = (string)bag.GetPropertyOrDefault(Constants.NetworkAttribute.TcpIPv4Address0 + i, string.Empty);
                    if (!string.IsNullOrEmpty(ipAddress))
                    {
                        ipAddresses.Add(
                            new IPAddressWithType
                            {
                                IPAddress = ipAddress,
                                Type = (Constants.AdapterType)adapterType
                            });
                    }
                }
            }
        }

        /// <summary>
        /// Filter list of FoundItems (grid rows) by input string.
        /// </summary>
        /// <param name="searchCriteria">search criteria.</param>
        public void Search(string searchCriteria)
        {
            // Matching top-level items come first. Deeper matches then follow in AllItems order,
            // each added at top level unless it is already reachable under a visible item, so a
            // match under a matching parent stays nested.
            VisibleTopLevelItems.Clear();
            foreach (FoundItem item in TopLevelItems)
            {
                if (item.Matches(searchCriteria))
                {
                    VisibleTopLevelItems.Add(item);
                }
            }

            // Any items at deeper levels of the hierarchy may
            // still need to be added, these calls may not agree w/ MAX UI
            foreach (FoundItem item in AllItems)
            {
                if (item.Matches(searchCriteria) && !this.IsItemVisible(item))
                {
                    VisibleTopLevelItems.Add(item);
                }
            }

            // Keeps the current item if it is still visible, otherwise selects the first visible
            // item, otherwise clears the current item.
            ResetSelection();
        }

        /// <summary>
        /// Reset Grid Rows to the TopLevelList (such as when user deletes text in the Search Box provided in the ToolBarView).
        /// </summary>
        public void ResetVisibleItems()
        {
            VisibleTopLevelItems.Clear();
            foreach (FoundItem item in TopLevelItems)
            {
                VisibleTopLevelItems.Add(item);
            }

            ResetSelection();
        }

        /// <summary>
        /// Selects the first item in VisibleTopLevelItems, unless the Current item is visible, in
        /// which case it will be selected, or if there are no visible items, clears out the Current item.
        /// </summary>
        private void ResetSelection()
        {
            if (IsItemVisible(CurrentItem))
            {
                CurrentItem.IsSelected = true;
            }
            else if (VisibleTopLevelItems.Count > 0)
            {
                this.VisibleTopLevelItems[0].IsSelected = true;
            }
            else
            {
                this.CurrentItem = null;
            }
        }

        /// <summary>
        /// Checks the top-level items, and the items they contain through their Children property,
        /// but does not recurse the ItemsConnected/ItemsContained collections.
        /// </summary>
        /// <param name="itemToFind">Item to find.</param>
        /// <returns>True, if the Item is visible, false otherwise.</returns>
        private bool IsItemVisible(FoundItem itemToFind)
        {
            if (itemToFind == null)
            {
                return false;
            }

            return IsItemVisibleHelper(this.VisibleTopLevelItems, itemToFind);
        }

        /// <summary>
        /// Checks each item in list for the item to find, looks through list.Children recursively and returns true when found, else false.
        /// </summary>
        /// <param name="list">List to check each item for the item to find.</param>
        /// <param name="itemToFind">Item to find.</param>
        /// <returns>True if item is in list, false otherwise.</returns>
        private bool IsItemVisibleHelper(ObservableCollection<FoundItem> list, FoundItem itemToFind)
        {
            // Searches depth-first through Children only.
            foreach (FoundItem item in list)
            {
                if (item.Equals(itemToFind) ||
                    IsItemVisibleHelper(item.Children, itemToFind))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Expands all items.
        /// </summary>
        internal void ExpandAll()
        {
            foreach (FoundItem item in this.AllItems)
            {
                item.IsExpanded = true;
            }
        }

        /// <summary>
        /// Expands the parent for the specified Item, recursively calls parent until we reach a top-level item with no parent set...
        /// </summary>
        /// <param name="Item">Item to Expand Parent Of.</param>
        private void ExpandToItem(FoundItem Item)
        {
            // Relies on the Parent chain ending at an item with no Parent.
            if ((Item != null) && (Item.Parent != null))
            {
                Item.Parent.IsExpanded = true;
                ExpandToItem(Item.Parent);
            }
        }

        /// <summary>
        /// Sorts the found items based on the localsystem first, then pxi/compactrio/other and then chassis, then alpha
        /// </summary>
        /// <param name="x">First found item to sort</param>
        /// <param name="y">Second found item to sort</param>
        /// <returns>1 if x > y, -1 if x < y, and 0 if x == y</returns>
        private static int CompareFoundItems(FoundItem x, FoundItem y)
        {
            // The local system always sorts first. Other items go by bus rank, then slot number,
            // then chassis before non-chassis, then alias and product name compared naturally.
            if (x.IsLocalSystem && y.IsLocalSystem)
            {
                return 0;
            }

            if (x.IsLocalSystem)
            {
                return -1;
            }
            else if (y.IsLocalSystem)
            {
                return 1;
            }

            int xBusRank = RankBusType(x.ConnectsToBusType);
            int yBusRank = RankBusType(y.ConnectsToBusType);

            if (xBusRank != yBusRank)
            {
                // Ranks are 1 to 6, so the difference stays small and cannot overflow.
                return xBusRank - yBusRank;
            }

            if (x.SlotNumber != y.SlotNumber)
            {
                return x.SlotNumber - y.SlotNumber;
            }

            if (x.IsChassis && !y.IsChassis)
            {
                return -1;
            }

            if (!x.IsChassis && y.IsChassis)
            {
                return 1;
            }

            int aliasResult = AlphaNumCompare(x.PreferredAlias, y.PreferredAlias);
            if (aliasResult != 0)
            {
                return aliasResult;
            }

            int nameResult = AlphaNumCompare(x.ProductName, y.ProductName);

            return nameResult;
        }

        /// <summary>
        /// RankBusType, used in sorting.
        /// </summary>
        /// <param name="busType">AttrBusType constant</param>
        /// <returns>Priority value for sorting by Bus</returns>
        private static int RankBusType(AttrBusType busType)
        {
            // Lower ranks sort earlier. Unlisted bus types share the last rank.
            switch (busType)
            {
                case AttrBusType.RemoteSystem:
                    return 1; //remote is first
                case AttrBusType.Serial:
                    return 2; //serial is second
                case AttrBusType.PXIorPCI:
                    return 3; //pxi is third
                case AttrBusType.PCI:
                    return 4; //pci is fourth
                case AttrBusType.USB:
                    return 5; //usb is fifth
                default:
                    return 6; //everything else is last
            }
        }

        /// <summary>
        /// Compares two strings, treating runs of digits as numbers and other characters case-insensitively.
        /// Null strings are treated as empty.
        /// </summary>
        /// <param name="str1">String 1.</param>
        /// <param name="str2">String 2.</param>
        /// <returns>String.Compare value.</returns>
        private static int AlphaNumCompare(string str1, string str2)
        {
            // Null strings count as empty. The length difference is the fallback result, used when
            // one string runs out or every compared part is equal. For example "a007" against "a7"
            // compares equal part by part and returns 4 - 2 = 2, so "a7" sorts first.
            int str1Length = str1 == null ? 0 : str1.Length;
            int str2Length = str2 == null ? 0 : str2.Length;

            int compareResult = str1Length - str2Length;

            int str1Index = 0;
            int str2Index = 0;

            while (str1Index < str1Length && str2Index < str2Length)
            {
                // A run of digits on both sides is compared as a number. For example "a2" against
                // "a10" finds digit runs of length 1 and 2, returns -1, and puts "a2" first.
                if (char.IsDigit(str1[str1Index]) &&
                     char.IsDigit(str2[str2Index]))
                {
                    // Skip over leading 0s
                    while (str1[str1Index] == '0' && IsDigitAtIndex(str1, str1Index + 1))
                    {
                        str1Index++;
                    }

                    while (str2[str2Index] == '0' && IsDigitAtIndex(str2, str2Index + 1))
                    {
                        str2Index++;
                    }

                    // Zeros are skipped only while another digit follows, so an all-zero run such
                    // as "00" keeps its last "0". After that, a longer run of significant digits
                    // means a larger number.
                    var nDigits1 = 0;
                    var nDigits2 = 0;
                    while (IsDigitAtIndex(str1, str1Index + nDigits1)) { nDigits1++; }
                    while (IsDigitAtIndex(str2, str2Index + nDigits2)) { nDigits2++; }

                    if (nDigits1 != nDigits2)
                    {
                        compareResult = nDigits1 - nDigits2;
                        break;
                    }

                    // With equal digit counts, comparing the digit text gives numeric order, so
                    // "42" against "47" returns below zero.
                    var tempResult = string.Compare(str1, str1Index, str2, str2Index, nDigits1);
                    if (tempResult != 0)
                    {
                        compareResult = tempResult;
                        break;
                    }

                    str1Index += nDigits1;
                    str2Index += nDigits2;
                }
                else
                {
                    // Other characters compare case-insensitively by upper-case code. The result
                    // is the code difference, for example 'a' against 'c' gives 65 - 67 = -2.
                    int str1Char = char.ToUpperInvariant(str1[str1Index]);
                    int str2Char = char.ToUpperInvariant(str2[str2Index]);

                    if (str1Char != str2Char)
                    {
                        compareResult = str1Char - str2Char;
                        break;
                    }

                    str1Index++;
                    str2Index++;
                }
            }

            return compareResult;
        }

        /// <summary>
        /// Determines if a string is long enough to have a digit at the specified index.
        /// </summary>
        /// <param name="s">The string being tested.</param>
        /// <param name="index">The index to look at.</param>
        /// <returns>True if the string has a character at the index and that character is a digit.</returns>
        private static bool IsDigitAtIndex(string s, int index)
        {
            // The bounds test comes first so the index can run one past the end without throwing.
            return ((index < s.Length) && char.IsDigit(s[index]));
        }

        /// <summary>
        /// Attach the Authenticator_PermissionsChanged handler
        /// </summary>
        public void AddAuthenticatorListener()
        {
            // Each call adds another subscription, so pair it with RemoveAuthenticatorListener.
            ExternalHostApp.Current.Authenticator.PermissionsChanged += Authenticator_PermissionsChanged;
        }

        /// <summary>
        /// Detach the Authenticator_PermissionsChanged handler
        /// </summary>
        public void RemoveAuthenticatorListener()
        {
            ExternalHostApp.Current.Authenticator.PermissionsChanged -= Authenticator_PermissionsChanged;
        }
    }
}
