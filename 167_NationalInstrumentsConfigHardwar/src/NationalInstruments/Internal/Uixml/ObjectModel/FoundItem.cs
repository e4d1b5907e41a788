/*
 * Wraps one hardware item's property bag as a bindable tree node. It exposes bag values as typed
 * properties, builds group and command view models once an item definition loads, tracks edits for
 * saving, and runs asynchronous device commands. Selecting a node loads its definition through the
 * XML item manager if needed, then, after a short delay, reverts by fetching fresh properties and
 * any delayed ones. Every refresh, save and command goes through StartOperation and StopOperation,
 * which share CurrentCommandType and a threshold timer that drive the busy indicator and the Can*
 * flags. Property notifications cascade through a static dependency table, and callback results
 * show warnings on the hardware model or raise completion events.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using NationalInstruments.Config;
using NationalInstruments.Config.Hardware;   // StringLibrary, dialogs
using NationalInstruments.Config.MAX;			// ExternalHostApp
using NationalInstruments.Internal.MAX.ObjectModel;      // SysApiPropertyGroupManager
using NationalInstruments.Internal.Media;          // MediaManager
using NationalInstruments.Internal.SystemApi;          // PropertyBag and all the *Tag enums
using NationalInstruments.Internal.Uixml;              // XmlItemManager and *Definition types

using NationalInstruments.SystemApi;            // for mxSysFramework delegates

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// IComparable is what lets the Children getter sort the node's children. PropertyChanged
    /// drives the bindings, and derived properties are re-notified through the PropertyDependencies
    /// table.
    /// </summary>
    public class FoundItem : INotifyPropertyChanged, IComparable<FoundItem>
    {
        /// <summary>
        /// Delay of 300 ms between a selection and its revert. BeginDelayedRevert re-checks
        /// IsSelected when it elapses, so items passed over quickly while the selection moves are
        /// not refreshed.
        /// </summary>
        private static readonly TimeSpan SelectDelay = new TimeSpan(0, 0, 0, 0, 300);
        /// <summary>
        /// Time of one second that an operation may run before StartOperation's timer sets
        /// IsTakingTooLong. That flag reveals the spinner and status text for Unknown-type
        /// operations.
        /// </summary>
        private static readonly TimeSpan SysApiWaitThreshold = new TimeSpan(0, 0, 0, 1);

        /// <summary>
        /// Shared by all instances and filled once by the static constructor. Keys are source
        /// property names; values list the properties to re-notify when that source changes.
        /// NotifyPropertyChanged walks this table recursively, so an entry that leads back to its
        /// own key would recurse without end.
        /// </summary>
        private static Dictionary<string, List<string>> PropertyDependencies
            = new Dictionary<string, List<string>>();

        private PropertyBag _bag;
        private XmlItemManager _xmlItemManager;

        /// <summary>
        /// Computed once in the constructor from the bag's service list and not updated by later
        /// bag changes. It decides whether IPAddresses is read from the bag or only assigned from
        /// outside.
        /// </summary>
        private bool _isLocalSystem;
        /// <summary>
        /// For non-local items the IPAddresses getter fills this lazily from the bag. For the local
        /// system only the internal setter assigns it.
        /// </summary>
        private List<IPAddressWithType> _ipAddresses = null;

        private ItemDefinition _itemDefinition;
        private RulesEngine _rulesEngine;
        private List<GroupViewModel> _groups;
        private SysApiPropertyGroupManager _propertyManager;
        private PropertyDefinition _namePropertyDefinition;
        /// <summary>
        /// Set through BagNeedsUIChanges. While it is true, IsDirty reports the item as dirty even
        /// when the bag has no changed tags.
        /// </summary>
        private bool _bagNeedsUIChanges;
        private string _operationStatus;
        private string _operationStatusImage;
        private bool _isTakingTooLong = false;
        private IPAddressPropertyModel _ipAddressModel;
        private HardwareModel _hardwareModel;
        private ObservableCollection<FoundItem> _children;

        private List<CommandModel> _topLevelCommands;
        private bool _isExpanded = false;
        private bool _isSelected = false;
        private string _productName;
        private string _preferredAlias;

        private bool _isDefinitionValid = false;
        /// <summary>
        /// True from the moment Revert requests properties until RevertCallback runs. The
        /// firmware-not-in-progress callback reads it to decide whether to keep the refresh
        /// indicator.
        /// </summary>
        private bool _isRefreshInProgress = false;

        /// <summary>
        /// Non-null exactly while an operation started by StartOperation hasn't been stopped.
        /// IsOperationInProgress reads it, and Revert and Save start nothing while it is set.
        /// </summary>
        private DispatcherTimer _sysApiOperationTimer;

        private bool _shouldShowOperationStatus = false;

        private double _operationProgress;

        private BitmapImage _iconImage;
        /// <summary>
        /// Set when the downloaded icon fails to load. From then on IconImage uses the packaged
        /// image instead of retrying the download.
        /// </summary>
        private bool _customIconImageFailed;


        /// <summary>
        /// Reads the service count, then the consecutive ServiceType tags from ServiceType0 onward,
        /// and returns true on the first match. For a count of 2 it checks ServiceType0 and
        /// ServiceType0 + 1. A missing count reads as 0, which gives false.
        /// </summary>
        public static bool BagHasService(PropertyBag bag, ServiceType service)
        {
            int numberOfServices = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfServices, 0);
            for (int i = 0; i < numberOfServices; ++i)
            {
                if (bag[AttributeTag.ServiceType0 + i] == (uint)service)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Registers propertyName under each of its sources, building the reverse map that
        /// NotifyDependentProperties reads. Registering the same pair twice adds the name twice,
        /// and that dependent is then notified twice.
        /// </summary>
        private static void SetDependency(string propertyName, params string[] dependencies)
        {
            foreach (string dependency in dependencies)
            {
                List<string> dependentProps;
                if (!PropertyDependencies.TryGetValue(dependency, out dependentProps))
                {
                    dependentProps = new List<string>();
                    PropertyDependencies[dependency] = dependentProps;
                }
                dependentProps.Add(propertyName);
            }
        }

        /// <summary>
        /// Declares which computed properties must be re-notified when their inputs change. For
        /// example, a change of IsTakingTooLong re-notifies CanRevert, CanSave, CanInvokeCommand,
        /// ShouldShowCommandRunning and ShouldShowSpinner. ShouldShowCommandRunning in turn
        /// re-notifies CanChangeSettings, which re-notifies CanSave and CanInvokeCommand once more.
        /// </summary>
        static FoundItem()
        {
            SetDependency("Status", "SimulatedVirtual", "PresentStatus");
            SetDependency("ProductNameWithSlotAndStatus", "ProductName", "Status", "SlotNumber");
            // SysApiFramework.HasWritePermissions is not a member of this class. It is a key that
            // NotifyPermissionsChanged uses to cascade into CanChangeSettings and everything
            // depending on it.
            SetDependency("CanChangeSettings", "SysApiFramework.HasWritePermissions", "ShouldShowCommandRunning", "IsDefinitionValid", "PresentStatus");
            SetDependency("CanRevert", "IsTakingTooLong");
            SetDependency("CanSave", "IsDirty", "CanChangeSettings", "IsTakingTooLong");
            SetDependency("CanInvokeCommand", "CanChangeSettings", "IsTakingTooLong");
            SetDependency("ShouldShowCommandRunning", "CurrentCommandType", "IsTakingTooLong");
            SetDependency("ShouldShowSpinner", "CurrentCommandType", "IsTakingTooLong");
            SetDependency("ShouldShowProgressBar", "CurrentCommandType");
        }

        /// <summary>
        /// Assigning Bag subscribes to the bag's change events before anything else reads it.
        /// Children starts empty and is filled by AddItemIfChild. No item definition exists until
        /// one is loaded on selection.
        /// </summary>
        public FoundItem(HardwareModel hardwareModel, PropertyBag bag, XmlItemManager xmlItemManager)
        {
            _hardwareModel = hardwareModel;
            Bag = bag;
            _isLocalSystem = BagHasService(bag, ServiceType.LocalSystem);
            _xmlItemManager = xmlItemManager;
            _children = new ObservableCollection<FoundItem>();
        }

        /// <summary>
        /// The setter moves the three bag event subscriptions from the old bag to the new one, so
        /// the item reacts only to changes in the bag it currently holds. The constructor is the
        /// only place that assigns it.
        /// </summary>
        public PropertyBag Bag
        {
            get
            {
                return _bag;
            }
            private set
            {
                if (_bag != null)
                {
                    _bag.PropertyChanged -= Bag_ContentsChanged;
                    _bag.PropertyAdded -= Bag_ContentsAddedOrRemoved;
                    _bag.PropertyRemoved -= Bag_ContentsAddedOrRemoved;
                }
                _bag = value;
                if (_bag != null)
                {
                    _bag.PropertyChanged += Bag_ContentsChanged;
                    _bag.PropertyAdded += Bag_ContentsAddedOrRemoved;
                    _bag.PropertyRemoved += Bag_ContentsAddedOrRemoved;
                }
            }
        }

        public ItemDefinition ItemDefinition
        {
            get
            {
                return _itemDefinition;
            }
            // Assigning the same instance does nothing. Otherwise the old property manager is
            // disposed and everything built from the old definition is replaced. Order matters for
            // a new definition: the property manager must exist before the groups are built from
            // it. RulesEngine is assigned last because its setter evaluates the rules against the
            // new Groups and TopLevelCommands.
            set
            {
                if (_itemDefinition == value)
                {
                    return;
                }
                if (_itemDefinition != null)
                {
                    _propertyManager.Dispose();
                }
                if (value == null)
                {
                    _itemDefinition = null;
                    _propertyManager = null;
                    _namePropertyDefinition = null;
                    _ipAddressModel = null;
                    TopLevelCommands = null;
                    Groups = null;
                    RulesEngine = null;
                }
                else
                {
                    _itemDefinition = value;
                    _propertyManager = new SysApiPropertyGroupManager(Bag);
                    TopLevelCommands = _itemDefinition.TopLevelCommands.Select(c => new CommandModel(c)).ToList();
                    // Building each GroupViewModel calls CreateCustomPropertyModel for its
                    // properties. As a side effect that records _namePropertyDefinition and
                    // _ipAddressModel, which AliasID and Save depend on.
                    Groups = _itemDefinition.PropertyGroups
                        .Select(g => new GroupViewModel(Bag, g, _propertyManager, new CustomPropertyModelFactory(CreateCustomPropertyModel)))
                        .ToList();
                    RulesEngine = new RulesEngine(_itemDefinition.Rules);
                }
                // Only properties registered as depending on ItemDefinition are notified here.
                // PropertyChanged isn't raised for ItemDefinition itself.
                NotifyDependentProperties("ItemDefinition");
            }
        }

        public RulesEngine RulesEngine
        {
            get
            {
                return _rulesEngine;
            }
            // A newly assigned engine evaluates its rules once, against whatever Groups,
            // TopLevelCommands and Bag hold at that moment. After that, Bag_ContentsChanged
            // re-runs them on every bag change.
            set
            {
                if (_rulesEngine != value)
                {
                    _rulesEngine = value;
                    if (_rulesEngine != null)
                    {
                        _rulesEngine.RefreshRules(Groups, TopLevelCommands, Bag);
                    }
                }
            }
        }

        public List<CommandModel> TopLevelCommands
        {
            get
            {
                return _topLevelCommands;
            }
            private set
            {
                _topLevelCommands = value;
                NotifyPropertyChanged("TopLevelCommands");
            }
        }

        public List<GroupViewModel> Groups
        {
            get
            {
                return _groups;
            }
            private set
            {
                _groups = value;
                NotifyPropertyChanged("Groups");
            }
        }

        /// <summary>
        /// True when the bag has at least one changed tag or BagNeedsUIChanges is set. It is
        /// computed on every read, so bindings only re-read it when UpdateIsDirty notifies them.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return Bag.ChangedTags.Count() > 0 || BagNeedsUIChanges;
            }
        }

        public bool LoadingDelayed
        {
            get;
            private set;
        }

        public bool IsLocalSystem
        {
            get
            {
                return _isLocalSystem;
            }
        }
        
        /// <summary>
        /// For a non-local item the list is built on first read from TcpNumberOfAddr and the
        /// consecutive TcpAddrIP tags, then cached. A count of 3 reads TcpAddrIP0 through
        /// TcpAddrIP0 + 2. Without the count tag, or for the local system before the setter runs,
        /// the getter returns null.
        /// </summary>
        public List<IPAddressWithType> IPAddresses
        {
            get
            {
                if (_ipAddresses == null &&
                    !IsLocalSystem &&
                    Bag.ContainsProperty(AttributeTag.TcpNumberOfAddr))
                {
                    _ipAddresses = new List<IPAddressWithType>();
                    int numAddresses = (int)Bag[AttributeTag.TcpNumberOfAddr];
                    for (int i = 0; i < numAddresses; ++i)
                    {
                        // The bag holds no adapter type for these addresses, so every entry is
                        // given None.
                        _ipAddresses.Add(new IPAddressWithType()
                        {
                            IPAddress = (string)Bag[AttributeTag.TcpAddrIP0 + i],
                            Type = NationalInstruments.Config.Constants.AdapterType.None
                        });
                    }
                }
                return _ipAddresses;
            }
            // Only the local system's addresses can be set from outside. Other items derive theirs
            // from the bag, and assigning them throws InvalidOperationException.
            internal set
            {
                if (!IsLocalSystem)
                {
                    throw new InvalidOperationException("Cannot externally set the IPAddresses of an item other than the local system.");
                }
                _ipAddresses = value;
                NotifyPropertyChanged("IPAddresses");
            }
        }

        public IsPresentStatus PresentStatus
        {
            get
            {
                // A missing IsPresentStatus tag reads as the enum value whose integer is 1.
                return (IsPresentStatus)(int)Bag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, 1);
            }
        }

        public bool SimulatedVirtual
        {
            get
            {
                return (bool)Bag.GetPropertyOrDefault(AttributeTag.SimulatedVirtual, false);
            }
        }

        /// <summary>
        /// SimulatedVirtual takes precedence: a simulated item reports Simulated whatever
        /// IsPresentStatus holds. Any presence value other than Present, Missing or Unknown maps to
        /// NonSysApi.
        /// </summary>
        public ItemStatus Status
        {
            get
            {
                if (SimulatedVirtual)
                {
                    return ItemStatus.Simulated;
                }
                switch (PresentStatus)
                {
                    case IsPresentStatus.Present: return ItemStatus.Present;
                    case IsPresentStatus.Missing: return ItemStatus.NotPresent;
                    case IsPresentStatus.Unknown: return ItemStatus.Unknown;
                    default: return ItemStatus.NonSysApi;
                }
            }
        }

        public bool SupportsDelete
        {
            get
            {
                return (bool)Bag.GetPropertyOrDefault(AttributeTag.SupportItemDelete, false);
            }
        }

        public bool SupportsFirmwareUpdate
        {
            get
            {
                return (bool)Bag.GetPropertyOrDefault(AttributeTag.FirmwareSupportUpdate, false);
            }
        }

        public string CurrentFirmwareVersion
        {
            get
            {
                return (string)Bag.GetPropertyOrDefault(AttributeTag.FirmwareRevision, null);
            }
        }

        /// <summary>
        /// Builds a fresh list on every read from FirmwareAvailVerCount and the consecutive
        /// FirmwareAvailVer tags. A missing count gives an empty list, not null.
        /// </summary>
        public List<string> AvailableFirmwareVersions
        {
            get
            {
                List<string> availableVersions = new List<string>();
                int numAvailVers = (int)Bag.GetPropertyOrDefault(AttributeTag.FirmwareAvailVerCount, 0);
                for (int i = 0; i < numAvailVers; ++i)
                {
                    string availableVersion = (string)Bag[AttributeTag.FirmwareAvailVer0 + i];
                    availableVersions.Add(availableVersion);
                }
                return availableVersions;
            }
        }

        /// <summary>
        /// Splits the firmware file pattern on semicolons, so "*.a;*.b" yields two entries and a
        /// trailing semicolon adds an empty final entry. A missing or empty pattern gives null
        /// rather than an empty array.
        /// </summary>
        public string[] FirmwareImageExtensions
        {
            get
            {
                string extensions = (string)Bag.GetPropertyOrDefault(AttributeTag.FirmwareFilePattern, null);
                if (string.IsNullOrEmpty(extensions))
                {
                    return null;
                }
                return extensions.Split(new[] { ';' });
            }
        }
        
        public string ItemUri
        {
            get
            {
                return (string)Bag[AttributeTag.ItemURI];
            }
            // Writes only when the value differs, then raises ItemUriChanged with the old and new
            // URI. RenameCallback uses this to apply the URI returned by a rename.
            set
            {
                string oldUri = (string)Bag[AttributeTag.ItemURI];
                if (value != oldUri)
                {
                    Bag.SetProperty(AttributeTag.ItemURI, value, true);
                    OnItemUriChanged(oldUri, value);
                }
            }
        }

        public bool IsChassis
        {
            get
            {
                return (bool)Bag.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false);
            }
        }

        public bool IsChassisWithChild
        {
            get
            {
                // Reading Children here also re-sorts the child collection as a side effect.
                return IsChassis && Children.Count != 0;
            }
        }

        /// <summary>
        /// Computed on first read and cached. _productName is never reset, so later changes to the
        /// model name in the bag don't show here.
        /// </summary>
        public string ProductName
        {
            get
            {
                if (_productName == null)
                {
                    _productName = (string)Bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
                    if (string.IsNullOrEmpty(_productName))   // must have been replaced by a GUID (should be DriverItemName0)
                    {                                         // don't display that GUID if there is no model, but we still
                                                              // want to keep the GUID as the item's name
                        _productName = (string)Bag.GetPropertyOrDefault(AttributeTag.DriverItemName0, string.Empty);
                        Guid g;
                        if (Guid.TryParse(_productName, out g))
                        {
                            _productName = StringLibrary.PropertyUnknown;
                        }
                    }
                }
                return _productName;
            }
        }

        /// <summary>
        /// Cached like ProductName, but RevertCallback, RenameCallback and PersistChangesCallback
        /// reset _preferredAlias to null and notify, so the next read picks up the saved or
        /// reverted alias. A GUID fallback becomes an empty string, which Matches skips.
        /// </summary>
        public string PreferredAlias
        {
            get
            {
                if (_preferredAlias == null)
                {
                    _preferredAlias = (string)Bag.GetPropertyOrDefault(AliasID, string.Empty);
                    if (string.IsNullOrEmpty(_preferredAlias))  // must have been replaced by a GUID (should be DriverItemName0)
                    {                                           // don't display that GUID if there is no user-defined alias, but we still
                                                                // want to keep the GUID as the item's name
                        _preferredAlias = (string)Bag.GetPropertyOrDefault(AttributeTag.DriverItemName0, string.Empty);
                        Guid g;
                        if (Guid.TryParse(_preferredAlias, out g))
                        {
                            _preferredAlias = string.Empty;
                        }
                    }
                }
                return _preferredAlias;
            }
        }

        /// <summary>
        /// Once a name property definition has been recorded, the alias tag comes from that
        /// definition, resolved against the bag. Before that, DriverUserAlias0 is used.
        /// </summary>
        private AttributeTag AliasID
        {
            get
            {
                if (_namePropertyDefinition != null)
                {
                    return _namePropertyDefinition.GetSysAttrWithIndex(Bag);
                }
                return AttributeTag.DriverUserAlias0;
            }
        }

        public string SerialNumber
        {
            get
            {
                return (string)Bag.GetPropertyOrDefault(AttributeTag.SerialNumber, null);
            }
        }

        public AttrBusType ConnectsToBusType
        {
            get
            {
                return (AttrBusType)(uint)Bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0U);
            }
        }

        public string ConnectsToLinkName
        {
            get
            {
                return (string)Bag.GetPropertyOrDefault(AttributeTag.ConnectsToLinkName, string.Empty);
            }
        }

        public AttrBusType ProvidesBusType
        {
            get
            {
                return (AttrBusType)(uint)Bag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, 0U);
            }
        }

        public string ProvidesLinkName
        {
            get
            {
                return (string)Bag.GetPropertyOrDefault(AttributeTag.ProvidesLinkName, string.Empty);
            }
        }

        /// <summary>
        /// A missing tag reads as -1. CompareTo and ProductNameWithSlotAndStatus treat -1 as having
        /// no slot.
        /// </summary>
        public int SlotNumber
        {
            get
            {
                return (int)Bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
            }
        }

        public bool ProvidesRtsi
        {
            get
            {
                // The presence check comes first, so a missing tag gives false instead of indexing
                // an absent entry. The result is true only when the value equals 1U.
                return Bag.ContainsProperty(AttributeTag.ProvidesSyncType) && (uint)Bag[AttributeTag.ProvidesSyncType] == 1U;
            }
        }

        /// <summary>
        /// Prefixes the slot when there is one, and appends a localized status suffix for
        /// NotPresent and Simulated items. For slot 3, product X and not present, the result is "3:
        /// X", a space, then the not-present text. With slot -1 it starts with the product name
        /// alone.
        /// </summary>
        public string ProductNameWithSlotAndStatus
        {
            get
            {
                int slotNumber = SlotNumber;
                string sts = (slotNumber == -1) ? ProductName : string.Format("{0}: {1}", slotNumber, ProductName);
                switch (Status)
                {
                    case ItemStatus.NotPresent:
                        return sts + " " + StringLibrary.TreeStatusNotPresent;
                    case ItemStatus.Simulated:
                        return sts + " " + StringLibrary.TreeStatusSimulated;
                    default:
                        return sts;
                }
            }
        }

        public string OperationStatusImage
        {
            get
            {
                return _operationStatusImage;
            }
            set
            {
                if (value != _operationStatusImage)
                {
                    _operationStatusImage = value;
                    NotifyPropertyChanged("OperationStatusImage");
                }
            }
        }

        /// <summary>
        /// Setting this raises no notification. StartOperation and StopOperation call
        /// NotifyDependentProperties with "CurrentCommandType" after changing it, so the indicator
        /// and Can* properties refresh.
        /// </summary>
        private CommandType CurrentCommandType
        {
            get;
            set;
        }

        internal bool BagNeedsUIChanges
        {
            get { return _bagNeedsUIChanges; }
            // Only a real change re-notifies IsDirty, and through it CanSave.
            set 
            {
                if (_bagNeedsUIChanges != value)
                {
                    _bagNeedsUIChanges = value;
                    UpdateIsDirty();
                }
            }
        }

        public bool IsTakingTooLong
        {
            get 
            { 
                return _isTakingTooLong;
            }
            // Turning this on also reveals the operation status, but turning it off leaves
            // ShouldShowOperationStatus as it is. That flag is cleared separately: by
            // StopOperation for slow Unknown operations, by a cancelled delete and by a declined
            // firmware warning.
            set
            {
                if (value != _isTakingTooLong)
                {
                    _isTakingTooLong = value;
                    if (_isTakingTooLong)
                    {
                        ShouldShowOperationStatus = true;
                    }
                    NotifyPropertyChanged("IsTakingTooLong");
                }
            }
        }
        
        /// <summary>
        /// Every read re-sorts the children with CompareTo and rebuilds the same collection in
        /// place, so bound views receive a clear followed by one add per child. Adding through the
        /// returned collection, as AddItemIfChild does, appends at the end; the new child takes its
        /// sorted place on the next read.
        /// </summary>
        public ObservableCollection<FoundItem> Children
        {
            get
            {
                // The _children collection has to remain an ObservableCollection in order
                // to raise CollectionChanged events.  In order to sort these collections,
                // we will create a new (plain) List, sort it, and then finally rebuild _children
                // to have the sorted values in the right order.
                List<FoundItem> sorter = new List<FoundItem>();
                foreach (FoundItem child in _children)
                {
                    sorter.Add(child);
                }
                sorter.Sort();
                _children.Clear();
                foreach (FoundItem child in sorter)
                {
                    _children.Add(child);
                }
                return _children;
            }
            // Replacing the collection also re-notifies IsChassisWithChild, which depends on the
            // child count.
            set
            {
                _children = value;
                NotifyPropertyChanged("Children");
                NotifyPropertyChanged("IsChassisWithChild");
            }
        }
        
        public FoundItem Parent { get; set; }
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                NotifyPropertyChanged("IsExpanded");
            }
        }
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            // Selecting an item that isn't already the hardware model's current item starts
            // BeginSelect with DelayedReload; deselecting only raises the notification. The
            // delayed revert checks IsSelected again when its timer fires, so deselecting within
            // that window skips the refresh.
            set
            {
                    if (value != _isSelected)
                    {
                        _isSelected = value;
                        NotifyPropertyChanged("IsSelected");
                        if (_isSelected && this != _hardwareModel.CurrentItem)
                        {
                            BeginSelect(RevertMode.DelayedReload);
                        }
                    }
            }
        }
        
        /// <summary>
        /// Created on first read and cached. When the bag names an icon and no earlier download
        /// failed, the image loads from resources/hardware/&lt;name&gt;_48.png relative to the host
        /// URI; an icon name abc gives resources/hardware/abc_48.png. Otherwise a packaged image
        /// chosen by MediaManager from the bag is used.
        /// </summary>
        public BitmapImage IconImage
        {
            get
            {
                if (_iconImage == null)
                {
                    string iconName = (string)Bag.GetPropertyOrDefault(AttributeTag.IconIdentifier, string.Empty);
                    if (!_customIconImageFailed && !string.IsNullOrEmpty(iconName))
                    {
                        Uri uri = new Uri(ExternalHostApp.Current.TargetHostUri, string.Format("resources/hardware/{0}_48.png", iconName));
                        _iconImage = new BitmapImage(uri);
                        _iconImage.ImageFailed += new EventHandler<ExceptionRoutedEventArgs>(IconImage_ImageFailed);

                    }
                    else
                    {
                        Uri uri = new Uri("/NationalInstruments.Config.Hardware;component/images/" + MediaManager.GetDeviceImageId(Bag) + ".png", UriKind.Relative);
                        _iconImage = new BitmapImage(uri);
                    }
                }
                return _iconImage;
            }
        }

        /// <summary>
        /// The cache is cleared and the failure flag set before notifying. The binding's re-read
        /// then takes the packaged-image branch instead of retrying the download.
        /// </summary>
        private void IconImage_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            //Icon download failed, and exception occured
            _iconImage = null;
            _customIconImageFailed = true;
            NotifyPropertyChanged("IconImage");
        }

        private bool IsDefinitionValid
        {
            get { return _isDefinitionValid; }
            // Private, so only dependents are notified. A change re-evaluates CanChangeSettings
            // and, through it, CanSave and CanInvokeCommand.
            set 
            { 
                if (value != _isDefinitionValid)    
                {
                    _isDefinitionValid = value;
                    NotifyDependentProperties("IsDefinitionValid");
                }
            }
        }

        public bool CanSave
        {
            get
            {
                return IsDirty && CanChangeSettings && !IsTakingTooLong;
            }
        }
        
        public bool CanRevert 
        { 
            get
            {
                return !IsTakingTooLong;
            }            
        }

        public bool CanInvokeCommand
        {
            get
            {
                return CanChangeSettings && !IsTakingTooLong;
            }
        }

        /// <summary>
        /// Requires write permission from the host framework, no visible spinner or progress bar,
        /// and a successfully loaded definition. An Unknown operation that hasn't passed the
        /// one-second threshold doesn't block it, because ShouldShowCommandRunning is still false
        /// then.
        /// </summary>
        public bool CanChangeSettings
        {
            get
            {
                return ExternalHostApp.Current.SysApiFramework.HasWritePermissions && !ShouldShowCommandRunning && IsDefinitionValid;
            }
        }
        
        /// <summary>
        /// True for any active command, including an Unknown one that isn't shown yet. StartDelete
        /// and the other Start methods check it so a second command never starts.
        /// </summary>
        private bool IsCommandRunning 
        { 
            get
            {
                return CurrentCommandType != CommandType.None;
            }            
        }
        
        public bool ShouldShowCommandRunning
        {
            get
            {
                return ShouldShowSpinner || ShouldShowProgressBar;
            }
        }

        public bool ShouldShowProgressBar
        {
            get
            {
                return CurrentCommandType == CommandType.ProgressBar;
            }
        }

        /// <summary>
        /// Spinner commands show the spinner at once. An Unknown operation, such as a refresh or
        /// save, shows it only after IsTakingTooLong turns on, so operations shorter than one
        /// second show no spinner.
        /// </summary>
        public bool ShouldShowSpinner
        {
            get
            {
                return CurrentCommandType == CommandType.Spinner || 
                        (CurrentCommandType == CommandType.Unknown && IsTakingTooLong);
            }
        }

        public string OperationStatus
        {
            get
            {
                return _operationStatus;
            }
            set
            {
                if (value != _operationStatus)
                {
                    _operationStatus = value;
                    NotifyPropertyChanged("OperationStatus");
                }
            }
        }

        public bool ShouldShowOperationStatus
        {
            get
            {
                return _shouldShowOperationStatus;
            }
            set
            {
                if (value != _shouldShowOperationStatus)
                {
                    _shouldShowOperationStatus = value;
                    NotifyPropertyChanged("ShouldShowOperationStatus");
                }
            }
        }

        public double OperationProgress
        {
            get
            {
                return _operationProgress;
            }
            set
            {
                if (value != _operationProgress)
                {
                    _operationProgress = value;
                    NotifyPropertyChanged("OperationProgress");
                }
            }
        }

        /// <summary>
        /// Tracks the timer rather than CurrentCommandType. It stays true from StartOperation until
        /// StopOperation, even if the command type changes mid-operation.
        /// </summary>
        private bool IsOperationInProgress
        {
            get
            {
                return (_sysApiOperationTimer != null);
            }
        }

        /// <summary>
        /// Factory passed to each GroupViewModel. For the name property it only records the
        /// definition for alias handling and returns null. Among properties without a bag
        /// attribute, IP addresses get a model fed from IPAddresses and status gets a model bound
        /// to this item. Every other definition returns null.
        /// </summary>
        private SimplePropertyModel CreateCustomPropertyModel(PropertyDefinition definition, SysApiPropertyGroupManager manager)
        {
            SimplePropertyModel retVal = null;

            if (definition.ID == ItemXmlConstants.NamePropertyID)
            {
                _namePropertyDefinition = definition;
            }
            else if (definition.SysAttr == AttributeTag.None)
            {
                if (definition.ID == ItemXmlConstants.IPAddressesPropertyID)
                {
                    retVal = _ipAddressModel = new IPAddressPropertyModel(IPAddresses);
                }
                else if (definition.ID == ItemXmlConstants.StatusPropertyID)
                {
                    retVal = new ItemStatusPropertyModel(this);
                }
            }

            return retVal;
        }
        
        /// <summary>
        /// With no tags, every change flag in the bag is cleared. With tags, only those are cleared
        /// and other edits stay marked. Either way IsDirty is re-notified afterwards.
        /// </summary>
        private void ClearChanges(params AttributeTag[] tagArray)
        {
            if (tagArray.Length == 0)
            {
                // A case where we want to clear everything is when we do a Revert from the disk.
                Bag.ClearChangedTags();
            }
            else
            {
                foreach (AttributeTag attrTag in tagArray)
                {
                    Bag.SetPropertyChanged(attrTag, false);
                }
            }

            UpdateIsDirty();
        }

        /// <summary>
        /// Every bag change re-runs the rules engine over all groups and commands and re-notifies
        /// IsDirty. Only four tags are forwarded as named property changes, and each of those
        /// cascades. For example, an IsPresentStatus change re-notifies Status,
        /// ProductNameWithSlotAndStatus and CanChangeSettings.
        /// </summary>
        private void Bag_ContentsChanged(object sender, PropertyEventArgs e)
        {
            if (RulesEngine != null)
            {
                RulesEngine.RefreshRules(Groups, TopLevelCommands, Bag);
            }
            UpdateIsDirty();
            if (e.TagID == AttributeTag.IsPresentStatus)
            {
                NotifyPropertyChanged(@"PresentStatus");
            }
            else if (e.TagID == AttributeTag.SimulatedVirtual)
            {
                NotifyPropertyChanged(@"SimulatedVirtual");
            }
            else if (e.TagID == AttributeTag.SupportItemDelete)
            {
                NotifyPropertyChanged(@"SupportsDelete");
            }
            else if (e.TagID == AttributeTag.SlotNumber)
            {
                NotifyPropertyChanged(@"SlotNumber");
            }
        }

        /// <summary>
        /// Additions and removals get the same handling as value changes.
        /// </summary>
        private void Bag_ContentsAddedOrRemoved(object sender, PropertyEventArgs e)
        {
            Bag_ContentsChanged(sender, e);
        }

        /// <summary>
        /// Clears the delayed-loading flag on every property view model in every subgroup, then
        /// clears LoadingDelayed. Without Groups, that is with no definition loaded, nothing
        /// changes, LoadingDelayed included.
        /// </summary>
        public void NotifyDelayedLoaded()
        {
            if (Groups != null)
            {
                foreach (GroupViewModel g in Groups)
                {
                    foreach (SubgroupViewModel sg in g.Subgroups)
                    {
                        foreach (PropertyViewModelBase pvm in sg.Properties)
                        {
                            pvm.IsLoadingDelayedProperties = false;
                        }
                    }
                }
                LoadingDelayed = false;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event, then walks the dependency table depth-first, so every property derived
        /// from propertyName, directly or through other derived properties, is notified too. A
        /// property reachable by two paths is notified once per path.
        /// </summary>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            NotifyDependentProperties(propertyName);
        }

        /// <summary>
        /// Notifies only the dependents of propertyName, not propertyName itself. It is used for
        /// private members and pseudo-names that bindings don't read directly.
        /// </summary>
        protected void NotifyDependentProperties(string propertyName)
        {
            List<string> dependentProperties;
            if (PropertyDependencies.TryGetValue(propertyName, out dependentProperties))
            {
                foreach (string dependentProperty in dependentProperties)
                {
                    NotifyPropertyChanged(dependentProperty);
                }
            }
        }

        #endregion

        /// <summary>
        /// IsDirty is computed, so calling this is how callers make bindings re-read it; it also
        /// re-notifies CanSave.
        /// </summary>
        internal void UpdateIsDirty()
        {
            NotifyPropertyChanged("IsDirty");
        }

        #region Misc operations


        /// <summary>
        /// Only browse actions are carried out here; other action types are accepted and nothing is
        /// done. A browse action builds its URL from the bag. An ArgumentException or
        /// InvalidOperationException from that step or from browsing is shown as a
        /// browse-not-available warning.
        /// </summary>
        public void RunCommand(CommandDefinition commandDefinition)
        {
            if (commandDefinition == null)
            {
                throw new ArgumentNullException("commandDefinition");
            }

            CommandAction actionDefinition = commandDefinition.Action;

            if (actionDefinition is BrowseAction)
            {
                try
                {
                    BrowseToUrl(commandDefinition.Caption, ((BrowseAction)actionDefinition).GetUrl(Bag));
                }
                catch (ArgumentException)
                {
                    _hardwareModel.ShowWarningMessage(StringLibrary.BrowseNotAvailable);
                }
                catch (InvalidOperationException)
                {
                    _hardwareModel.ShowWarningMessage(StringLibrary.BrowseNotAvailable);
                }
            }
        }

        /// <summary>
        /// An absolute URL is used as is; otherwise the string is resolved against the hosting
        /// page's document URI, so a relative path such as help/page.html lands beside that page.
        /// If neither attempt yields a URI, the method returns without navigating.
        /// </summary>
        public void BrowseToUrl(string commandCaption, string addressString)
        {
            Uri uri;
            if (!Uri.TryCreate(addressString, UriKind.Absolute, out uri))
            {
                if (!Uri.TryCreate(HtmlPage.Document.DocumentUri, addressString, out uri))
                {
                    return;
                }
            }

            // Browser names are matched by substring, and the two recognised names get a named
            // target passed to Navigate.
            if (HtmlPage.BrowserInformation.Name.Contains("Microsoft Internet Explorer"))
            {
                HtmlPage.Window.Navigate(uri, "_newWindow");
            }
            else if (HtmlPage.BrowserInformation.Name.Contains("Netscape"))
            {
                HtmlPage.Window.Navigate(uri, "_newtab");
            }
            else
            {
                // Other browsers go through window.open with the full URI, using the caption as
                // the window name.
                HtmlPage.Window.Invoke("open", uri.AbsoluteUri, commandCaption);
            }
        }

        /// <summary>
        /// Orders items that have a slot before slotless items (slot -1), slotted items by
        /// ascending slot, and equal-slot or slotless items by product name. A null name sorts
        /// after any non-null name. For slots 2, 5 and -1 the order is 2, 5, then the slotless
        /// item. Name ties are broken with string.CompareTo, which is culture-sensitive.
        /// </summary>
        public int CompareTo(FoundItem other)
        {
            if (other == null)
            {
                return 1;   // "this" always comes after "null"
            }
            else if (SlotNumber == -1)
            {
                if (other.SlotNumber == -1)
                {
                    if (ProductName == null && other.ProductName == null)
                    {
                        return 0;
                    }
                    else if (ProductName == null)
                    {
                        return 1;
                    }
                    else if (other.ProductName == null)
                    {
                        return -1;
                    }
                    else
                    {
                        return ProductName.CompareTo(other.ProductName);
                    }
                }
                else
                {
                    return 1;   // -1 is always at the end; put this device later
                }
            }
            else if (other.SlotNumber == -1)
            {
                return -1;  // -1 is always at the end
            }
            else if ((SlotNumber - other.SlotNumber) != 0)
            {
                // The sign of the difference gives the order: 2 versus 5 returns -3, and 7 versus
                // 4 returns 3.
                return (SlotNumber - other.SlotNumber);
            }
            else
            {
                if (ProductName == null && other.ProductName == null)
                {
                    return 0;
                }
                else if (ProductName == null)
                {
                    return 1;
                }
                else if (other.ProductName == null)
                {
                    return -1;
                }
                else
                {
                    return ProductName.CompareTo(other.ProductName);
                }
            }
        }

        /// <summary>
        /// Case-insensitive substring search over product name, alias and serial number, then each
        /// IP address; empty fields are skipped. An empty search string matches any item with a
        /// non-empty name, alias or serial, because IndexOf of an empty string returns 0. The
        /// criteria must not be null, since IndexOf throws on null.
        /// </summary>
        public bool Matches(string searchCriteria)
        {
            if ((!string.IsNullOrEmpty(ProductName) && StringContains(ProductName, searchCriteria)) ||
                (!string.IsNullOrEmpty(PreferredAlias) && StringContains(PreferredAlias, searchCriteria)) ||
                (!string.IsNullOrEmpty(SerialNumber) && StringContains(SerialNumber, searchCriteria)))
            {
                return true;
            }

            // Reading IPAddresses here can build and cache the list for a non-local item.
            if (IPAddresses != null)
            {
                foreach (IPAddressWithType a in IPAddresses)
                {
                    if (StringContains(a.IPAddress, searchCriteria))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Revert

        /// <summary>
        /// Without a valid definition, starts an asynchronous load and leaves all selection work to
        /// LoadedItemDefinitionCallback, passing revertMode as the callback state. With one, makes
        /// this the current item, refreshes the permission message and schedules the delayed
        /// revert. A load that can't be started is reported as a warning showing the exception's
        /// message.
        /// </summary>
        private void BeginSelect(RevertMode revertMode)
        {
            if (!IsDefinitionValid)
            {
                try
                {
                    _xmlItemManager.BeginLoadItemDefinition(Bag, LoadedItemDefinitionCallback, revertMode);
                }
                catch (InvalidOperationException ex)
                {
                    _hardwareModel.ShowWarningMessage(ex.Message);
                }
            }
            else
            {
                _hardwareModel.CurrentItem = this;
                UpdatePermissionsInfoMessage();
                BeginDelayedRevert(revertMode);
            }
        }

        /// <summary>
        /// The definition is stored even when the result isn't Success, but the item counts as
        /// valid only for Success with a non-null definition. Warnings, the current item and the
        /// revert apply only if the item is still selected when the load completes. A valid
        /// definition is kept, so a later selection skips the reload.
        /// </summary>
        private void LoadedItemDefinitionCallback(XmlLoadResult result, ItemDefinition itemDefinition, object state)
        {
            IsDefinitionValid = itemDefinition != null && result == XmlLoadResult.Success;
            ItemDefinition = itemDefinition;
            if (IsSelected)
            {
                switch (result)
                {
                    case XmlLoadResult.FailedToLoad:
                        _hardwareModel.ShowWarningMessage(StringLibrary.ItemDefinitionRequestFailed);
                        break;
                    case XmlLoadResult.ParseError:
                        _hardwareModel.ShowWarningMessage(StringLibrary.ItemDefinitionParseError);
                        break;
                    case XmlLoadResult.IncompleteData:
                        _hardwareModel.ShowWarningMessage(StringLibrary.ItemDefinitionIncompleteData);
                        break;
                }

                // A non-Success result that still returned a definition makes this the current
                // item, but without the permission message or revert.
                _hardwareModel.CurrentItem = ItemDefinition == null ? null : this;

                if (IsDefinitionValid)
                {
                    UpdatePermissionsInfoMessage();
                    // state is the RevertMode that BeginSelect handed to BeginLoadItemDefinition.
                    BeginDelayedRevert((RevertMode)state);
                }
            }
        }

        private void BeginDelayedRevert(RevertMode revertMode)
        {
            //When the item is selected, we wait 300ms to see if the user is changing
            //the selection before reverting.
            DispatcherTimer delayedRead = new DispatcherTimer() { Interval = SelectDelay };
            // Each call gets its own one-shot timer that stops itself on the first tick. If A is
            // selected and then B within 300 ms, A's tick finds it deselected and only B is
            // refreshed.
            delayedRead.Tick += (a, b) =>
            {
                delayedRead.Stop();
                if (IsSelected)
                {
                    Revert(revertMode);
                }
            };
            delayedRead.Start();
        }

        /// <summary>
        /// An item is a child when this item provides exactly the bus type and link name the other
        /// item connects to. A node providing bus type X on link L adopts any item that connects to
        /// X on L, and the child's Parent is set to this node.
        /// </summary>
        public void AddItemIfChild(FoundItem item)
        {
            if (ProvidesBusType == item.ConnectsToBusType &&
                ProvidesLinkName == item.ConnectsToLinkName)
            {
                Children.Add(item);
                item.Parent = this;
            }
        }

        /// <summary>
        /// Walks the subtree depth-first, each parent before its own descendants, and adds every
        /// item not already in the list. It recurses even into children that were already present,
        /// so their descendants are still checked.
        /// </summary>
        public void AddChildrenToCollection(ICollection<FoundItem> list)
        {
            foreach (FoundItem child in Children)
            {
                if (!list.Contains(child))
                {
                    list.Add(child);
                }
                child.AddChildrenToCollection(list);
            }
        }

        #endregion

        #region "Busy indicator"

        /// <summary>
        /// The first call of an operation, when no command is active, resets IsTakingTooLong and
        /// progress and starts the one-second timer. Later calls only switch the command type and
        /// text, as when a refresh turns into a firmware progress bar. For an Unknown operation the
        /// text waits for the timer: a refresh done in 400 ms shows none, one still running at 1 s
        /// shows its text and the spinner.
        /// </summary>
        private void StartOperation(CommandType command, string commandText)
        {
            if (CurrentCommandType == CommandType.None)
            {
                IsTakingTooLong = false;
                OperationProgress = 0;
                _sysApiOperationTimer = new DispatcherTimer() { Interval = SysApiWaitThreshold };
                // The tick handler captures the text from the call that created the timer. It
                // fires once, stopping its timer before setting IsTakingTooLong, which also makes
                // the status visible.
                _sysApiOperationTimer.Tick += (sender, e) =>
                {
                    if (CurrentCommandType == CommandType.Unknown)
                    {
                        OperationStatus = commandText;
                    }
                    (sender as DispatcherTimer).Stop();
                    IsTakingTooLong = true;
                };
                _sysApiOperationTimer.Start();
            }
            CurrentCommandType = command;
            if (CurrentCommandType != CommandType.Unknown || IsTakingTooLong)
            {
                OperationStatus = commandText;
            }
            // CurrentCommandType doesn't notify on its own, so the indicator and Can* properties
            // are refreshed here.
            NotifyDependentProperties("CurrentCommandType");
        }

        /// <summary>
        /// Must follow a StartOperation, because it stops and discards the timer and a null timer
        /// throws here. Only a slow Unknown operation hides its status on stop; spinner and
        /// progress-bar operations leave ShouldShowOperationStatus unchanged. Resetting the command
        /// type and IsTakingTooLong re-enables saving and commands through the dependency table.
        /// </summary>
        private void StopOperation()
        {
            if (CurrentCommandType == CommandType.Unknown && IsTakingTooLong)
            {
                ShouldShowOperationStatus = false;
            }
            CurrentCommandType = CommandType.None;
            _sysApiOperationTimer.Stop();
            _sysApiOperationTimer = null;
            IsTakingTooLong = false;
            NotifyDependentProperties("CurrentCommandType");
        }

        #endregion

        /// <summary>
        /// Cascades through the pseudo-key registered in the static constructor, re-evaluating
        /// CanChangeSettings, CanSave and CanInvokeCommand, then refreshes the info message.
        /// </summary>
        public void NotifyPermissionsChanged()
        {
            NotifyDependentProperties(@"SysApiFramework.HasWritePermissions");
            UpdatePermissionsInfoMessage();
        }

        /// <summary>
        /// Looks only at whether the definition has at least one writable property. If it does, and
        /// the user can read but not write, the no-write-permissions message is shown; in every
        /// other case null is passed to ShowInfoMessage. With no definition loaded, nothing is
        /// shown.
        /// </summary>
        private void UpdatePermissionsInfoMessage()
        {
            if (ItemDefinition == null)
            {
                return;
            }

            string msg = null;
            foreach (PropertyDefinition definition in ItemDefinition.AllProperties)
            {
                if (definition.IsWritable)
                {
                    if (_hardwareModel.HasReadPermissions && !_hardwareModel.HasWritePermissions)
                    {
                        msg = StringLibrary.NoWritePermissionsMessage;
                    }
                    break;
                }
            }

            _hardwareModel.ShowInfoMessage(msg);
        }

        #region Refresh

        /// <summary>
        /// Acts only on the selected item. Without a valid definition it goes back through
        /// BeginSelect with DelayedReloadNoDim. Otherwise, if no operation is running, it starts an
        /// Unknown refresh and requests the item's properties with mode as the callback parameter.
        /// For firmware-updatable items it also polls firmware status, so an update already running
        /// shows as a progress bar. A revert requested while another operation runs starts nothing.
        /// </summary>
        public void Revert(RevertMode mode)
        {
            if (IsSelected)
            {
                if (!IsDefinitionValid)
                {
                    BeginSelect(RevertMode.DelayedReloadNoDim);
                }
                else if (!IsOperationInProgress)
                {
                    StartOperation(CommandType.Unknown, StringLibrary.Refreshing);
                    // Tells the firmware-not-in-progress callback that the refresh is still
                    // pending and should keep the Unknown indicator.
                    _isRefreshInProgress = true;
                    ExternalHostApp.Current.SysApiFramework.GetPropertiesOfItem(ItemUri, RevertCallback, mode);

                    if ((bool)Bag.GetPropertyOrDefault(AttributeTag.FirmwareSupportUpdate, false))
                    {
                        ExternalHostApp.Current.SysApiFramework.PollFirmwareStatus(ItemUri, CheckFirmwareUpdateInProgressCallback, CheckFirmwareUpdateNotInProgressCallback, null);
                    }
                }
            }
        }

        /// <summary>
        /// Known failures get specific warnings, and any other negative code is appended to the
        /// generic revert error. A positive code that isn't Ok skips the copy but still loads
        /// delayed properties and clears the warning.
        /// </summary>
        private void RevertCallback(SysPropertyBag bag, mxSysErrorCode result, object param)
        {
            PropertyBag newBag = new PropertyBag(bag);
            if (result == mxSysErrorCode.InvalidItemUriFormat)
            {
                _hardwareModel.ShowWarningMessage(StringLibrary.RevertError + "\n" + StringLibrary.TargetOffline);
            }
            else if (result == mxSysErrorCode.OperationTimeout)
            {
                _hardwareModel.ShowWarningMessage(StringLibrary.RevertError + "\n" + StringLibrary.OperationTimeout);
            }
            else if (result < mxSysErrorCode.Ok)
            {
                _hardwareModel.ShowWarningMessage(StringLibrary.RevertError + "\n" + result);
            }
            else
            {
                RevertMode mode = (RevertMode)param;

                if (result == mxSysErrorCode.Ok)
                {
                    if (mode == RevertMode.CopyMissing)
                    {
                        newBag.CopyTo(_bag, false /* don't overwrite existing */);

                        // The cached alias is dropped only if the user hasn't edited it, so an
                        // unsaved rename survives a CopyMissing revert.
                        if (!_bag.ChangedTags.Contains(AliasID))
                        {
                            _preferredAlias = null;
                            NotifyPropertyChanged("PreferredAlias");
                        }
                    }
                    else
                    {
                        // A full overwrite replaces local edits with the device's values;
                        // ClearChanges then unmarks every tag, so the item is no longer dirty.
                        newBag.CopyTo(_bag, true);
                        ClearChanges();
                        _preferredAlias = null;
                        NotifyPropertyChanged("PreferredAlias");
                    }
                }

                // DelayedReload fetches only the delayed tags the bag lacks. DelayedReloadNoDim
                // and CopyMissing refetch every delayed tag. Immediate and any other mode fetch
                // none.
                switch (mode)
                {
                    case RevertMode.DelayedReload:
                        LoadDelayedProperties(false);
                        break;
                    case RevertMode.DelayedReloadNoDim:
                    case RevertMode.CopyMissing:
                        LoadDelayedProperties(true);
                        break;
                    default:
                        break;
                }

                // CopyMissing keeps the current warning; every other mode clears it.
                if (mode != RevertMode.CopyMissing)
                {
                    _hardwareModel.ShowWarningMessage(null);
                }
            }

            _isRefreshInProgress = false;
            // A firmware poll may have switched the operation to a progress bar in the meantime.
            // In that case the refresh leaves the operation running for the firmware callbacks to
            // end.
            if (CurrentCommandType == CommandType.Unknown)
            {
                StopOperation();
            }
        }

        /// <summary>
        /// If the refresh is still active, StartOperation only switches its type and keeps the
        /// running timer. If it has already stopped, a new progress-bar operation begins.
        /// </summary>
        private void CheckFirmwareUpdateInProgressCallback(FirmwareUpdateStatus s, int percent, mxSysErrorCode result, object userParam)
        {
            StartOperation(CommandType.ProgressBar, StringLibrary.FirmwareUpdateInProgress);
        }

        /// <summary>
        /// While the refresh is pending, this re-asserts the Unknown refresh indicator, undoing any
        /// earlier switch to a progress bar. Otherwise it ends whatever command is running.
        /// </summary>
        private void CheckFirmwareUpdateNotInProgressCallback(FirmwareUpdateStatus s, string detailedResult, mxSysErrorCode result, object userParam)
        {
            if (_isRefreshInProgress)
            {
                StartOperation(CommandType.Unknown, StringLibrary.Refreshing);
            }
            else if (IsCommandRunning)
            {
                StopOperation();
            }

            // If the operation terminated, fire that event.  Also fire it if we failed with any result.
            if (result < mxSysErrorCode.Ok ||
                s == FirmwareUpdateStatus.Ok ||
                s == FirmwareUpdateStatus.AutoRestartRequired ||
                s == FirmwareUpdateStatus.OperationNotInProgress ||
                s == FirmwareUpdateStatus.Erased)
            {
                OnFirmwareUpdateCompleted(result, detailedResult, s);
            }
        }

        #endregion

        #region Test device commands

        /// <summary>
        /// Ignored while any command runs. The first DeleteItem call uses Default validation. Its
        /// result decides in PerformTestDeviceDeleteCallback which confirmation to show before a
        /// second DeleteItem call with the chosen mode.
        /// </summary>
        public void StartDelete()
        {
            if (IsCommandRunning)
            {
                return;
            }

            StartOperation(CommandType.Spinner, StringLibrary.DeleteInProgress);
            ExternalHostApp.Current.SysApiFramework.DeleteItem(ItemUri, DeleteValidationMode.Default, PerformTestDeviceDeleteCallback, null);
        }

        /// <summary>
        /// A dependency-confirmation result shows a two-option dialog; a non-negative result asks a
        /// plain yes or no and deletes with NoDependents. A negative result, or cancelling either
        /// dialog, goes straight to SysApiDeleteCompleteCallback (as UserCanceled when cancelled),
        /// so the spinner started in StartDelete is stopped on those paths too.
        /// </summary>
        private void PerformTestDeviceDeleteCallback(bool otherItemsAlsoDeleted, string detailedResult, mxSysErrorCode result, object userData)
        {
            if (result == mxSysErrorCode.ObjDepConfirmationRequired)
            {
                OptionsDialog dlg = new OptionsDialog
                {
                    Title = StringLibrary.DeleteItemText,
                    MainText = StringLibrary.VerifyDeleteDependencies,
                    SecondaryText = StringLibrary.VerifyDeleteDependenciesQuestion,
                    Option1Text = StringLibrary.DeleteAssociated,
                    Option2Text = StringLibrary.LeaveAssociated,
                    OKButtonText = StringLibrary.OKButtonText,
                    CancelButtonText = StringLibrary.CancelButtonText
                };

                dlg.Closed += (s, e) =>
                {
                    if (dlg.DialogResult == true)
                    {
                        // Option 1 deletes with Dependents; any other selected option uses
                        // OrphanAssociatedWithExclusiveChildren.
                        DeleteValidationMode deleteMode = dlg.SelectedOption == 1 ? DeleteValidationMode.Dependents : DeleteValidationMode.OrphanAssociatedWithExclusiveChildren;
                        ExternalHostApp.Current.SysApiFramework.DeleteItem(ItemUri, deleteMode, SysApiDeleteCompleteCallback, userData);
                    }
                    else
                    {
                        SysApiDeleteCompleteCallback(false, null, mxSysErrorCode.UserCanceled, userData);
                    }
                };
                dlg.Show();
            }
            else if (result >= mxSysErrorCode.Ok)
            {
                MessageBoxDialog dlg = new MessageBoxDialog
                {
                    Title = StringLibrary.DeleteItemText,
                    MainText = StringLibrary.VerifyDelete,
                    CancelButtonText = StringLibrary.NoButtonText,
                    OKButtonText = StringLibrary.YesButtonText
                };

                dlg.Closed += (s, e) =>
                {
                    // A true DialogResult and the OK button are both required; anything else
                    // counts as a cancel.
                    if (dlg.DialogResult == true && dlg.ClosedWithOKButton)
                    {
                        ExternalHostApp.Current.SysApiFramework.DeleteItem(ItemUri, DeleteValidationMode.NoDependents, SysApiDeleteCompleteCallback, userData);
                    }
                    else
                    {
                        SysApiDeleteCompleteCallback(false, null, mxSysErrorCode.UserCanceled, userData);
                    }
                };
                dlg.Show();
            }
            else
            {
                SysApiDeleteCompleteCallback(false, detailedResult, result, userData);
            }
        }

        /// <summary>
        /// Ok repopulates the hardware tree through the hardware model. A cancel hides the status
        /// text. Any other result shows the delete-failed text, plus the detail on a new line when
        /// there is one.
        /// </summary>
        private void SysApiDeleteCompleteCallback(bool otherItemsAlsoDeleted, string detailedResult, mxSysErrorCode result, object userData)
        {
            StopOperation();

            if (result == mxSysErrorCode.Ok)
            {
                _hardwareModel.PopulateIfReadPermissions();
            }
            else if (result == mxSysErrorCode.UserCanceled)
            {
                ShouldShowOperationStatus = false;
            }
            else
            {
                string msg = StringLibrary.DeleteFailed;
                if (!string.IsNullOrEmpty(detailedResult))
                {
                    msg = msg + "\n" + detailedResult;
                }
                _hardwareModel.ShowWarningMessage(msg);
            }
        }

        /// <summary>
        /// Ignored while a command runs. The result reaches callers only through
        /// DeviceResetCompleted, and with no detail text.
        /// </summary>
        public void StartDiagnosticReset()
        {
            if (IsCommandRunning)
            {
                return;
            }

            StartOperation(CommandType.Spinner, StringLibrary.ResetInProgress);
            ExternalHostApp.Current.SysApiFramework.PerformDeviceReset(ItemUri, 0, PerformDeviceResetCallback, null);
        }

        private void PerformDeviceResetCallback(mxSysErrorCode result, object userData)
        {
            StopOperation();
            OnDeviceResetCompleted(result, null);
        }

        /// <summary>
        /// Follows the reset pattern: a spinner, one framework call, then StopOperation and a
        /// completion event that carries the detailed results.
        /// </summary>
        public void StartDiagnosticSelfTest()
        {
            if (IsCommandRunning)
            {
                return;
            }

            StartOperation(CommandType.Spinner, StringLibrary.SelfTestInProgress);
            ExternalHostApp.Current.SysApiFramework.DiagnosticSelfTest(ItemUri, 0, DiagnosticSelfTestCallback, null);
        }

        private void DiagnosticSelfTestCallback(string detailedResults, mxSysErrorCode result, object userData)
        {
            StopOperation();
            OnSelfTestCompleted(result, detailedResults);
        }

        public void StartDiagnosticSelfCalibrate()
        {
            if (IsCommandRunning)
            {
                return;
            }

            StartOperation(CommandType.Spinner, StringLibrary.SelfCalibrateInProgress);
            ExternalHostApp.Current.SysApiFramework.DiagnosticSelfCalibrate(ItemUri, DiagnosticSelfCalibrateCallback, null);
        }

        /// <summary>
        /// On success the two calibration tags are refetched, so the last calibration time and
        /// temperature show the new values. The completion event fires for every result.
        /// </summary>
        private void DiagnosticSelfCalibrateCallback(string detailedResults, mxSysErrorCode result, object userData)
        {
            StopOperation();

            if (result == mxSysErrorCode.Ok)
            {
                LoadSpecificProperties(AttributeTag.CalIntLastTime, AttributeTag.CalIntLastTempC);
            }

            OnSelfCalibrateCompleted(result, detailedResults);
        }

        /// <summary>
        /// The requested version is kept in FirmwareInfo. If the framework reports a same or
        /// different version, OldFirmwareWarning_Closed can repeat the request with
        /// alwaysOverrideImage set.
        /// </summary>
        public void StartFirmwareVersionUpdate(string version, bool alwaysOverrideImage = false)
        {
            if (IsCommandRunning)
            {
                return;
            }

            StartOperation(CommandType.ProgressBar, StringLibrary.FirmwareUpdateInProgress);

            FirmwareInfo info = new FirmwareInfo { IsFirmwareUpdate = true, Version = version };
            ExternalHostApp.Current.SysApiFramework.UpdateFirmwareVersion(ItemUri, true, alwaysOverrideImage, version, SysApiFirmwareCallback, info);
        }

        /// <summary>
        /// Reads the whole file into memory before any operation starts. An empty file, or a single
        /// Read returning fewer bytes than the length, reports FirmwareNotAvailable with
        /// OperationNotInProgress through FirmwareUpdateCompleted. No operation is started then, so
        /// none needs stopping.
        /// </summary>
        public void StartFirmwareImageUpdate(FileInfo imageFile, bool alwaysOverrideImage = false)
        {
            if (IsCommandRunning)
            {
                return;
            }

            byte[] binaryFile = null;
            using (FileStream reader = imageFile.OpenRead())
            {
                bool succeeded = false;
                if (reader.Length != 0)
                {
                    binaryFile = new byte[reader.Length];
                    succeeded = reader.Read(binaryFile, 0, binaryFile.Length) == binaryFile.Length;
                }
                if (!succeeded)
                {
                    OnFirmwareUpdateCompleted(mxSysErrorCode.FirmwareNotAvailable, null, FirmwareUpdateStatus.OperationNotInProgress);
                    return;
                }
            }

            StartOperation(CommandType.ProgressBar, StringLibrary.FirmwareUpdateInProgress);

            FirmwareInfo info = new FirmwareInfo { IsFirmwareUpdate = true, ImageFile = imageFile };
            ExternalHostApp.Current.SysApiFramework.UpdateFirmwareImage(ItemUri, true, alwaysOverrideImage, imageFile.Name, binaryFile, SysApiFirmwareCallback, info);
        }

        /// <summary>
        /// Erase stores neither a version nor a file in FirmwareInfo, so a version warning after an
        /// erase leads to no retry in OldFirmwareWarning_Closed.
        /// </summary>
        public void StartFirmwareErase()
        {
            if (IsCommandRunning)
            {
                return;
            }

            StartOperation(CommandType.ProgressBar, StringLibrary.FirmwareEraseInProgress);

            FirmwareInfo info = new FirmwareInfo { IsFirmwareUpdate = false };
            ExternalHostApp.Current.SysApiFramework.EraseFirmware(ItemUri, true, SysApiFirmwareCallback, info);
        }

        /// <summary>
        /// Receives the first result of a firmware request. A same- or different-version result
        /// stops the operation and asks whether to continue, carrying the FirmwareInfo in the
        /// dialog's Tag. Ok starts polling, which reports through the progress and completion
        /// callbacks. Any other result completes at once, with Erased passed as the status.
        /// </summary>
        private void SysApiFirmwareCallback(mxSysErrorCode result, object userData)
        {
            if (result == mxSysErrorCode.SameFirmVersion || result == mxSysErrorCode.DifferentFirmVersion)
            {
                StopOperation();

                MessageBoxDialog warningDlg = new MessageBoxDialog
                {
                    Title = StringLibrary.UpdateFirmware,
                    MainText = result == mxSysErrorCode.SameFirmVersion ? StringLibrary.FirmwareSameVersion : StringLibrary.FirmwareOlderVersion,
                    SecondaryText = StringLibrary.VerifyContinue,
                    CancelButtonText = StringLibrary.NoButtonText,
                    OKButtonText = StringLibrary.YesButtonText,
                    Tag = userData
                };

                warningDlg.Closed += OldFirmwareWarning_Closed;
                warningDlg.Show();

            }
            else if (result == mxSysErrorCode.Ok)
            {
                ExternalHostApp.Current.SysApiFramework.PollFirmwareStatus(ItemUri, SysApiFirmwareProgressCallback, SysApiFirmwareCompleteCallback, userData);
            }
            else
            {
                SysApiFirmwareCompleteCallback(FirmwareUpdateStatus.Erased, null, result, userData);
            }
        }

        /// <summary>
        /// Version is checked before ImageFile, matching the Start method that created the info.
        /// Declining hides the status text left over from the stopped operation.
        /// </summary>
        private void OldFirmwareWarning_Closed(object sender, EventArgs e)
        {
            MessageBoxDialog warningDlg = (MessageBoxDialog)sender;
            if (warningDlg.DialogResult == true)
            {
                FirmwareInfo info = (FirmwareInfo)warningDlg.Tag;
                if (info.Version != null)
                {
                    StartFirmwareVersionUpdate(info.Version, true);
                }
                else if (info.ImageFile != null)
                {
                    StartFirmwareImageUpdate(info.ImageFile, true);
                }
            }
            else
            {
                ShouldShowOperationStatus = false;
            }
        }

        /// <summary>
        /// Each known stage maps to its own status text; unlisted stages fall back to the generic
        /// in-progress text. The percentage goes to OperationProgress unchanged.
        /// </summary>
        private void SysApiFirmwareProgressCallback(FirmwareUpdateStatus status, int percentage, mxSysErrorCode result, object userData)
        {
            OperationProgress = percentage;
            switch (status)
            {
                case FirmwareUpdateStatus.AutoRestartBeginning:
                    OperationStatus = StringLibrary.AutoRestartBeginning;
                    break;
                case FirmwareUpdateStatus.VerifyVersionInProgress:
                    OperationStatus = StringLibrary.VerifyFirmwareImage;
                    break;
                case FirmwareUpdateStatus.FlashImageInProgress:
                    OperationStatus = StringLibrary.FlashFirmwareImage;
                    break;
                case FirmwareUpdateStatus.AutoRestartInProgress:
                    OperationStatus = StringLibrary.WaitForFirmware;
                    break;
                default:
                    OperationStatus = StringLibrary.FirmwareUpdateInProgress;
                    break;
            }
        }

        /// <summary>
        /// OperationNotInProgress means nothing was done: its error code becomes
        /// FirmwareNotAvailable and the revision isn't refreshed. On a real success the
        /// FirmwareRevision tag is refetched. Whether the update or the erase event is raised
        /// depends on the FirmwareInfo that came with the request.
        /// </summary>
        private void SysApiFirmwareCompleteCallback(FirmwareUpdateStatus status, string detailedResult, mxSysErrorCode result, object userData)
        {
            StopOperation();

            bool firmwareCheck = (status == FirmwareUpdateStatus.OperationNotInProgress);

            if (result == mxSysErrorCode.Ok && !firmwareCheck)
            {
                // If Firmware Revision was updated, we have to get the bag again.
                AttributeTag[] tagArray = new AttributeTag[] { AttributeTag.FirmwareRevision };
                // Both arrays name only FirmwareRevision. The refresh ends in
                // LoadDelayedPropertiesCallback, which clears that tag's change flag.
                AttributeTagID[] argArray = new AttributeTagID[] { (AttributeTagID)AttributeTag.FirmwareRevision };
                ExternalHostApp.Current.SysApiFramework.PopulateOrRefreshProperties(Bag.ToSysPropertyBag(), LoadDelayedPropertiesCallback, tagArray, argArray);
            }

            bool forFirmwareUpdate = ((FirmwareInfo)userData).IsFirmwareUpdate;
            mxSysErrorCode errorCode = firmwareCheck ? mxSysErrorCode.FirmwareNotAvailable : result;
            if (forFirmwareUpdate)
            {
                OnFirmwareUpdateCompleted(errorCode, detailedResult, status);
            }
            else
            {
                OnEraseFirmwareCompleted(errorCode, detailedResult, status);
            }
        }

        /// <summary>
        /// Carries a firmware request through the asynchronous callbacks and the version-warning
        /// dialog. The Start methods set at most one of Version and ImageFile.
        /// </summary>
        private class FirmwareInfo
        {
            public bool IsFirmwareUpdate { get; set; }
            public string Version { get; set; }
            public FileInfo ImageFile { get; set; }
        }

        #endregion

        /// <summary>
        /// Collects the bag tags of delayed properties: all of them when refresh is true, otherwise
        /// only those missing from the bag. The rules engine's delayed tags are added in either
        /// case, and duplicates are removed. A tag already in the bag with refresh false is skipped
        /// unless a rule needs it. Requires a loaded definition, since Groups and ItemDefinition
        /// are read without null checks.
        /// </summary>
        private void LoadDelayedProperties(bool refresh)
        {
            // Delayed property groups need to be explicitly SysApi::GetBag()ed in order
            // for us to read their value
            var sysAttrs = (from g in Groups
                            from sg in g.Subgroups
                            from pvm in sg.Properties
                            from attr in pvm.ApplicableTags
                            where pvm.PropertyDefinition.IsDelayed &&
                                    (refresh || !Bag.ContainsProperty(attr))
                            select attr).Concat(ItemDefinition.DelayedRulesTags).Distinct().ToArray();

            // With an empty set nothing is requested, so NotifyDelayedLoaded isn't reached and the
            // loading flags stay as they are.
            if (sysAttrs.Length != 0)
            {
                LoadSpecificProperties(sysAttrs);
            }
        }
        
        /// <summary>
        /// Each tag is cast to AttributeTagID for the framework call. Self-calibration and
        /// LoadDelayedProperties both fetch through here.
        /// </summary>
        private void LoadSpecificProperties(params AttributeTag[] tagArray)
        {
            AttributeTagID[] argsArray = tagArray.Select(tag => (AttributeTagID)tag).ToArray();
            ExternalHostApp.Current.SysApiFramework.PopulateOrRefreshProperties(Bag.ToSysPropertyBag(), LoadDelayedPropertiesCallback, tagArray, argsArray);
        }

        /// <summary>
        /// Clears the change flags of the tags named by the callback parameter, so freshly fetched
        /// values don't count toward IsDirty, then ends the delayed-loading state.
        /// </summary>
        private void LoadDelayedPropertiesCallback(SysPropertyBag bag, mxSysErrorCode errorCode, object param)
        {
            ClearChanges((AttributeTag[])param);
            NotifyDelayedLoaded();
        }

        #region Save
        /// <summary>
        /// Does nothing unless there are edits and no operation is running. A changed alias is
        /// renamed first, with renameMode as user data, and the remaining changes are persisted
        /// from RenameCallback; otherwise changes are persisted at once. renameMode gathers flags
        /// as the rename dialogs call Save again.
        /// </summary>
        public void Save(RenameValidationMode renameMode = RenameValidationMode.NoRestrictions)
        {
            if (IsDirty && !IsOperationInProgress)
            {
                StartOperation(CommandType.Unknown, StringLibrary.Saving);

                if (_namePropertyDefinition != null)
                {
                    AttributeTag aliasTag = _namePropertyDefinition.GetSysAttrWithIndex(Bag);
                    if (Bag.ContainsProperty(aliasTag) && Bag.ChangedTags.Contains(aliasTag))
                    {
                        string alias = (string)Bag[aliasTag];
                        ExternalHostApp.Current.SysApiFramework.RenameAlias(ItemUri, alias, renameMode, RenameCallback, renameMode);
                        return;
                    }
                }
                ExternalHostApp.Current.SysApiFramework.PersistPropertyChanges(Bag.ToSysPropertyBag(), false /* don't commit */, PersistChangesCallback, null);
            }
        }

        /// <summary>
        /// A cancelled rename still persists the other changes. Syntax errors, timeouts and other
        /// negative codes become a rename error. A reserved name or a dependency conflict stops the
        /// operation and asks the user. Confirming calls Save again with an extra flag OR-ed into
        /// renameMode, so the earlier flags are kept on the retry.
        /// </summary>
        public void RenameCallback(bool conflictExisted, string conflictChangedURI, string itemChangedUri, mxSysErrorCode result, object userData)
        {
            RenameValidationMode renameMode = (RenameValidationMode)userData;

            string errorString = null;
            bool proceedToPersistCallback = false;

            switch (result)
            {
                case mxSysErrorCode.UserCanceled:
                    proceedToPersistCallback = true;
                    break;
                case mxSysErrorCode.NameSyntaxError:
                    errorString = StringLibrary.RenameError + "\n" + StringLibrary.NameSyntaxError;
                    break;
                case mxSysErrorCode.OperationTimeout:
                    errorString = StringLibrary.RenameError + "\n" + StringLibrary.OperationTimeout;
                    break;
                case mxSysErrorCode.ReservedServerName:
                    StopOperation();

                    MessageBoxDialog collisionDlg = new MessageBoxDialog
                    {
                        Title = StringLibrary.Rename,
                        MainText = StringLibrary.RenameCollisionPrompt,
                        OKButtonText = StringLibrary.YesButtonText,
                        NoButtonText = StringLibrary.NoButtonText
                    };

                    collisionDlg.Closed += (s, e) =>
                    {
                        // Only a true DialogResult with the OK button retries. Anything else
                        // leaves the edits unsaved, and the operation is already stopped.
                        if (collisionDlg.DialogResult == true && collisionDlg.ClosedWithOKButton)
                        {
                            Save(renameMode | RenameValidationMode.RemoteConnectionWarning);
                        }
                    };
                    collisionDlg.Show();
                    return;
                case mxSysErrorCode.ObjDepConfirmationRequired:
                    StopOperation();

                    MessageBoxDialog dependenciesDlg = new MessageBoxDialog
                    {
                        Title = StringLibrary.Rename,
                        MainText = StringLibrary.RenameDependenciesPrompt,
                        OKButtonText = StringLibrary.YesButtonText,
                        NoButtonText = StringLibrary.NoButtonText,
                        CancelButtonText = StringLibrary.CancelButtonText
                    };

                    dependenciesDlg.Closed += (s, e) =>
                    {
                        if (dependenciesDlg.DialogResult == true)
                        {
                            // Any true DialogResult saves: closing with OK picks Dependents, any
                            // other close picks AllowOrphanedChildren.
                            RenameValidationMode xmlMode =
                                dependenciesDlg.ClosedWithOKButton
                                    ? RenameValidationMode.Dependents
                                    : RenameValidationMode.AllowOrphanedChildren;
                            Save(renameMode | xmlMode);
                        }
                    };
                    dependenciesDlg.Show();
                    return;
                default:
                    if (result >= mxSysErrorCode.Ok)
                    {
                        // The URI returned by the rename is applied, which raises ItemUriChanged.
                        // The URI and alias tags then stop counting as changes, and the alias
                        // cache is dropped so the saved name shows.
                        ItemUri = itemChangedUri;
                        Bag.SetPropertyChanged(AttributeTag.ItemURI, false);

                        Bag.SetPropertyChanged(_namePropertyDefinition.GetSysAttrWithIndex(Bag), false);
                        _preferredAlias = null;
                        UpdateIsDirty();
                        NotifyPropertyChanged("PreferredAlias");
                        proceedToPersistCallback = true;
                    }
                    else
                    {
                        errorString = StringLibrary.RenameError;
                    }
                    break;
            }

            // Persisting continues only while something is still dirty. Otherwise the save ends
            // here: errorString is shown, null when there was no error, and a clean Ok refreshes
            // from the device.
            if (proceedToPersistCallback && IsDirty)
            {
                ExternalHostApp.Current.SysApiFramework.PersistPropertyChanges(Bag.ToSysPropertyBag(), false /* don't commit */, PersistChangesCallback, null);
            }
            else
            {
                _hardwareModel.ShowWarningMessage(errorString);
                StopOperation();

                if (string.IsNullOrEmpty(errorString) && result == mxSysErrorCode.Ok)
                {
                    Revert(RevertMode.Immediate);
                }
            }
        }

        /// <summary>
        /// On Ok, a restart notice and the detail text are joined by a newline; with neither, the
        /// item is reverted at once to show the stored values. When there is a notice the revert is
        /// skipped, because RevertCallback would clear the warning shown at the end. IsDirty and
        /// the alias are re-notified instead. Failures prefer the detail text, then a timeout
        /// message, then the generic error.
        /// </summary>
        private void PersistChangesCallback(bool requiresRestart, string detailedResult, mxSysErrorCode result, object userData)
        {
            StopOperation();

            string errorString = null;
            if (result.Equals(mxSysErrorCode.Ok))
            {
                if (requiresRestart)
                {
                    errorString = StringLibrary.RestartRequired;
                }
                if (!string.IsNullOrEmpty(detailedResult))
                {
                    if (!string.IsNullOrEmpty(errorString))
                    {
                        errorString += "\n";
                    }
                    errorString += detailedResult;
                }

                if (string.IsNullOrEmpty(errorString))
                {
                    Revert(RevertMode.Immediate);
                }
                else
                {
                    UpdateIsDirty();
                    _preferredAlias = null;
                    NotifyPropertyChanged("PreferredAlias");
                }
            }
            else if (!string.IsNullOrEmpty(detailedResult))
            {
                errorString = StringLibrary.ChangePropertiesError + "\n" + detailedResult;
            }
            else if (result == mxSysErrorCode.OperationTimeout)
            {
                errorString = StringLibrary.ChangePropertiesError + "\n" + StringLibrary.OperationTimeout;
            }
            else
            {
                errorString = StringLibrary.ChangePropertiesError;
            }

            _hardwareModel.ShowWarningMessage(errorString);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by the ItemUri setter after the bag holds the new URI.
        /// </summary>
        public event EventHandler<UriChangedEventArgs> ItemUriChanged;

        protected virtual void OnItemUriChanged(string oldUri, string newUri)
        {
            if (ItemUriChanged != null)
            {
                ItemUriChanged(this, new UriChangedEventArgs(oldUri, newUri));
            }
        }

        public event EventHandler<CommandCompletedEventArgs> SelfTestCompleted;

        protected virtual void OnSelfTestCompleted(mxSysErrorCode errorCode, string detailedResults)
        {
            if (SelfTestCompleted != null)
            {
                // Error codes reach subscribers as int; the diagnostic events carry no firmware
                // status.
                SelfTestCompleted(this, new CommandCompletedEventArgs((int)errorCode, detailedResults, null));
            }
        }

        public event EventHandler<CommandCompletedEventArgs> DeviceResetCompleted;

        protected virtual void OnDeviceResetCompleted(mxSysErrorCode errorCode, string detailedResults)
        {
            if (DeviceResetCompleted != null)
            {
                DeviceResetCompleted(this, new CommandCompletedEventArgs((int)errorCode, detailedResults, null));
            }
        }

        public event EventHandler<CommandCompletedEventArgs> SelfCalibrateCompleted;

        protected virtual void OnSelfCalibrateCompleted(mxSysErrorCode errorCode, string detailedResults)
        {
            if (SelfCalibrateCompleted != null)
            {
                SelfCalibrateCompleted(this, new CommandCompletedEventArgs((int)errorCode, detailedResults, null));
            }
        }
        
        public event EventHandler<CommandCompletedEventArgs> FirmwareUpdateCompleted;

        protected virtual void OnFirmwareUpdateCompleted(mxSysErrorCode errorCode, string detailedResults, FirmwareUpdateStatus firmwareStatus)
        {
            if (FirmwareUpdateCompleted != null)
            {
                // Unlike the diagnostic events, the firmware events also carry the
                // FirmwareUpdateStatus from the poll or from the failed file read.
                FirmwareUpdateCompleted(this, new CommandCompletedEventArgs((int)errorCode, detailedResults, firmwareStatus));
            }
        }

        public event EventHandler<CommandCompletedEventArgs> EraseFirmwareCompleted;

        protected virtual void OnEraseFirmwareCompleted(mxSysErrorCode errorCode, string detailedResults, FirmwareUpdateStatus firmwareStatus)
        {
            if (EraseFirmwareCompleted != null)
            {
                EraseFirmwareCompleted(this, new CommandCompletedEventArgs((int)errorCode, detailedResults, firmwareStatus));
            }
        }

        #endregion

        /// <summary>
        /// Ordinal, case-insensitive containment. An empty b matches any a, and a null b throws
        /// from IndexOf.
        /// </summary>
        private static bool StringContains(string a, string b)
        {
            return a.IndexOf(b, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
