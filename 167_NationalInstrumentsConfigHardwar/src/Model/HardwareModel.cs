using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Config.MAX;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.SystemApi;
using System.Windows.Browser;
using System.Windows;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// The main object holding the data for the application.  Most methods are related to 
    /// populating the data structures with the items in the System API.
    /// </summary>
    public class HardwareModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// This is static, so every HardwareModel instance shares the last search uri.
        /// </summary>
        private static string s_searchUri = null;
        
        private FoundItem _localSystem = null;
        private XmlItemManager _xmlItemManager;

        /// <summary>
        /// This is the uri that was used to search the System API to get the systems currently
        /// in the map.  It can then be used as the context search uri for getting individual
        /// property information.
        /// </summary>
        public static string SearchUri
        {
            get { return s_searchUri; }
            private set { s_searchUri = value; }
        }

        /// <summary>
        /// An event that is raised when AllItems changes.
        /// </summary>
        public event EventHandler AllItemsChanged;

        /// <summary>
        /// Raises the AllItemsChanged event
        /// </summary>
        protected virtual void OnAllItemsChanged()
        {
            if (AllItemsChanged != null)
            {
                AllItemsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// INotifyPropertyChanged implementation.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called to notify databinding when a property changes.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HardwareModel()
        {
            AllItems = new List<FoundItem>();
            TopLevelItems = new List<FoundItem>();
            _visibleTopLevelItems = new ObservableCollection<FoundItem>();
            _xmlItemManager = new XmlItemManager();
        }

        /// <summary>
        /// Whether or not the current user has write permissions on the current system.
        /// </summary>
        private bool _hasWritePermissions = false;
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
                       
                    // Jump to basic info page if changing from edit to read only mode
                    if (CurrentItem != null && HasReadPermissions && !_hasWritePermissions)
                    {
                        // A permission loss while an item is open makes the item revert, so no
                        // edits remain pending.
                        CurrentItem.Revert(RevertMode.PopulateDelayed);
                    }
                    
                    NotifyPropertyChanged("HasWritePermissions");
                }
            }
        }

        /// <summary>
        /// Whether or not the app has permission to read the properties it is trying to.
        /// </summary>
        private bool _hasReadPermissions = false;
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

                    // When we find out permissions, try to populate
                    if (_hasReadPermissions)
                    {
                        // Population runs on every change of this flag from false to true, so
                        // granting read access again rebuilds the tree.
                        PopulateIfReadPermissions();
                    }

                    // Only the derived properties are raised here, because CanRead and
                    // ReadDisabledMessage both depend on this flag.
                    NotifyPropertyChanged("CanRead");
                    NotifyPropertyChanged("ReadDisabledMessage");
                }
            }
        }

        /// <summary>
        /// Whether or not the app is blocked from doing read operations by a security restriction.
        /// </summary>
        private bool _blockedRemotely = false;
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

                    NotifyPropertyChanged("CanRead");
                    NotifyPropertyChanged("ReadDisabledMessage");
                }
            }
        }

        /// <summary>
        /// Read only property for data binding 'read operations allowed' indicator.
        /// True if HasReadPermissions is true and BlockedRemotely is false.
        /// </summary>
        public bool CanRead
        {
            get 
            { 
                return HasReadPermissions && !BlockedRemotely;
            }
        }

        /// <summary>
        /// Read only property for databinding the message displayed when read operations are disabled.
        /// </summary>
        public string ReadDisabledMessage
        {
            get
            {
                // The most signifigant reason why read operations are disabled is
                // returned first.
                if (!HasReadPermissions)
                {
                    return StringLibrary.NoReadPermissionsMessage;
                }
                else 
                {
                    // Add the name of the target if it isn't localhost
                    if(_target == null)
                    {
                        // Called only for its side effect of setting _target. The returned uri is
                        // not needed here.
                        GetTargetUri(HtmlPage.Document.DocumentUri);
                    }

                    // "localhost" is the value GetTargetUri stores for empty, loopback or
                    // localhost hosts.
                    if (_target == "localhost")
                    {
                        return StringLibrary.DataUnavailableMessage;
                    }
                    else
                    {
                        return StringLibrary.DataUnavailableMessage + "\n\n" + String.Format(StringLibrary.BlockedRemoteMessage, _target);
                    }
                }
            }
        }

        /// <summary>
        /// All of the items in the map.
        /// </summary>
        public List<FoundItem> AllItems { get; set; }

        /// <summary>
        /// All of the top level items.
        /// </summary>
        public List<FoundItem> TopLevelItems { get; set; }

        /// <summary>
        /// All of the items that are visible (based on the search filter).
        /// </summary>
        private ObservableCollection<FoundItem> _visibleTopLevelItems;
        public ObservableCollection<FoundItem> VisibleTopLevelItems
        {             
            get
            {
                return _visibleTopLevelItems;
            }
            set
            {
                _visibleTopLevelItems = value;
                NotifyPropertyChanged("VisibleTopLevelItems");
                NotifyPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// The currently selected item.
        /// </summary>
        private FoundItem _currentItem;
        public FoundItem CurrentItem
        {
            get
            {
                return _currentItem;
            }
            internal set
            {
                if (value != _currentItem)
                {
                    _currentItem = value;
                    NotifyPropertyChanged("CurrentItem");
                    // ShouldShowToolbar is raised alongside CurrentItem so its binding
                    // re-evaluates.
                    NotifyPropertyChanged("ShouldShowToolbar");

                    // Also make sure the item is expanded if it has children.
                    ExpandToItem(CurrentItem);
                }
            }
        }

        /// <summary>
        /// Bound property for visibility of the command toolbar.
        /// </summary>
        public bool ShouldShowToolbar
        {
            get
            {
                // Hide the toolbar if there are no visible items.  Show it otherwise.
                return (VisibleTopLevelItems.Count > 0);
            }
        }

        /// <summary>
        /// If true, the warning message bar will be shown with the LastWarningMessage.
        /// </summary>
        public bool ShouldShowWarningMessage
        {
            get
            {
                return _hasWarningMessage;
            }
        }

        private bool _hasWarningMessage = false;

        /// <summary>
        /// The text of the last warning message to be shown.
        /// </summary>
        public string LastWarningMessage
        {
            get
            {
                return _lastWarningMessage;
            }
        }

        private string _lastWarningMessage = null;

        /// <summary>
        /// Show a warning message in the message bar.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="args">format args.</param>
        public void ShowWarningMessage(string message, params object[] args)
        {
            // A null or empty message hides the bar, but the previous text is left in
            // LastWarningMessage.
            _hasWarningMessage = !String.IsNullOrEmpty(message);
            if (_hasWarningMessage) 
            {
                // message is a format string even when no args are given, so literal braces must
                // be doubled or String.Format throws.
                _lastWarningMessage = String.Format(message, args);

                // Get rid of the operation status if there is one because we are showing a warning message
                if (CurrentItem != null)
                {
                    CurrentItem.ShouldShowOperationStatus = false;
                }
            }

            NotifyPropertyChanged("ShouldShowWarningMessage");
            // ShouldShowInfoMessage depends on the warning flag, so it is raised here too.
            NotifyPropertyChanged("ShouldShowInfoMessage");
            NotifyPropertyChanged("LastWarningMessage");
        }
        
        /// <summary>
        /// If true, the information message bar will be shown with the LastInfoMessage.
        /// </summary>
        public bool ShouldShowInfoMessage
        {
            get
            {
                // Do not show the info message if there is a warning message
                return  _hasInfoMessage && !_hasWarningMessage;
            }
        }

        private bool _hasInfoMessage = false;

        /// <summary>
        /// The text of the last info message to be shown.
        /// </summary>
        public string LastInfoMessage
        {
            get
            {
                return _lastInfoMessage;
            }
        }

        private string _lastInfoMessage = null;

        /// <summary>
        /// Show a information message in the message bar.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="args">format args.</param>
        public void ShowInfoMessage(string message, params object[] args)
        {
            // As with warnings, a null or empty message hides the bar and keeps the old text.
            _hasInfoMessage = !String.IsNullOrEmpty(message);
            if (_hasInfoMessage)
            {
                // This is a format string, so literal braces must be doubled.
                _lastInfoMessage = String.Format(message, args);
            }

            NotifyPropertyChanged("ShouldShowInfoMessage");
            NotifyPropertyChanged("LastInfoMessage");
        }

        /// <summary>
        /// This is a custom property that the pages are able to bind to that returns a framework
        /// from the ExternalHostApp.
        /// </summary>
        public mxSysFramework Framework
        {
            get
            {
                return ExternalHostApp.Current.SysApiFramework;
            }
        }

        /// <summary>
        /// An event handler that gets called when the permissions on the app change while the app
        /// is running.  This allows us to dynamically update permissions based on credentials
        /// provided by the user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void Authenticator_PermissionsChanged(object sender, MaxPermissionsChangedEventArgs args)
        {
            // PermissionsChanged may be raised from any thread. Posting to the UI dispatcher keeps
            // the property notifications and any population they start on the UI thread.
            Deployment.Current.Dispatcher.BeginInvoke(() => { UpdatePermissions(); });
        }

        /// <summary>
        /// Update local data structures based on the most current information.
        /// </summary>
        public void UpdatePermissions()
        {
            // Read must be assigned before write, because the HasWritePermissions setter checks
            // HasReadPermissions to decide whether to revert the current item. Setting read to
            // true here also starts a population of the tree.
            HasReadPermissions = ExternalHostApp.Current.SysApiFramework.HasReadPermissions == true;
            // Write access is granted only when read access is also granted.
            HasWritePermissions = ExternalHostApp.Current.SysApiFramework.HasReadPermissions == true
                && ExternalHostApp.Current.SysApiFramework.HasWritePermissions;

            if (CurrentItem != null)
            {
                // This makes it so that write only properties are updated when write
                // permission changes even if we never will read them back in.
                CurrentItem.NotifyPermissionsChanged();
            }
        }

        private void PopulateIfReadPermissions()
        {
            // Items are listed only after the bindings finish loading, because GetAllItemsCallback
            // asks _xmlItemManager whether each bag should become an item.
            _xmlItemManager.LoadBindings(() =>
                {
                    PopulateAllItemsListHelper(HtmlPage.Document.DocumentUri);
                });
        }

        /// <summary>
        /// A deferred helper method for PopulateAllItemsList.
        /// </summary>
        /// <param name="pageUri">The uri of the current page.</param>
        private void PopulateAllItemsListHelper(Uri pageUri) 
        {            
            // Finds the root uri to search to start searching through the map
            string target = GetTargetUri(pageUri);

            // The target is passed both as the search root and as the callback's user data, so
            // GetSystemExpertsCallback can build SearchUri from it.
            ExternalHostApp.Current.SysApiFramework.EnumSystemExperts(target, GetSystemExpertsCallback, target);
        }

        /// <summary>
        /// A callback triggered when information about the systems in the map are loaded from the
        /// System API.
        /// </summary>
        /// <param name="experts">The collection of experts the target system has.</param>
        /// <param name="result">The integer result of the method get a list of 'experts' from the System API.</param>
        /// <param name="userData">The target uri used to make the initial search.</param>
        public void GetSystemExpertsCallback(IEnumerable<mxSysExpertInfo> experts,
            mxSysErrorCode result, object userData)
        {
            // A remote permission denial only sets BlockedRemotely. Any other failure leaves every
            // list and flag unchanged.
            if (result.Equals(mxSysErrorCode.PermDeniedRemote))
            {
                // The application is remote and blocked, so the user can't read the properties and we can't be sure
                // which experts are on the target.
                if (BlockedRemotely == false)
                {
                    BlockedRemotely = true;
                }
            }
            else if (result.Equals(mxSysErrorCode.Success))
            {
                // userData is the target string that PopulateAllItemsListHelper passed in.
                string target = userData as string;

                // Creates a search string to get all available 'types' that will provide
                // a pretty good guess of all the systems that are in the current map.
                List<string> services = new List<string>();
                foreach (mxSysExpertInfo expert in experts)
                {
                    if (expert.ProgrammaticName != "network" &&
                         expert.ProgrammaticName != "ni-1588")
                    {
                        services.Add(expert.ProgrammaticName);
                    }
                }

                // The result is the target, a slash, then a comma-separated list of expert names.
                // For example, "//localhost" with experts "a" and "b" gives "//localhost/a,b".
                // With no experts left after filtering, it ends in a bare slash.
                SearchUri = target + "/" + string.Join(",", services.ToArray());

                // Searches using a System API search uri for all of the found types.
                SysPropertyBag filter = new SysPropertyBag();
                filter.SetProperty(Tag.Name, true);
                filter.SetProperty(Tag.BusAddr, true);
                filter.SetProperty(Tag.Services, true);

                ExternalHostApp.Current.SysApiFramework.SearchForItemsAndPropertiesFiltered(SearchUri, FilterMode.BlockList, filter, GetAllItemsCallback, null);
            }
        }

        /// <summary>
        /// A callback that is triggered when all the items in the map were found by the System API, and
        /// property bags containing the found items are returned.
        /// </summary>
        /// <param name="bags">The property bags of the found items.</param>
        /// <param name="result">The integer result of the method that asks the System API for all the items in the map.</param>
        /// <param name="userData">Nothing. This is not used.</param>
        private void GetAllItemsCallback(List<SysPropertyBag> bags, mxSysErrorCode result, object userData)
        {
            // Any result other than Success leaves AllItems, TopLevelItems and the visible list
            // exactly as they were.
            if (result.Equals(mxSysErrorCode.Success))
            {
                List<IPAddressWithType> ipAddresses = new List<IPAddressWithType>();
                
                // Clear out the list then go through and add all the found bags to the list
                AllItems.Clear();
                foreach (SysPropertyBag bag in bags)
                {
                    // Convert the bag to a mutable PropertyBag
                    PropertyBag propertyBag = new PropertyBag(bag);

                    bool shouldCreateFoundItem = true;
                    // Without loaded bindings, every bag becomes an item. With bindings, Bind
                    // decides, and a false result skips the item.
                    if(_xmlItemManager.HasBindings)
                    {
                        shouldCreateFoundItem = _xmlItemManager.Bind(propertyBag);
                    }

                    if (shouldCreateFoundItem)
                    {
                        FoundItem foundItem = new FoundItem(this, propertyBag, _xmlItemManager);
                        foundItem.ItemUriChanged += FoundItem_ItemUriChanged;

                        if (foundItem.IsLocalSystem)
                        {
                            _localSystem = foundItem;
                        }

                        AllItems.Add(foundItem);
                    }

                    // Addresses are collected from every bag, including bags that did not become a
                    // FoundItem.
                    AddIpAddressesIfNetworkAdapter(propertyBag, ipAddresses);
                }

                // Set the local system IP addresses so that it will be able to display a correct Ethernet port tooltip.
                if(_localSystem != null)
                {
                    _localSystem.IPAddresses = ipAddresses;
                }

                // Parent and child links must exist before the sort. SortFoundItems keeps only
                // items without a parent and re-adds children through AddChildrenToCollection.
                // AllItems ends up ordered with each root followed by its children.
                PopulateTopLevelList();
                SortFoundItems(AllItems, true /* add children */);

                // Raised after sorting, so listeners see AllItems in its final order.
                OnAllItemsChanged();

                // Reset the list of visible top level items
                //HACK - can't use ResetVisibleItems cause it gets too deep and ends up giving an endless loop with ResetSelection
                VisibleTopLevelItems.Clear();
                foreach (FoundItem FoundItem in TopLevelItems)
                {
                    VisibleTopLevelItems.Add(FoundItem);
                }

                // IsItemVisible returns false for null, so a system with no local item selects
                // nothing here.
                if (IsItemVisible(_localSystem))
                {
                    // Select the local system by default
                    _localSystem.IsSelected = true;
                }
                
                // Every item is expanded after each population, regardless of any earlier
                // expansion state.
                ExpandAll();
            }
        }

        private string _target;
        private string GetTargetUri(Uri pageUri)
        {
            string host = pageUri.Host;

            if (string.IsNullOrEmpty(host) ||
                host.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
                host == "127.0.0.1")
            {
                _target = "localhost";
                // The local root carries no scheme or port.
                return "//localhost";
            }

            _target = host;

            string scheme = pageUri.Scheme;
            int port = pageUri.Port;

            return String.Format("{0}://{1}:{2}", scheme, host, port);
        }

        /// <summary>
        /// An event handler that gets triggered when an item's linx URI is changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event information for the uri changed event.</param>
        private void FoundItem_ItemUriChanged(object sender, UriChangedEventArgs e)
        {
            // Inform the xml item manager that we need to rename some of the xml files that are keyed
            // based on URI.
            _xmlItemManager.ChangeItemUri(e.OldUri, e.NewUri);
        }

        /// <summary>
        /// A helper method that is called to make the top level items list once the found items
        /// full list is populated.
        /// </summary>
        private void PopulateTopLevelList()
        {
            TopLevelItems.Clear();
            ObservableCollection<FoundItem> providers = new ObservableCollection<FoundItem>();

            foreach (FoundItem foundItem in AllItems)
            {
                // Top level items are ones that provide system name and connection type
                if (!String.IsNullOrEmpty(foundItem.ProvidesLinkName))
                {
                    providers.Add(foundItem);
                }
            }

            foreach (FoundItem providerItem in providers)
            {
                // The FoundItem knows how to decide whether or not each item is the correct type 
                foreach (FoundItem foundItem in AllItems)
                {
                    // Every provider is offered every item, which is providers times items calls.
                    // FoundItem decides whether an item is a child of that provider.
                    providerItem.AddItemIfChild(foundItem);
                }
            }

            // Items that no provider claimed still have no Parent, so they become top-level
            // entries.
            foreach (FoundItem foundItem in AllItems)
            {
                if (foundItem.Parent == null)
                {
                    TopLevelItems.Add(foundItem);
                }
            }
            
            // Top-level items are sorted without their children. PopulateTopLevelList's caller
            // sorts AllItems separately.
            SortFoundItems(TopLevelItems);
        }

        /// <summary>
        /// A helper method that stores all the ip addresses for this system if it is a network
        /// interface.
        /// </summary>
        /// <param name="bag">The peroperty bag to check.</param>
        /// <param name="ipAddresses">The list to add the ip addresses to.</param>
        private void AddIpAddressesIfNetworkAdapter(PropertyBag bag, List<IPAddressWithType> ipAddresses)
        {
            if (FoundItem.BagHasService(bag, ServiceType.LocalNetInterface))
            {
                // Missing properties default to 0, so an adapter with no count property
                // contributes no addresses.
                uint adapterType = (uint)bag.GetPropertyOrDefault(NetworkAttribute.AdapterType, (uint)0);
                int addressCount = (int)bag.GetPropertyOrDefault(NetworkAttribute.TcpIPv4AddressCount, (uint)0);

                for (int i = 0; i < addressCount; i++)
                {
                    // Address attributes are read at consecutive ids. With a count of 2, the ids
                    // read are TcpIPv4Address0 and TcpIPv4Address0 + 1.
                    string address = (string)bag.GetPropertyOrDefault(NetworkAttribute.TcpIPv4Address0 + i, string.Empty);

                    if (!string.IsNullOrEmpty(address))
                    {
                        // Every address from one adapter is tagged with that adapter's single
                        // type.
                        ipAddresses.Add(new IPAddressWithType
                        {
                            IPAddress = address,
                            Type = (AdapterType)adapterType
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Search the list of top level items for ones that match the criteria and update
        /// the visible items list based upon the result.  It also selects the first item
        /// in the list.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        public void Search(string searchCriteria)
        {
            VisibleTopLevelItems.Clear();
            foreach (FoundItem foundItem in TopLevelItems)
            {
                if (foundItem.Matches(searchCriteria))
                {
                    VisibleTopLevelItems.Add(foundItem);
                }
            }

            // Also look in the super set of items for a match if the criteria doesn't match the top level items
            foreach (FoundItem foundItem in AllItems)
            {
                // This pass runs after the top-level pass. IsItemVisible searches children
                // recursively, so a matching item already reachable under a visible parent is not
                // added a second time. Matching deeper items are added as extra top-level entries.
                if (foundItem.Matches(searchCriteria) && !IsItemVisible(foundItem))
                {
                    VisibleTopLevelItems.Add(foundItem);
                }
            }

            ResetSelection();
        }

        /// <summary>
        /// Fully populate the visible tree control (clearing out the filter).
        /// </summary>
        public void ResetVisibleItems()
        {
            VisibleTopLevelItems.Clear();
            foreach (FoundItem foundItem in TopLevelItems)
            {
                VisibleTopLevelItems.Add(foundItem);
            }

            ResetSelection();
        }

        /// <summary>
        /// Select the first item in the tree if the previously selected item is not found.
        /// </summary>
        private void ResetSelection()
        {
            // The current item is kept if it is still reachable in the filtered tree. Otherwise
            // the first visible entry is chosen. If nothing is visible, the selection is cleared.
            if (IsItemVisible(CurrentItem))
            {
                CurrentItem.IsSelected = true;
            }
            else if (VisibleTopLevelItems.Count > 0)
            {
                VisibleTopLevelItems[0].IsSelected = true;
            }
            else
            {
                // Clearing CurrentItem also raises ShouldShowToolbar, which is false when no items
                // are visible.
                CurrentItem = null;
            }
        }

        /// <summary>
        /// Returns true if the given item is visible in the current list of visible items.
        /// </summary>
        /// <param name="itemToFind">The item to find.</param>
        /// <returns>True if the given item is in the current visible list.</returns>
        private bool IsItemVisible(FoundItem itemToFind)
        {
            if (itemToFind == null)
            {
                return false;
            }

            return IsItemVisibleHelper(VisibleTopLevelItems, itemToFind);
        }

        /// <summary>
        /// A helper method for IsItemVisible.
        /// </summary>
        /// <param name="list">The observable collection to search.</param>
        /// <param name="itemToFind">The item to find.</param>
        /// <returns>True if the given item is in the given collection already</returns>
        private bool IsItemVisibleHelper(ObservableCollection<FoundItem> list, FoundItem itemToFind)
        {
            foreach(FoundItem item in list)
            {
                // The search descends through Children at every level. Comparison uses
                // FoundItem.Equals.
                if (item.Equals(itemToFind) ||
                    IsItemVisibleHelper(item.Children, itemToFind))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Expand all items in the tree control.
        /// </summary>
        internal void ExpandAll()
        {
            foreach (FoundItem foundItem in AllItems)
            {
                foundItem.IsExpanded = true;
            }
        }

        /// <summary>
        /// Helper method to expand an item and its ancestors.
        /// </summary>
        /// <param name="Item">The item to expand.</param>
        private void ExpandToItem(FoundItem Item)
        {
            // Only ancestors are expanded, and the item's own IsExpanded is left unchanged.
            // Recursion stops at a root, whose Parent is null.
            if (Item != null && Item.Parent != null)
            {
                Item.Parent.IsExpanded = true;
                ExpandToItem(Item.Parent);
            }
        }

        /// <summary>
        /// Sort a list of found items.  Put the local system first.  Then the remaining items
        /// without a parent, grouped by the bus type they connect to.
        /// </summary>
        /// <param name="unsortedList">A collection of found items</param>
        /// <param name="addChildren">Whether to add each item's children after it.</param>
        public static void SortFoundItems(ICollection<FoundItem> unsortedList, bool addChildren = false)
        {
            List<List<FoundItem>> sortedItems = new List<List<FoundItem>>();
            // There are five buckets, in display order: local system, measurement root, network,
            // USB, then PCI and every other bus type.
            for(int i = 0; i < 5; i++)
            {
                sortedItems.Add(new List<FoundItem>());
            }

            // First sort by bustype and make sure that the local system comes first.
            foreach (FoundItem foundItem in unsortedList)
            {
                // Only startwith items with no parents
                if (foundItem.Parent == null)
                {
                    // List A is the local system
                    if (foundItem.IsLocalSystem)
                    {
                        sortedItems[0].Add(foundItem);
                    }
                    else
                    {
                        // List B is the measurement root
                        // List C is Ethernet
                        // List D is USB
                        // List E is PCI/Other
                        switch (foundItem.ConnectsToBusType)
                        {
                            case AttrBusType.MeasurementRoot:
                                sortedItems[1].Add(foundItem);
                                break;
                            case AttrBusType.Network:
                                sortedItems[2].Add(foundItem);
                                break;
                            case AttrBusType.USB:
                                sortedItems[3].Add(foundItem);
                                break;
                            case AttrBusType.PCI:
                                sortedItems[4].Add(foundItem);
                                    break;
                            default:
                                sortedItems[4].Add(foundItem);
                                break;
                        }
                    }
                }
            }
            
            // Put the sorted items back into the collection
            unsortedList.Clear();
            foreach (List<FoundItem> arr in sortedItems)
            {
                // Within each bucket, order follows FoundItem's default comparison.
                arr.Sort();
                foreach (FoundItem item in arr)
                {
                    unsortedList.Add(item);
                    if (addChildren)
                    {
                        item.AddChildrenToCollection(unsortedList);
                    }
                }
            }
        }

        public void AddAuthenticatorListener()
        {
            // Pair each call with RemoveAuthenticatorListener. Otherwise the host authenticator
            // keeps this model subscribed.
            ExternalHostApp.Current.Authenticator.PermissionsChanged += Authenticator_PermissionsChanged;
        }

        public void RemoveAuthenticatorListener()
        {
            ExternalHostApp.Current.Authenticator.PermissionsChanged -= Authenticator_PermissionsChanged;
        }
    }
}
