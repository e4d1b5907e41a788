/*
 * Wraps one hardware item, reached through the IUixmlItem COM interface, as a WPF-bindable view
 * model. It copies the item's native property bag into a managed PropertyBag and parses the item's
 * UIXML description into an ItemDefinition with group view models and a rules engine. It also
 * turns operation results into status and warning text. Refresh pulls a new bag and re-parses the
 * description only when its SHA-256 hash changes, and bag events then drive rule refreshes, dirty
 * tracking and change notifications. StartOperation and EndOperation share CurrentCommandType and
 * _currentOperation, and change notifications cascade through a static map of dependent property
 * names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Threading;

using NationalInstruments.Config;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.Uixml;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    public class FoundItem : INotifyPropertyChanged
    {
        /// <summary>
        /// One second: StartBackgroundOperation shows a Refreshing or Saving status only if a
        /// background operation is still running after this delay.
        /// </summary>
        private static readonly TimeSpan SysApiWaitThreshold = new TimeSpan(0, 0, 0, 1);

        /// <summary>
        /// Maps a property name to the names that must be re-notified when it changes. It is filled
        /// once by the static constructor through SetDependency and read by
        /// NotifyDependentProperties.
        /// </summary>
        private static Dictionary<string, List<string>> PropertyDependencies = new Dictionary<string, List<string>>();

        /// <summary>
        /// Hash calculator used to determine if two ItemDefinition(s) are actually different.
        /// </summary>
        private static readonly System.Security.Cryptography.SHA256 HashCalculator = System.Security.Cryptography.SHA256.Create();

        /// <summary>
        /// This is a magic tag that gets sucked into the item's attribute bag at exit of each configuration
        /// dialog. Hide it from the user.
        /// </summary>
        private static readonly AttributeTag InternalMaxGuidAttr = (AttributeTag)0x0D000000;
        /// <summary>
        /// Also removed from each fetched bag by UpdatePropertyBag. Like InternalMaxGuidAttr, its
        /// add and remove events are not counted by Bag_ContentsAddedOrRemoved.
        /// </summary>
        private static readonly AttributeTag InternalCalDataPendingAttr = (AttributeTag)0x0D001000;

        /// <summary>
        /// DoNotSaveBag and FirmwareUpToDate share the value 1 but are tested in different places:
        /// the first by EndOperation and SaveComplete, the second only by DisplayFirmwareResults.
        /// </summary>
        private const int DoNotSaveBag = 1;
        private const int FirmwareUpToDate = 1;
        /// <summary>
        /// Result codes compared against ViewOperationResult.ErrorCode.
        /// DisplaySysApiOperationResults treats any negative code as a failure, and
        /// DisplayRefreshResults prints any unlisted negative code.
        /// </summary>
        private const int GeneralFailure = -2147467259;
        private const int TimeoutError = -2147220448;
        private const int ItemRemovedError = -2147220621;
        private const int ItemRemovedByPeerError = -2147220619;
        private const int CannotContactWebServerError = -2147220620;
        private const int UnauthorizedError = -2147220611;
        private const int WrongFirmwareItemError = -2147220602;
        private const int FirmwareImageNotFoundError = -2147220601;
        private const int FirmwareVersionNotFoundError = -2147220600;
        private const int FirmwareDowngradeError = -2147220599;
        private const int FirmwareReadFailError = -2147220590;
        private const int ItemConfigurationUnchanged = -2147220594;
        private const int NoChangesToSave = -2147220607;
        private const int NameCollisionError = -2147220613;
        private const int InvalidNameSyntaxError = -2147220614;

        private PropertyBag _bag;
        private XmlItemManager _xmlItemManager;
        private bool _isLocalSystem = false;
        /// <summary>
        /// Stays null until it is computed. For the local system it comes from ItemUI through
        /// UpdateIPAddresses; for other items the IPAddresses getter builds it once from the bag's
        /// TCP tags.
        /// </summary>
        private List<IPAddressWithType> _ipAddresses = null;
        private ItemDefinition _itemDefinition = null;
        private RulesEngine _rulesEngine = null;
        private List<GroupViewModel> _groups = null;
        private SysApiPropertyGroupManager _propertyManager = null;
        private PropertyDefinition _namePropertyDefinition = null;
        /// <summary>
        /// Counts toward IsDirty alongside the changed bag tags.
        /// </summary>
        private bool _bagNeedsUIChanges = false;
        private string _operationStatus;
        private string _operationStatusImage;
        /// <summary>
        /// Set when the one-second timer of a background operation fires. EndOperation uses it to
        /// clear the status text that the timer put up.
        /// </summary>
        private bool _isTakingTooLong = false;
        /// <summary>
        /// Created by CreateCustomPropertyModel for the IP addresses property; UpdateIPAddresses
        /// pushes new address lists into it.
        /// </summary>
        private IPAddressPropertyModel _ipAddressModel = null;
        private string _warningMessage;
        private string _infoMessage;
        private bool _canRead = false;

        /// <summary>
        /// Remembers the pending firmware request so that HandleFirmwareVersionWarning can repeat
        /// it with overwrite. It is null when no request is pending.
        /// </summary>
        private FirmwareInfo _firmwareInfo;
        /// <summary>
        /// The operation started last. EndOperation resets it to None only when the finishing
        /// result carries the same command.
        /// </summary>
        private ItemOperation _currentOperation = ItemOperation.None;
        /// <summary>
        /// SHA-256 of the last successfully parsed UIXML text. A null value forces the next
        /// UpdateItemDefinitionIfNewer to parse.
        /// </summary>
        private byte[] _itemDefHash;
        /// <summary>
        /// Reads the service count from NumberOfServices and checks the consecutive tags starting
        /// at ServiceType0; for example, a count of 2 checks ServiceType0 and ServiceType0 + 1. A
        /// bag without the count tag returns false.
        /// </summary>
        public static bool BagHasService(PropertyBag bag, ServiceType service)
        {

            int numberOfServices = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfServices, 0);
            for (int i = 0; i < numberOfServices; ++i)
            {
                // The enum value is converted through uint to SysProperty so that it compares
                // against the stored tag value.
                if (bag[AttributeTag.ServiceType0 + i] == (SysProperty)(uint)service)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Records what a firmware request asked for: a version, an image file, or neither for an
        /// erase.
        /// </summary>
        private class FirmwareInfo
        {
            public bool IsFirmwareUpdate
            {
                get;
                set;
            }

            public string Version
            {
                get;
                set;
            }

            public FileInfo ImageFile
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Created lazily by the ChildTable getter, and updated by Refresh once it exists.
        /// </summary>
        private ChildTableViewModel _childTable;

        /// <summary>
        /// Registers notification cascades. A change to SimulatedVirtual or PresentStatus
        /// re-notifies Status, and a change to ShouldShowOperationStatus, ShouldShowSpinner or
        /// PresentStatus re-notifies CanBeginCommand.
        /// </summary>
        static FoundItem()
        {
            SetDependency("Status", "SimulatedVirtual", "PresentStatus");
            SetDependency("CanBeginCommand", "ShouldShowOperationStatus", "ShouldShowSpinner", "PresentStatus");
        }

        /// <summary>
        /// Builds the reverse map by appending propertyName under each dependency, so after the
        /// static constructor PresentStatus maps to Status, then CanBeginCommand. Registering the
        /// same pair twice adds a duplicate entry, which causes a duplicate notification.
        /// </summary>
        private static void SetDependency(string propertyName, params string[] dependencies)
        {
            foreach (string dependency in dependencies)
            {
                List<string> dependencyList;
                if (!PropertyDependencies.TryGetValue(dependency, out dependencyList))
                {
                    dependencyList = new List<string>();
                    PropertyDependencies[dependency] = dependencyList;
                }
                dependencyList.Add(propertyName);
            }
        }

        /// <summary>
        /// The bag is filled before it is assigned to Bag, so the handlers that the Bag setter
        /// attaches do not see the initial fill. _isLocalSystem must be set before
        /// UpdateIPAddresses, which reads it. LoadingDelayed starts true, so the first parse leaves
        /// loading delayed until NotifyDelayedLoaded runs.
        /// </summary>
        public FoundItem(IUixmlItem itemUI)
        {
            LoadingDelayed = true;

            ItemUI = itemUI;

            var bag = new PropertyBag();
            UpdatePropertyBag(bag, true);
            Bag = bag;

            _isLocalSystem = BagHasService(Bag, ServiceType.LocalSystem);

            // The XML item manager is used to load eagerly cached XML and items not found in the SysAPI bag.
            _xmlItemManager = new XmlItemManager("localhost"
                                                , null                                                  // No need for an XML retrieval strategy, as we'll always have cached item XML.
                                                , new NationalInstruments.Internal.Uixml.RegistryLaunchStrategy()); // We have to identify ourselves for the registry strategy to work.

            _xmlItemManager.AddBlacklistedActionId(ItemXmlConstants.DiagnosticSelfCalCommandID);

            _canRead = true;

            UpdateIPAddresses();

            UpdateItemDefinitionIfNewer();
        }

        // Queries the item for it's UIXML description. If the UIXML description has changed, use it to
        // create a new UixmlItem and set ItemDefinition.
        private void UpdateItemDefinitionIfNewer()
        {
            try
            {
                string itemDefinitionXml = ItemUI.SerializeItemDefinition();
                // Comparing hashes lets a refresh skip re-parsing when the text is unchanged. The
                // hash is stored only after the parse succeeds, so a COMException from the parse
                // keeps the old hash and the next call tries again.
                byte[] itemDefHash = HashCalculator.ComputeHash(Encoding.UTF8.GetBytes(itemDefinitionXml));

                // If the item has a brand new UIXML description, we need to create a new UixmlItem and set the ItemDefinition property.
                if (_itemDefHash == null || !_itemDefHash.SequenceEqual(itemDefHash))
                {
                    ItemDefinition = _xmlItemManager.ParseMergedItem(Bag, itemDefinitionXml);
                    // If we are displaying the initial UI, there is no delayed loading.
                    if (_currentOperation == ItemOperation.None && !LoadingDelayed)
                    {
                        // Outside any operation, once initial loading is finished, the new groups
                        // are marked loaded at once.
                        NotifyDelayedLoaded();
                    }
                    else
                    {
                        // During an operation, or before the first refresh result, the new groups
                        // keep their delayed flag until DisplayRefreshResults calls
                        // NotifyDelayedLoaded.
                        LoadingDelayed = true;
                    }
                    _itemDefHash = itemDefHash;
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                WarningMessage = StringLibrary.UixmlLoadError;
            }
        }

        /// <summary>
        /// Derives CanRead and InfoMessage from the permission string by case-sensitive substring
        /// search. For example, a string holding SetSystemConfiguration but not
        /// GetSystemConfiguration gives CanRead false. All exceptions are swallowed, so a failed
        /// query keeps the earlier message.
        /// </summary>
        internal void UpdatePermissions()
        {
            try
            {
                string infoMessage = null;

                string permissions = ItemUI.GetPermissions();
                CanRead = !string.IsNullOrEmpty(permissions) && permissions.Contains("GetSystemConfiguration");

                // If the user can't read this item or at least one property is writable and not the user doesn't have permissions to set,
                // display the appropriate info message.
                if (!CanRead)
                {
                    infoMessage = StringLibrary.NoReadPermissionsMessage;
                }
                else if (!permissions.Contains("SetSystemConfiguration") && ItemDefinition != null)
                {
                    // A readable item without the set permission gets the login hint only when its
                    // definition has at least one writable property.
                    foreach (PropertyDefinition propertyDefinition in ItemDefinition.AllProperties)
                    {
                        if (propertyDefinition.IsWritable)
                        {
                            infoMessage = StringLibrary.LoginRequiredMessage;
                            break;
                        }
                    }
                }

                InfoMessage = infoMessage;
            }
            catch (NotImplementedException)
            {
            }
            catch (Exception)
            {
            }
        }

        // This should get called when an item is removed (either from the UI tree or the massive SysAPI tree), so we can dispose of the managed resources.
        public void UnloadItem()
        {
            // Dispose of the COM! object before we remove our reference to it.
            if (ItemUI != null)
            {
                Marshal.ReleaseComObject(ItemUI);
            }

            ItemUI = null;
            // Setting Bag to null detaches the bag event handlers. After this point, members that
            // read Bag or ItemUI can no longer be used.
            Bag = null;
            _childTable = null;
            _xmlItemManager = null;
            // Clearing the definition disposes the property manager, and clearing the hash makes a
            // later parse run unconditionally.
            ItemDefinition = null;
            _itemDefHash = null;
        }

        /// <summary>
        /// Only the local system asks ItemUI for its addresses; other items keep the list that the
        /// IPAddresses getter built from the bag. Either way, the model made by
        /// CreateCustomPropertyModel, if there is one, receives the current list.
        /// </summary>
        public void UpdateIPAddresses()
        {
            if (IsLocalSystem)
            {
                IPAddresses = ParseIPAddresses(ItemUI.GetIPAddresses());
            }

            if (_ipAddressModel != null)
            {
                _ipAddressModel.UpdateIPAddresses(IPAddresses);
            }
        }

        /// <summary>
        /// Expects lines separated by newline characters, each written as address;type with the
        /// type as an unsigned number. For example, "addrA;2\naddrB;2" yields two entries of
        /// AdapterType 2, while a line with one or three parts is skipped. A non-numeric type makes
        /// Convert.ToUInt32 throw here, and null or empty input gives an empty list.
        /// </summary>
        private List<IPAddressWithType> ParseIPAddresses(string addrString)
        {
            List<IPAddressWithType> ipAddresses = new List<IPAddressWithType>();

            if (!string.IsNullOrEmpty(addrString))
            {
                foreach (string addrLine in addrString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] addrParts = addrLine.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (addrParts.Length == 2)
                    {
                        uint adapterType = Convert.ToUInt32(addrParts[1]);
                        ipAddresses.Add(new IPAddressWithType() { IPAddress = addrParts[0], Type = (AdapterType)adapterType });
                    }
                }
            }

            return ipAddresses;
        }

        /// <summary>
        /// Moves the three event subscriptions from the old bag to the new one, so only the current
        /// bag drives rule refreshes and notifications. Assigning null only detaches them.
        /// </summary>
        public PropertyBag Bag
        {
            get { return _bag; }
            private set
            {
                if (_bag != null)
                {
                    _bag.PropertyChanged -= this.Bag_ContentsChanged;
                    _bag.PropertyAdded -= this.Bag_ContentsAddedOrRemoved;
                    _bag.PropertyRemoved -= this.Bag_ContentsAddedOrRemoved;
                }
                _bag = value;
                if (_bag != null)
                {
                    _bag.PropertyChanged += this.Bag_ContentsChanged;
                    _bag.PropertyAdded += this.Bag_ContentsAddedOrRemoved;
                    _bag.PropertyRemoved += this.Bag_ContentsAddedOrRemoved;
                }
            }
        }

        /// <summary>
        /// A new definition gets a fresh SysApiPropertyGroupManager over the current Bag, then
        /// group view models, then a RulesEngine. This order matters because the RulesEngine setter
        /// evaluates rules against Groups. Any existing property manager is disposed first, null
        /// clears every derived object, and assigning the same instance does nothing.
        /// </summary>
        public ItemDefinition ItemDefinition
        {
            get { return _itemDefinition; }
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

                    Groups = null;
                    RulesEngine = null;
                }
                else
                {
                    _itemDefinition = value;
                    _propertyManager = new SysApiPropertyGroupManager(Bag);

                    // The query runs at ToList. Each GroupViewModel receives
                    // CreateCustomPropertyModel as its factory, and that method records the name
                    // definition and the IP model when it is called.
                    var groups = from g in _itemDefinition.PropertyGroups
                                 select new GroupViewModel(Bag, g, _propertyManager, CreateCustomPropertyModel);
                    Groups = groups.ToList();

                    this.RulesEngine = new RulesEngine(_itemDefinition.Rules);

                    // Runs after the new definition is stored because it scans
                    // ItemDefinition.AllProperties for writable entries.
                    UpdatePermissions();
                }

                // Re-notifies only the names registered as depending on ItemDefinition; no
                // PropertyChanged is raised for ItemDefinition itself.
                NotifyDependentProperties("ItemDefinition");
            }
        }

        /// <summary>
        /// Returns null to let the caller use its default model. The name property keeps the
        /// default textbox but is remembered for the rename in Save. Properties with no SysAttr get
        /// a custom model only for the IP addresses and status IDs; any other such ID gets null.
        /// </summary>
        SimplePropertyModel CreateCustomPropertyModel(PropertyDefinition definition, SysApiPropertyGroupManager manager)
        {
            SimplePropertyModel model = null;

            if (definition.ID == NationalInstruments.Internal.Uixml.ItemXmlConstants.NamePropertyID)
            {
                _namePropertyDefinition = definition;

                // Create no custom model, as we want the default textbox so users can modify the name.
            }
            else if (definition.SysAttr == AttributeTag.None)
            {
                if (definition.ID == NationalInstruments.Internal.Uixml.ItemXmlConstants.IPAddressesPropertyID)
                {
                    model = _ipAddressModel = new IPAddressPropertyModel(IPAddresses);
                }
                else if (definition.ID == NationalInstruments.Internal.Uixml.ItemXmlConstants.StatusPropertyID)
                {
                    model = new ItemStatusPropertyModel(this);
                }
            }
            return model;
        }

        /// <summary>
        /// A new non-null engine evaluates its rules at once against the current Groups and Bag.
        /// Bag_ContentsChanged repeats that evaluation on every bag change.
        /// </summary>
        public RulesEngine RulesEngine
        {
            get { return _rulesEngine; }
            set
            {
                if (_rulesEngine != value)
                {
                    _rulesEngine = value;
                    if (_rulesEngine != null)
                    {
                        _rulesEngine.RefreshRules(this.Groups, null, this.Bag);
                    }
                }
            }
        }

        public List<GroupViewModel> Groups
        {
            get { return _groups; }
            private set
            {
                _groups = value;
                NotifyPropertyChanged("Groups");
            }
        }

        /// <summary>
        /// True when any bag tag is marked changed or BagNeedsUIChanges is set.
        /// </summary>
        public bool IsDirty
        { get { return Bag.ChangedTags.Count() > 0 || BagNeedsUIChanges; } }

        /// <summary>
        /// TRUE if properties were added to or removed from the bag since the last refresh.
        /// </summary>
        private bool _bagContentsAddedOrRemoved = false;
        /// <summary>
        /// True from construction until NotifyDelayedLoaded runs with non-null Groups. It is set
        /// again when a new definition arrives during an operation or before loading has finished.
        /// </summary>
        public bool LoadingDelayed { get; private set; }

        public bool IsLocalSystem
        {
            get { return _isLocalSystem; }
        }

        public List<IPAddressWithType> IPAddresses
        {
            // For items other than the local system, the list is built on first read from
            // TcpNumberOfAddr and the consecutive tags starting at TcpAddrIP0, all with
            // AdapterType None; a count of 2 reads TcpAddrIP0 and TcpAddrIP0 + 1. If the count tag
            // is missing, the result stays null and is tried again on the next read.
            get
            {
                if (_ipAddresses == null && !IsLocalSystem)
                {
                    if (Bag.ContainsProperty(AttributeTag.TcpNumberOfAddr))
                    {
                        _ipAddresses = new List<IPAddressWithType>();

                        int numAddresses = (int)Bag[AttributeTag.TcpNumberOfAddr];
                        for (int i = 0; i < numAddresses; ++i)
                        {
                            string address = (string)Bag[AttributeTag.TcpAddrIP0 + i];
                            _ipAddresses.Add(new IPAddressWithType() { IPAddress = address, Type = AdapterType.None});
                        }
                    }
                }

                return _ipAddresses;
            }
            // Only the local system may assign the list, because other items derive theirs from
            // the bag.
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
            // A missing status tag counts as Present, so the item reports Present.
            get { return (IsPresentStatus)(int)Bag.GetPropertyOrDefault(AttributeTag.IsPresentStatus, (int)IsPresentStatus.Present); }
        }

        public bool SimulatedVirtual
        {
            get { return (bool)Bag.GetPropertyOrDefault(AttributeTag.SimulatedVirtual, false); }
        }

        /// <summary>
        /// SimulatedVirtual wins over the present status, so a simulated item that is NotPresent
        /// still reports Simulated. Present-status values other than the three named ones map to
        /// Unknown.
        /// </summary>
        public ItemStatus Status
        {
            get
            {
                if (SimulatedVirtual)
                {
                    return ItemStatus.Simulated;
                }
                else
                {
                    if (PresentStatus == IsPresentStatus.Present)
                    {
                        return ItemStatus.Present;
                    }
                    else if (PresentStatus == IsPresentStatus.NotPresent)
                    {
                        return ItemStatus.NotPresent;
                    }
                    else if (PresentStatus == IsPresentStatus.Initializing)
                    {
                        return ItemStatus.Initializing;
                    }
                    else
                    {
                        return ItemStatus.Unknown;
                    }
                }
            }
        }

        public bool SupportsDelete
        {
            get { return (bool)Bag.GetPropertyOrDefault(AttributeTag.SupportItemDelete, false); }
        }

        public bool SupportsFirmwareUpdate
        {
            get { return (bool)Bag.GetPropertyOrDefault(AttributeTag.FirmwareSupportUpdate, false); }
        }

        public string CurrentFirmwareVersion
        {
            get { return (string)Bag.GetPropertyOrDefault(AttributeTag.FirmwareRevision, (string)null); }
        }

        /// <summary>
        /// Builds a new list on every read. A missing count gives an empty list, and a count of 3
        /// reads FirmwareAvailVer0 through FirmwareAvailVer0 + 2.
        /// </summary>
        public List<string> AvailableFirmwareVersions
        {
            get
            {
                List<string> versions = new List<string>();

                var count = (int)Bag.GetPropertyOrDefault(AttributeTag.FirmwareAvailVerCount, 0);
                for (var i = 0; i < count; ++i)
                {
                    var version = (string)Bag[AttributeTag.FirmwareAvailVer0 + i];
                    versions.Add(version);
                }

                return versions;
            }
        }

        /// <summary>
        /// Returns null when the pattern is missing or empty. Otherwise the pattern is split on
        /// semicolons with empty parts kept, so "*.a;*.b" gives two entries and "*.a;" gives two
        /// with the second one empty.
        /// </summary>
        public string[] FirmwareImageExtensions
        {
            get
            {
                string pattern = (string)Bag.GetPropertyOrDefault(AttributeTag.FirmwareFilePattern, (string)null);
                if (String.IsNullOrEmpty(pattern))
                    return null;
                else
                    return pattern.Split(';');
            }
        }

        public string OperationStatusImage
        {
            get { return _operationStatusImage; }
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
        /// Current operation being performed on the managed device.
        /// </summary>
        private CommandType CurrentCommandType
        {
            get;
            set;
        }

        /// <summary>
        /// UpdateIsDirty runs only when the value actually flips, so repeated assignments do not
        /// call into ItemUI.
        /// </summary>
        internal bool BagNeedsUIChanges
        {
            get { return _bagNeedsUIChanges; }
            set
            {
                if (_bagNeedsUIChanges != value)
                {
                    _bagNeedsUIChanges = value;
                    UpdateIsDirty();
                }
            }
        }

        public IUixmlItem ItemUI
        {
            get;
            set;
        }

        public bool CanRead
        {
            get { return _canRead; }
            set
            {
                if (_canRead != value)
                {
                    _canRead = value;
                    NotifyPropertyChanged("CanRead");
                }
            }
        }



        /// <summary>
        /// A non-empty warning clears OperationStatus, and a non-empty status clears
        /// WarningMessage. The exchange stops after one step because the clearing side receives
        /// null, and null clears nothing further. ShouldShowWarningMessage follows the incoming
        /// value and is notified on every assignment.
        /// </summary>
        public string WarningMessage
        {
            get { return _warningMessage; }
            set
            {
                if (this._warningMessage != value)
                {
                    if (value != null)
                    {
                        this._warningMessage = value;
                    }
                    NotifyPropertyChanged("WarningMessage");
                }

                // If there is a current operation status, clear it.
                if (value != null && value.Length > 0)
                {
                    OperationStatus = null;
                }

                ShouldShowWarningMessage = !string.IsNullOrEmpty(value);
                NotifyPropertyChanged("ShouldShowWarningMessage");
            }
        }

        public bool ShouldShowWarningMessage { get; set; }

        /// <summary>
        /// ShouldShowInfoMessage follows the incoming value, so null or empty hides the message
        /// area; UpdatePermissions assigns null when no hint applies.
        /// </summary>
        public string InfoMessage
        {
            get { return _infoMessage; }
            set
            {
                // If the new info message is different than the old, update dependent property values.
                if (this._infoMessage != value)
                {
                    if (value != null)
                    {
                        this._infoMessage = value;
                    }
                    NotifyPropertyChanged("InfoMessage");
                }

                ShouldShowInfoMessage = !string.IsNullOrEmpty(value);
                NotifyPropertyChanged("ShouldShowInfoMessage");
            }
        }

        public bool ShouldShowInfoMessage { get; set; }

        /// <summary>
        /// Each assignment re-notifies ShouldShowSpinner, which has no notifying setter of its own,
        /// so result handlers set ShouldShowSpinner before OperationStatus. Both notifications also
        /// cascade to CanBeginCommand.
        /// </summary>
        public string OperationStatus
        {
            get { return _operationStatus; }
            set
            {
                if (this._operationStatus != value)
                {
                    if (value != null)
                    {
                        this._operationStatus = value;
                    }

                    NotifyPropertyChanged("OperationStatus");
                }
                // If there is a current warning message, clear it.
                if (!string.IsNullOrEmpty(value))
                {
                    WarningMessage = null;
                }

                ShouldShowOperationStatus = !string.IsNullOrEmpty(value);
                NotifyPropertyChanged("ShouldShowOperationStatus");
                NotifyPropertyChanged("ShouldShowSpinner");
            }
        }

        public bool ShouldShowOperationStatus { get; set; }

        /// <summary>
        /// Calls ItemUI on every read. A command may begin unless a status is showing together with
        /// the spinner, or unless the item reports it is not configurable; a SysApiException counts
        /// as configurable.
        /// </summary>
        public bool CanBeginCommand
        {
            get
            {
                bool isItemConfigurable = true;
                try
                {
                    isItemConfigurable = ItemUI.GetIsItemConfigurable();
                }
                catch (SysApiException)
                {
                    //Suppress the error on the UI causing duplicate messages.
                }

                return (!ShouldShowOperationStatus || !ShouldShowSpinner) && isItemConfigurable;
            }
        }

        /// <summary>
        /// The private setter raises no notification; bindings learn of a change through the
        /// OperationStatus setter.
        /// </summary>
        public bool ShouldShowSpinner { get; private set; }

        /// <summary>
        /// Reads the bag on every call, so it reflects the latest refresh. Bag_ContentsChanged
        /// re-notifies the child table properties when any of the three tags read here changes.
        /// </summary>
        private bool HasChildTable
        {
            get
            {
                // Only chassis items can support child tables.
                if (!(bool)Bag.GetPropertyOrDefault(NationalInstruments.Internal.SystemApi.AttributeTag.ItemIsChassis, false))
                {
                    return false;
                }

                // Do not create a child table view model unless the chassis explicitly provides information
                // on its child slots.
                return !String.IsNullOrEmpty((string)Bag.GetPropertyOrDefault(NationalInstruments.Internal.SystemApi.AttributeTag.ProvidesLinkName, String.Empty)) &&
                    (int)Bag.GetPropertyOrDefault(NationalInstruments.Internal.SystemApi.AttributeTag.ProvidesNumSlots, 0) > 0;
            }
        }

        /// <summary>
        /// Determines whether the child table should be shown. We will hide the child table if it is null
        /// or has no nonempty slots.
        /// </summary>
        public bool ShouldDisplayChildTable
        {
            get
            {
                return HasChildTable && _childTable != null && _childTable.HasNonEmptySlots;
            }
        }

        // Returns the child table view model.  Instantiates a new ChildTableViewModel if the 
        // existing instance is null and this device has child slots.
        public ChildTableViewModel ChildTable
        {
            get
            {
                if (_childTable == null && HasChildTable)
                {
                    // Once created, the instance is kept even if the bag later stops describing
                    // slots; ShouldDisplayChildTable still checks HasChildTable.
                    _childTable = new ChildTableViewModel(ItemUI, Bag);

                    NotifyPropertyChanged("ShouldDisplayChildTable");
                }

                return _childTable;
            }
        }

        public event EventHandler BagContentsAddedOrRemoved;
        /// <summary>
        /// Raised once, at the end of Refresh, when that refresh added or removed bag properties
        /// other than the two hidden internal tags.
        /// </summary>
        protected virtual void OnBagContentsAddedOrRemoved()
        {
            if (BagContentsAddedOrRemoved != null)
            {
                BagContentsAddedOrRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calls the Unit's SysApi functions to refresh the Unit's properties. Note that this will generally result in
        /// other properties indirectly changing.
        /// </summary>
        public void Refresh(bool force)
        {
            // The steps run in dependency order: the bag first, then the local-system flag read
            // from it, then the definition parsed against the bag, then the addresses, which need
            // the flag.
            bool childTableRefreshed = false;

            try
            {
                UpdatePropertyBag(Bag, force);
                _isLocalSystem = BagHasService(Bag, ServiceType.LocalSystem);
                UpdateItemDefinitionIfNewer();

                UpdateIPAddresses();

                if (_childTable != null)
                {
                    _childTable.Update();
                    childTableRefreshed = true;
                }
            }
            catch (ArgumentException)
            {
                // ArgumentException and ObjectDisposedException from any step become the UIXML
                // load warning. The remaining steps are skipped, but the added-or-removed event
                // below still fires.
                WarningMessage = StringLibrary.UixmlLoadError;
            }
            catch (ObjectDisposedException)
            {
                WarningMessage = StringLibrary.UixmlLoadError;
            }

            if (childTableRefreshed)
            {
                NotifyPropertyChanged("ShouldDisplayChildTable");
            }

            // Set by Bag_ContentsAddedOrRemoved during the bag update above. It is reset after
            // raising so the next refresh reports only its own changes.
            if (_bagContentsAddedOrRemoved)
            {
                OnBagContentsAddedOrRemoved();
                _bagContentsAddedOrRemoved = false;
            }
        }

        /// <summary>
        /// force is passed through to CopyFromNativeBag. A COMException leaves the bag as it was.
        /// </summary>
        private void UpdatePropertyBag(PropertyBag bag, Boolean force)
        {
            try
            {
                // Ask the item for its property bag. The managed code will loop thru all the SysItem nodes and create a ps_property_bag.
                IntPtr psBag = ItemUI.GetItemPropertyBag();

                // Copy from the ps_property_bag to a .Net PropertyBag.
                PropertyBagMarshalHelpers.CopyFromNativeBag(bag, psBag, force);

                // If we leave these in, we can't create a PropertyGroupManager, which means we'll never be able to show any properties.
                bag.DeleteProperty(InternalMaxGuidAttr);
                // On an attached bag these deletions raise PropertyRemoved, which
                // Bag_ContentsAddedOrRemoved does not count as a change of contents.
                bag.DeleteProperty(InternalCalDataPendingAttr);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // COMException used to indicate the UI Item was invalid or removed
            }
        }

        /// <summary>
        /// Pushes the current IsDirty value to ItemUI together with a fixed GUID, then notifies
        /// bindings. It is called wherever the changed tags or BagNeedsUIChanges may have altered
        /// dirtiness.
        /// </summary>
        internal void UpdateIsDirty()
        {
            ItemUI.SetViewIsDirty(this.IsDirty, new System.Guid("{C43DDC69-003E-4169-8513-36F02F8814F0}"));
            NotifyPropertyChanged("IsDirty");
        }

        /// <summary>
        /// Handles only BrowseAction and LaunchAction; any other action type does nothing. The
        /// listed exceptions become a warning, and any other exception reaches the caller.
        /// </summary>
        public void RunCommand(CommandDefinition commandDefinition)
        {
            if (commandDefinition == null)
            {
                throw new ArgumentNullException("commandDefinition");
            }

            var action = commandDefinition.Action;
            if (action is BrowseAction)
            {
                try
                {
                    BrowseToUrl(commandDefinition.Caption, ((BrowseAction)action).GetUrl(Bag));
                }
                catch (ArgumentException) // Can be thrown if URL is not absolute.
                {
                    WarningMessage = StringLibrary.BrowseNotAvailable;
                }
                catch (InvalidOperationException) // Can be thrown because SystemApi returned "this->item < 0".
                {
                    WarningMessage = StringLibrary.BrowseNotAvailable;
                }
                catch (System.IO.IOException) // Can be thrown if URL has bad IP address or unknown hostname.
                {
                    WarningMessage = StringLibrary.BrowseNotAvailable;
                }
                catch (SecurityException)
                {
                    WarningMessage = StringLibrary.BrowseNotAvailable;
                }
                catch (System.ComponentModel.Win32Exception) // Can be thrown if there is no URL handler specified.
                {
                    WarningMessage = StringLibrary.BrowseNotAvailable;
                }
            }
            else if (action is LaunchAction)
            {
                try
                {
                    var launchAction = (LaunchAction)action;
                    var exe = launchAction.Path;
                    var argument = launchAction.GetArguments(Bag);
                    // Process.Start receives arguments only when the action yields a non-empty
                    // string.
                    if (string.IsNullOrEmpty(argument))
                    {
                        Process.Start(exe);
                    }
                    else
                    {
                        Process.Start(exe, argument);
                    }
                }
                catch (InvalidOperationException) // Can be thrown because SystemApi returned "this->item < 0".
                {
                    WarningMessage = StringLibrary.LaunchFailure;
                }
                catch (ArgumentException) // Can be thrown if the path to the executable has null or empty string.
                {
                    WarningMessage = StringLibrary.LaunchFailure;
                }
                catch (System.ComponentModel.Win32Exception) // Can be thrown if user does not have permission.
                {
                    WarningMessage = StringLibrary.LaunchFailure;
                }
                catch (System.IO.FileNotFoundException) // Can be thrown if the path is incorrect.
                {
                    WarningMessage = StringLibrary.LaunchFailure;
                }
            }
        }

        /// <summary>
        /// Hands the address to Process.Start, so the shell's registered handler opens it.
        /// </summary>
        public void BrowseToUrl(string commandCaption, string addressString)
        {
            Process.Start(addressString);
        }

        /// <summary>
        /// These three run without a foreground status text. StartOperation routes them to
        /// StartBackgroundOperation, and EndOperation handles their command state differently.
        /// </summary>
        private bool IsBackgroundOperation(ItemOperation command)
        {
            return command == ItemOperation.Save ||
                command == ItemOperation.Refresh ||
                command == ItemOperation.ApplyAliasEntry;
        }

        /// <summary>
        /// A refresh result ends delayed loading. Without read permission, the warning is cleared
        /// and nothing else is shown. An unlisted negative code shows its hex, so -1 becomes
        /// FFFFFFFF, while a non-negative code leaves the message null, which hides the warning.
        /// </summary>
        private void DisplayRefreshResults(ViewOperationResult result)
        {
            if (LoadingDelayed)
            {
                NotifyDelayedLoaded();
            }

            if (!CanRead)
            {
                WarningMessage = null;
                return;
            }

            string message = this.GetMessageForUnconditionalError(result);
            if (message == null)
            {
                switch (result.ErrorCode)
                {
                    //Item has gone offline
                    case ItemRemovedError:
                    case ItemRemovedByPeerError:
                        message = StringLibrary.RevertError + "\n" + StringLibrary.TargetOffline;
                        break;
                    case TimeoutError:
                        message = StringLibrary.RevertError + "\n" + StringLibrary.OperationTimeout;
                        break;
                    default:
                        if (result.ErrorCode < 0)
                        {
                            message = StringLibrary.RevertError + "\n" + string.Format(CultureInfo.CurrentCulture, StringLibrary.ErrorCodeFmt, result.ErrorCode.ToString("X"));
                        }
                        break;
                }
            }

            WarningMessage = message;
        }

        /// <summary>
        /// Codes 0, 1 and GeneralFailure add no code text; other codes add the hex code only when
        /// there is no detailed result. Success means a code of zero or more, so 1 shows the pass
        /// image with successMsg, while GeneralFailure shows the fail image with errorMsg alone.
        /// The text stacks the chosen message, the extra message and the detail, one per line.
        /// </summary>
        private void DisplaySysApiOperationResults(ViewOperationResult result, string errorMsg, string successMsg)
        {
            var message = this.GetMessageForUnconditionalError(result);
            if (message == null)
            {
                switch (result.ErrorCode)
                {
                    case TimeoutError:
                        message = StringLibrary.OperationTimeout;
                        break;
                    case 0:
                    case 1:
                    case GeneralFailure:
                        break;
                    default:
                        if (string.IsNullOrEmpty(result.DetailedResult))
                        {
                            message = string.Format(CultureInfo.CurrentCulture, 
                                StringLibrary.ErrorCodeFmt, result.ErrorCode.ToString("X"));
                        }
                        break;
                }
            }

            bool success = result.ErrorCode >= 0;
            OperationStatusImage = success ? "Images/pass.png" : "Images/fail.png";

            string resultMessage = success ? successMsg : errorMsg;

            if (!string.IsNullOrEmpty(message))
            {
                resultMessage += "\n" + message;
            }

            if (!string.IsNullOrEmpty(result.DetailedResult))
            {
                resultMessage += "\n" + result.DetailedResult;
            }

            // Cleared before OperationStatus so that the setter's ShouldShowSpinner notification
            // carries false.
            ShouldShowSpinner = false;
            OperationStatus = resultMessage;
        }

        /// <summary>
        /// Some errors are reported the same way for every operation; this returns their message, or null.
        /// </summary>
        private string GetMessageForUnconditionalError(ViewOperationResult result)
        {
            // The refresh, diagnostic and firmware handlers all check these codes first, so such
            // codes never reach those handlers' own switches.
            switch (result.ErrorCode)
            {
                case FirmwareImageNotFoundError:
                    return StringLibrary.BadFirmwareImage;
                case FirmwareVersionNotFoundError:
                    return  StringLibrary.BadFirmwareVersion;
                case WrongFirmwareItemError:
                    return StringLibrary.WrongFirmwareItem;
                case FirmwareReadFailError:
                    return StringLibrary.FirmwareExpertVersion;
                case CannotContactWebServerError:
                    return StringLibrary.CannotContactWebServer;
                case UnauthorizedError:
                    return StringLibrary.UriUnauthorized;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Starts a background operation. If it is still running when the wait threshold elapses,
        /// a status message for the operation is shown.
        /// </summary>
        private void StartBackgroundOperation(ItemOperation operation)
        {
            // Does nothing when any command is already in progress, which also leaves
            // _currentOperation unchanged. The DispatcherTimer ticks once on the dispatcher thread
            // and stops. If EndOperation has already reset CurrentCommandType by then, no status
            // is shown, and any background operation other than Refresh shows the saving text.
            if (CurrentCommandType == CommandType.None)
            {
                _currentOperation = operation;
                _isTakingTooLong = false;
                CurrentCommandType = CommandType.Refreshing;

                var timer = new DispatcherTimer();
                timer.Interval = SysApiWaitThreshold;
                timer.Tick += delegate(object sender, EventArgs e)
                {
                    _isTakingTooLong = true;
                    timer.Stop();
                    if (CurrentCommandType == CommandType.Refreshing)
                    {
                        OperationStatus = operation == ItemOperation.Refresh 
                            ? StringLibrary.Refreshing 
                            : StringLibrary.Saving;
                    }
                };
                timer.Start();
            }
        }

        /// <summary>
        /// Sets ShouldShowSpinner for every command before routing it. Foreground commands set
        /// Running unconditionally and show their progress text at once; commands outside the
        /// switch get no status text.
        /// </summary>
        public void StartOperation(ItemOperation command)
        {
            ShouldShowSpinner = true;

            if (IsBackgroundOperation(command))
            {
                StartBackgroundOperation(command);
                return;
            }

            CurrentCommandType = CommandType.Running;
            _currentOperation = command;

            switch (command)
            {
                case ItemOperation.Reset:
                    OperationStatus = StringLibrary.ResetInProgress;
                    break;
                case ItemOperation.SelfTest:
                    OperationStatus = StringLibrary.SelfTestInProgress;
                    break;
                case ItemOperation.SelfCal:
                    OperationStatus = StringLibrary.SelfCalibrateInProgress;
                    break;
                case ItemOperation.FirmwareUpdate:
                    OperationStatus = StringLibrary.FirmwareUpdateInProgress;
                    break;
                case ItemOperation.FirmwareErase:
                    OperationStatus = StringLibrary.FirmwareEraseInProgress;
                    break;
            }
        }

        /// <summary>
        /// The up-to-date and downgrade codes are not final results; they hand off to a
        /// confirmation that can re-issue the request. For other codes, an icon and a main message
        /// are chosen, extra lines are appended, and the pending firmware request is forgotten.
        /// </summary>
        private void DisplayFirmwareResults(ViewOperationResult result)
        {
            if (result.ErrorCode == FirmwareUpToDate)
            {
                HandleFirmwareVersionWarning(StringLibrary.FirmwareSameVersion);
                return;
            }
            if (result.ErrorCode == FirmwareDowngradeError)
            {
                HandleFirmwareVersionWarning(StringLibrary.FirmwareOlderVersion);
                return;
            }

            string fwStatusMessage = null;
            FirmwareStatus fwStatus = FirmwareStatus.UpdateFailure;

            var updateFailureString = result.Command == ItemOperation.FirmwareUpdate ? StringLibrary.FirmwareUpdateFailed : StringLibrary.FirmwareEraseFailed;
            var updateSuccessString = result.Command == ItemOperation.FirmwareUpdate ? StringLibrary.FirmwareUpdateSuccess : StringLibrary.FirmwareEraseSuccess;

            string errorIcon = null;
            string mainMessage = null;
            var extraMessage = GetMessageForUnconditionalError(result);
            if (extraMessage != null)
            {
                errorIcon = "Images/Fail.png";
                mainMessage = updateFailureString;
            }
            else
            {
                switch (result.ErrorCode)
                {
                    case GeneralFailure:
                        errorIcon = "Images/Fail.png";
                        mainMessage = updateFailureString;
                        break;

                    case TimeoutError:
                        errorIcon = "Images/Fail.png";
                        mainMessage = updateFailureString;
                        extraMessage = StringLibrary.OperationTimeout;
                        break;

                    // Code 0 is not enough on its own to count as success; the firmware status
                    // decides. If CheckFirmwareStatus throws, fwStatus stays UpdateFailure and a failure
                    // is reported.
                    case 0:
                        try
                        {
                            int archivedErrorCode;
                            fwStatus = ItemUI.CheckFirmwareStatus(out archivedErrorCode, out fwStatusMessage);
                        }
                        catch (Exception)
                        {
                        }
                        if (fwStatus == FirmwareStatus.ReadyPendingUserRestart)
                        {
                            errorIcon = "Images/Warning.png";
                            mainMessage = StringLibrary.RestartRequired;
                        }
                        else if (fwStatus == FirmwareStatus.ReadyPendingUserAction && !string.IsNullOrEmpty(fwStatusMessage))
                        {
                            errorIcon = "Images/Warning.png";
                            mainMessage = StringLibrary.PendingUserAction;
                        }
                        else if (fwStatus == FirmwareStatus.CorruptCannotRun)
                        {
                            errorIcon = "Images/Fail.png";
                            mainMessage = StringLibrary.FirmwareCorruptCannotRun;
                        }
                        else if (fwStatus == FirmwareStatus.UpdateFailure)
                        {
                            errorIcon = "Images/Fail.png";
                            mainMessage = updateFailureString;
                        }
                        else if (string.IsNullOrEmpty(mainMessage))
                        {
                            // mainMessage is still null at this point, so every other status,
                            // including ReadyPendingUserAction without a message, reports success.
                            errorIcon = "Images/Pass.png";
                            mainMessage = updateSuccessString;
                        }
                        break;

                    // fwStatusMessage is set only in the code 0 branch, so this branch always
                    // appends the hex code; a code of -1, for example, adds FFFFFFFF.
                    default:
                        errorIcon = "Images/Fail.png";
                        mainMessage = updateFailureString;
                        if (string.IsNullOrEmpty(fwStatusMessage))
                        {
                            extraMessage = string.Format(CultureInfo.CurrentCulture, 
                                StringLibrary.ErrorCodeFmt, result.ErrorCode.ToString("X"));
                        }
                        break;
                }
            }

            OperationStatusImage = errorIcon;

            // The final text stacks the main message, the extra message and the firmware status
            // message on separate lines, for example the failure text followed by the timeout
            // text.
            if (!string.IsNullOrEmpty(extraMessage))
            {
                mainMessage += "\n" + extraMessage;
            }

            if (!string.IsNullOrEmpty(fwStatusMessage))
            {
                mainMessage += "\n" + fwStatusMessage;
            }

            _firmwareInfo = null;
            ShouldShowSpinner = false;
            OperationStatus = mainMessage;
        }

        /// <summary>
        /// Clears the status, then asks the user with a modal Yes/No box. On Yes, the request is
        /// repeated with alwaysOverwrite true, preferring the recorded version over the image file.
        /// An erase records neither, so nothing restarts. _firmwareInfo is kept only when an update
        /// restarted, so its next result can use it.
        /// </summary>
        private void HandleFirmwareVersionWarning(string warningMessage)
        {
            ShouldShowSpinner = false;
            OperationStatus = null;

            // This shouldn't happen.
            if (_firmwareInfo == null)
            {
                return;
            }

            bool updateStarted = false;
            if (MessageBox.Show(warningMessage + "\n" + StringLibrary.VerifyContinue, StringLibrary.UpdateFirmware, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                if (_firmwareInfo.Version != null)
                {
                    ItemUI.BeginUpdateFirmwareVersion(_firmwareInfo.Version, true);
                    updateStarted = true;
                }
                else if (_firmwareInfo.ImageFile != null)
                {
                    ItemUI.BeginUpdateFirmwareImage(_firmwareInfo.ImageFile.FullName, true);
                    updateStarted = true;
                }
            }
            if (!updateStarted)
            {
                _firmwareInfo = null;
            }
        }

        /// <summary>
        /// Each Begin method records the request before calling ItemUI, so that a later version
        /// warning can repeat it.
        /// </summary>
        internal void BeginEraseFirmware()
        {
            _firmwareInfo = new FirmwareInfo()
            {
                IsFirmwareUpdate = false
            };

            ItemUI.BeginEraseFirmware();
        }

        internal void BeginUpdateFirmwareVersion(string selectedVersion, bool alwaysOverwrite)
        {
            _firmwareInfo = new FirmwareInfo()
            {
                IsFirmwareUpdate = true,
                Version = selectedVersion
            };

            ItemUI.BeginUpdateFirmwareVersion(selectedVersion, alwaysOverwrite);
        }

        /// <summary>
        /// imageFile must not be null, because its full path is what ItemUI receives.
        /// </summary>
        internal void BeginUpdateFirmwareImage(FileInfo imageFile, bool alwaysOverwrite)
        {
            _firmwareInfo = new FirmwareInfo()
            {
                IsFirmwareUpdate = true,
                ImageFile = imageFile
            };

            ItemUI.BeginUpdateFirmwareImage(imageFile.FullName, alwaysOverwrite);
        }

        /// <summary>
        /// Maps each known progress status to a status line. Any other status shows the erase or
        /// update text, chosen by _currentOperation.
        /// </summary>
        internal void UpdateFirmwareProgress(FirmwareStatus status, int percentComplete)
        {
            switch (status)
            {
                case FirmwareStatus.ReadyPendingRestart:
                    OperationStatus = StringLibrary.AutoRestartBeginning;
                    break;

                case FirmwareStatus.VerifyingNewImage:
                    OperationStatus = StringLibrary.VerifyFirmwareImage;
                    break;

                case FirmwareStatus.WritingFlashingNewImage:
                    OperationStatus = StringLibrary.FlashFirmwareImage;
                    break;

                case FirmwareStatus.UpdateModeWaitingForImage:
                    OperationStatus = StringLibrary.WaitForFirmware;
                    break;

                default:
                    if (_currentOperation == ItemOperation.FirmwareErase)
                    {
                        OperationStatus = StringLibrary.FirmwareEraseInProgress;
                    }
                    else
                    {
                        OperationStatus = StringLibrary.FirmwareUpdateInProgress;
                    }
                    break;
            }
        }

        /// <summary>
        /// The rename goes to ItemUI before the bag copy. The copy to the native bag happens only
        /// when some tag is marked changed, and the changed flags are cleared later by SaveComplete
        /// rather than here. Any exception becomes a warning.
        /// </summary>
        internal void Save()
        {        
            try
            {
                // If the name property was changed, pass the new name to the item for renaming.
                if (_namePropertyDefinition != null)
                {
                    // The name tag is resolved against the bag, and the name is passed on only
                    // when that tag is present and marked changed.
                    var nameTag = _namePropertyDefinition.GetSysAttrWithIndex(Bag);
                    if (Bag.ContainsProperty(nameTag) && Bag.ChangedTags.Contains(nameTag))
                    {
                        ItemUI.SetNameForRename((string)Bag.GetProperty(nameTag));
                    }
                }

                if (Bag.ChangedTags.Any())
                {
                    IntPtr pBag = ItemUI.GetBagForSave();

                    PropertyBagMarshalHelpers.CopyToNativeBag(Bag, pBag);
                }
            }
            catch (Exception)
            {
                WarningMessage = StringLibrary.ChangePropertiesError;
            }
        }

        /// <summary>
        /// With no tags, every changed flag is cleared; otherwise only the given tags are cleared,
        /// for example just DriverUserAlias0 after an alias apply. The new dirtiness is pushed
        /// afterwards.
        /// </summary>
        private void ClearChanges(params AttributeTag[] tagArray)
        {
            if (tagArray.Length == 0)
            {
                Bag.ClearChangedTags();
            }
            else
            {
                foreach (AttributeTag tag in tagArray)
                {
                    Bag.SetPropertyChanged(tag, false);
                }
            }

            UpdateIsDirty();
        }

        /// <summary>
        /// Code 0 shows any detailed result as a warning and clears the change flags. The checks
        /// run in order, so a detailed result wins over the specific error texts: a timeout that
        /// carries detail shows the detail, not the timeout text. Unmatched codes show their hex.
        /// </summary>
        internal void SaveComplete(ViewOperationResult result)
        {
            if (result.ErrorCode == 0)//Successfully saved
            {
                WarningMessage = result.DetailedResult;

                if (result.Command == ItemOperation.ApplyAliasEntry)
                {
                    ClearChanges(AttributeTag.DriverUserAlias0);
                }
                else
                {
                    ClearChanges();
                }
            }
            else if (result.ErrorCode == DoNotSaveBag)
            {
                WarningMessage = null;
            }
            else if (result.ErrorCode == ItemConfigurationUnchanged)
            {
                WarningMessage = null;
            }
            else if (!string.IsNullOrEmpty(result.DetailedResult))
            {
                WarningMessage = StringLibrary.ChangePropertiesError + "\n" + result.DetailedResult;
            }
            else if (result.ErrorCode == TimeoutError)
            {
                WarningMessage = StringLibrary.ChangePropertiesError + "\n" + StringLibrary.OperationTimeout;
            }
            else if (result.ErrorCode == UnauthorizedError)
            {
                WarningMessage = StringLibrary.UnauthorizedMessage;
            }
            else if (result.ErrorCode == NameCollisionError)
            {
                WarningMessage = StringLibrary.ChangePropertiesError + "\n" + StringLibrary.NameCollision;
            }
            else if (result.ErrorCode == InvalidNameSyntaxError)
            {
                WarningMessage = StringLibrary.ChangePropertiesError + "\n" + StringLibrary.NameSyntaxError;
            }
            else
            {
                WarningMessage = StringLibrary.ChangePropertiesError + "\n" + string.Format(CultureInfo.CurrentCulture,
                    StringLibrary.ErrorCodeFmt, result.ErrorCode.ToString("X"));
            }
        }
        
        /// <summary>
        /// A foreground result always resets CurrentCommandType. A background result resets it only
        /// from Refreshing, so one arriving while a foreground command is Running leaves that
        /// command's state alone. A background status shown by the timer is then cleared, and the
        /// result goes to the handler for its command; unlisted commands show nothing.
        /// </summary>
        internal void EndOperation(ViewOperationResult result)
        {
            if (result.Command == _currentOperation)
            {
                _currentOperation = ItemOperation.None;
            }

            // Results that carry no changes stop here, clearing the status without showing
            // anything.
            if ((result.Command == ItemOperation.None && result.ErrorCode == DoNotSaveBag) || result.ErrorCode == NoChangesToSave)        // This happens when we click OK with no actual changes
            {
                CurrentCommandType = CommandType.None;
                OperationStatus = null;
                return;
            }

            if (!IsBackgroundOperation(result.Command) || CurrentCommandType == CommandType.Refreshing)
            {
                CurrentCommandType = CommandType.None;
            }
            if (IsBackgroundOperation(result.Command) && CurrentCommandType == CommandType.None && _isTakingTooLong)
            {
                OperationStatus = null;
            }

            if (IsBackgroundOperation(result.Command))
            {
                _isTakingTooLong = false;
            }

            switch (result.Command)
            {
                case ItemOperation.Refresh:
                    DisplayRefreshResults(result);
                    break;
                case ItemOperation.Save:
                case ItemOperation.ApplyAliasEntry:
                    SaveComplete(result);
                    break;
                case ItemOperation.Reset:
                    DisplaySysApiOperationResults(result,
                        StringLibrary.DiagnosticResetFailed, StringLibrary.DiagnosticResetSuccess);
                    break;
                case ItemOperation.SelfCal:
                    DisplaySysApiOperationResults(result,
                        StringLibrary.DiagnosticSelfCalibrationFailed, StringLibrary.DiagnosticSelfCalibrationSuccess);
                    break;
                case ItemOperation.SelfTest:
                    DisplaySysApiOperationResults(result,
                        StringLibrary.DiagnosticSelfTestFailed, StringLibrary.DiagnosticSelfTestSuccess);
                    break;
                case ItemOperation.FirmwareUpdate:
                case ItemOperation.FirmwareErase:
                    DisplayFirmwareResults(result);
                    break;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event, then notifies dependents recursively; notifying ShouldShowSpinner, for
        /// example, also notifies CanBeginCommand. The registered map has no cycles, so the
        /// recursion ends.
        /// </summary>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            NotifyDependentProperties(propertyName);
        }

        protected void NotifyDependentProperties(string propertyName)
        {
            List<string> dependentList;
            if (PropertyDependencies.TryGetValue(propertyName, out dependentList))
            {
                foreach (var dependentPropName in dependentList)
                {
                    NotifyPropertyChanged(dependentPropName);
                }
            }
        }

        /// <summary>
        /// Runs for each changed, added or removed property, including during the copy in Refresh.
        /// Each bag edit therefore re-evaluates the rules and pushes dirtiness before the
        /// properties derived from that tag are notified.
        /// </summary>
        private void Bag_ContentsChanged(object sender, PropertyEventArgs e)
        {
            // We need to refresh our rules control if the PropertyBag contents have changed.
            if (this.RulesEngine != null)
            {
                this.RulesEngine.RefreshRules(this.Groups, null, this.Bag);
            }

            UpdateIsDirty();

            // Update any canned bag properties.
            if (e.TagID == AttributeTag.IsPresentStatus)
            {
                NotifyPropertyChanged("PresentStatus");
            }
            else if (e.TagID == AttributeTag.SimulatedVirtual)
            {
                NotifyPropertyChanged("SimulatedVirtual");
            }
            else if (e.TagID == AttributeTag.SupportItemDelete)
            {
                NotifyPropertyChanged("SupportsDelete");
            }
            else if (e.TagID == AttributeTag.SlotNumber)
            {
                NotifyPropertyChanged("SlotNumber");
            }
            else if (e.TagID == AttributeTag.ItemIsChassis ||
                     e.TagID == AttributeTag.ProvidesLinkName ||
                     e.TagID == AttributeTag.ProvidesNumSlots)
            {
                NotifyPropertyChanged("ChildTable");
                NotifyPropertyChanged("ShouldDisplayChildTable");
            }
        }

        /// <summary>
        /// Marks the bag as having gained or lost properties, except for the two hidden tags, and
        /// then handles the event like a value change.
        /// </summary>
        private void Bag_ContentsAddedOrRemoved(object sender, PropertyEventArgs e)
        {
            // The hidden internal tags do not count as added or removed contents.
            if ((e.TagID != InternalMaxGuidAttr && e.TagID != InternalCalDataPendingAttr))
            {
                this._bagContentsAddedOrRemoved = true;
            }

            Bag_ContentsChanged(sender, e);
        }

        // Clears the delayed-loading flag on every property of every group.
        public void NotifyDelayedLoaded()
        {
            if (Groups != null)
            {
                foreach (var group in Groups)
                {
                    foreach (var subgroup in group.Subgroups)
                    {
                        foreach (var prop in subgroup.Properties)
                        {
                            prop.IsLoadingDelayedProperties = false;
                        }
                    }
                }
                // LoadingDelayed is cleared only when Groups exist; with no definition it stays
                // true.
                LoadingDelayed = false;
            }
        }

        /// <summary>
        /// COMException and NotImplementedException are swallowed; other exceptions reach the
        /// caller.
        /// </summary>
        public void ChangeCalibrationPassword()
        {
            try
            {
                ItemUI.ChangeCalibrationPassword();
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // Silently ignore expected error codes
            }
            catch (System.NotImplementedException)
            {
                // Silently ignore items that do not support this.
            }
        }
    }
}
