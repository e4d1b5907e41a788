namespace NationalInstruments.X3.Model
{
    using NationalInstruments.Composition;
    using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
    using NationalInstruments.LabVIEW.VI.Design;
    using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Parsing;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.X3.App;
    using NationalInstruments.X3.Base;
    using NationalInstruments.X3.Base.View;
    using NationalInstruments.X3.BrickServerShared;
    using NationalInstruments.X3.ClientInterfaces;
    using NationalInstruments.Core;
    using NationalInstruments.X3.Localization;
    using NationalInstruments.X3.Shared;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Threading;
    using System.Xml.Serialization;

    /// <summary>
    /// Model for the device view
    /// </summary>
    [Export(typeof(DeviceModel))]
    [Export(typeof(NationalInstruments.LabVIEW.VI.VirtualMachine.Target.ITargetCommunication))]
    [PartMetadata("ForRootCatalog", null)]
    public class DeviceModel : INotifyPropertyChanged, IPartImportsSatisfiedNotification, IWeakEventListener, NationalInstruments.LabVIEW.VI.VirtualMachine.Target.ITargetCommunication, IDisposable
    {
        /// <summary>
        /// Each entry pairs a request with its optional completion handler. The head is the request
        /// in flight, and it is removed only after its response is handled.
        /// </summary>
        private Queue<Tuple<ClientRequest, EventHandler<RequestCompletedEventArgs>>> _pendingRequests = new Queue<Tuple<ClientRequest, EventHandler<RequestCompletedEventArgs>>>();

        #region Fake Devices

        /// <summary>
        /// The guid of the FakeNXT
        /// </summary>
        private const string FakeNXTGuid = "{9BBCE26C-8AF6-4544-97F7-7972CCFA4ADC}";

        /// <summary>
        /// The guid of the FakePBrick
        /// </summary>
        private const string FakePBrickGuid = "{A003A9CE-8907-4D02-A550-24A06F7411E2}";

        #endregion

        /// <summary>
        /// The number of milliseconds the brick poll timer should wait between ticks
        /// </summary>
        private const int BrickPollTimerRate = 50;

        /// <summary>
        /// The version number of the current minimum version of NXT firmware supported by the X3
        /// </summary>
        private const double NXTCurrentFirmwareVersion = 1.31;

        #region Property Change Constants

        /// <summary>
        /// The is bluetooth scan running property name
        /// </summary>
        public const string IsBluetoothScanRunningPropertyName = "IsBluetoothScanRunning";

        /// <summary>
        /// The is device version old property name
        /// </summary>
        public const string IsDeviceVersionOldPropertyName = "IsDeviceVersionOld";

        /// <summary>
        /// The is SD card present property name
        /// </summary>
        public const string IsSDCardPresentPropertyName = "IsSDCardPresent";

        /// <summary>
        /// The is recovery mode property name
        /// </summary>
        public const string IsRecoveryModePropertyName = "IsRecoveryMode";

        /// <summary>
        /// The running property name.
        /// </summary>
        public const string RunningPropertyName = "Running";

        /// <summary>
        /// The confirmed running property name.
        /// </summary>
        public const string ConfirmedRunningPropertyName = "ConfirmedRunning";

        /// <summary>
        /// The is deploying property name.
        /// </summary>
        public const string IsDeployingPropertyName = "IsDeploying";

        /// <summary>
        /// The oscilloscope mode running property name.
        /// </summary>
        public const string OscilloscopeModeRunningPropertyName = "OscilloscopeModeRunning";

        /// <summary>
        /// The runtime type property name
        /// </summary>
        public const string RuntimeTypePropertyName = "RuntimeType";

        /// <summary>
        /// The is firmware updating property name
        /// </summary>
        public const string IsFirmwareUpdatingPropertyName = "IsFirmwareUpdating";

        /// <summary>
        /// The high rate datalog session running property name
        /// </summary>
        public const string HighRateDatalogSessionRunningPropertyName = "HighRateDatalogSessionRunning";

        /// <summary>
        /// Indicates if the datalogger has been configured.  Used to display the datalogger icon.
        /// </summary>
        public const string IsDataloggerConfiguredPropertyName = "IsDataloggerConfigured";

        /// <summary>
        /// The run pending property name
        /// </summary>
        public const string RunPendingPropertyName = "RunPending";

        /// <summary>
        /// The LockUI property name
        /// </summary>
        public const string LockUIPropertyName = "LockUI";

        /// <summary>
        /// The datalog is active document property name
        /// </summary>
        public const string DatalogIsActiveDocumentPropertyName = "DatalogIsActiveDocument";

        /// <summary>
        /// The running VI document property name
        /// </summary>
        public const string RunningVIDocumentPropertyName = "RunningVIDocument";

        #endregion

        /// <summary>
        /// The regex for version number
        /// </summary>
        public const string FirmWareVersionRegExp = @"V([0-9]*)\.([0-9]*)([A-Z]?)";

        /// <summary>
        /// Minimum version string
        /// </summary>
        private const string MinimumVersionString = "0.0.0";

        /// <summary>
        /// Minimum version
        /// </summary>
        private const double MinimumVersion = 0.0;

        /// <summary>
        /// Report target status changed
        /// </summary>
        public event EventHandler<NationalInstruments.LabVIEW.VI.VirtualMachine.Target.TargetStatusChangedEventArgs> OnTargetStatusChanged;

        /// <summary>
        /// Gets or sets the active document provider
        /// </summary>
        [Import]
        public ITopLevelProjectProvider TopLevelProjectProvider { get; set; }

        [Import]
        public IIsProjectNameValid IsProjectNameValid { get; set; }

        [Import]
        public AdobeAnalyticsLogger Logger { get; set; }

        /// <summary>
        /// Gets the document manager maintained by the in-proc shell
        /// </summary>
        public IDocumentManager DocumentManager
        {
            get
            {
                return this.TopLevelProjectProvider.GetActiveX3ProjectInstanceExportedValue<IDocumentManager>();
            }
        }

        /// <summary>
        /// The devices available for updating statuses for the device view
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<DeviceDescription> _availableDevices;

        /// <summary>
        /// Gets or sets the devices available for updating statuses for the device view
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DeviceDescription> AvailableDevices
        {
            get
            {
                return this._availableDevices;
            }

            private set
            {
                this._availableDevices = value;
                this.NotifyPropertyChanged("AvailableDevices");
            }
        }

        /// <summary>
        /// The current battery level (in N volts) of the selected brick
        /// </summary>
        private float _batteryLevel;

        /// <summary>
        /// Gets or sets the current battery level (in N volts) of the selected brick
        /// </summary>
        public float BatteryLevel
        {
            get
            {
                return this._batteryLevel;
            }

            set
            {
                if (value != this._batteryLevel)
                {
                    this._batteryLevel = value;
                    this.NotifyPropertyChanged("BatteryLevel");
                }
            }
        }

        private bool _isBluetoothScanRunning = false;

        /// <summary>
        /// True if the bluetooth scan is running otherwise false.
        /// </summary>
        public bool IsBluetoothScanRunning
        {
            get
            {
                return this._isBluetoothScanRunning;
            }

            set
            {
                if (value != this._isBluetoothScanRunning)
                {
                    this._isBluetoothScanRunning = value;
                    this.NotifyPropertyChanged(IsBluetoothScanRunningPropertyName);
                }
            }
        }

        /// <summary>
        /// The device description for the default brick, which gets displayed when there is no brick available
        /// </summary>
        private DeviceDescription _defaultBrick;

        /// <summary>
        /// The device info of the fake PBrick
        /// </summary>
        private NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo _defaultPBrick;

        /// <summary>
        /// The device info of the fake NXT
        /// </summary>
        private NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo _defaultNxtBrick;

        private bool _isDeviceVersionOld;

        public bool IsDeviceVersionOld
        {
            get
            {
                return this._isDeviceVersionOld;
            }

            set
            {
                if (value != this._isDeviceVersionOld)
                {
                    this._isDeviceVersionOld = value;
                    this.NotifyPropertyChanged(IsDeviceVersionOldPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the export brick server client used to communicate with the brick server local service
        /// </summary>
        [Import]
        public NationalInstruments.X3.ClientInterfaces.IBrickServerClient BrickServerClient { get; set; }

        /// <summary>
        /// Gets or sets the export client used to communicate with the x3 client local service
        /// </summary>
        [Import]
        public NationalInstruments.X3.ClientInterfaces.IClient Client { get; set; }

        /// <summary>
        /// Gets or sets the local configuration tokens
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        private DeviceDescription _connectedDevice;

        /// <summary>
        /// Gets or sets the device currently connected to and charging commands are sent to
        /// </summary>
        public DeviceDescription ConnectedDevice
        {
            get
            {
                return this._connectedDevice;
            }

            private set
            {
                // Only RuntimeType is announced here. The other properties that read
                // ConnectedDevice are announced by RefreshProperties, which the connect paths call
                // after switching devices.
                this._connectedDevice = value;
                this.NotifyPropertyChanged(RuntimeTypePropertyName);
            }
        }

        /// <summary>
        /// Gets various transport options that are available.
        /// </summary>
        public string AvailableTransports
        {
            // This and the other getters that read ConnectedDevice throw if it is null.
            // OnImportsSatisfied sets it through ConnectDevice.
            get { return ConnectedDevice.AvailableTransports; }
        }

        /// <summary>
        /// Gets the Transport type as a string (either USB or BTH)
        /// </summary>
        public string ConnectedTransport
        {
            get { return ConnectedDevice.ConnectedTransport; }
        }

        /// <summary>
        /// The storage sizes raise no change notification. They are current once
        /// UpdateStorageInfo's callback reports success.
        /// </summary>
        private int _flashFreeKb;
        private int _flashTotalKb;
        private int _sdFreeKb;
        private int _sdTotalKb;

        /// <summary>
        /// Gets or sets the flash total kb.
        /// </summary>
        public int FlashTotalKb
        {
            get { return _flashTotalKb; }
            set
            {
                if (_flashTotalKb != value)
                {
                    _flashTotalKb = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SD total kb.
        /// </summary>
        public int SDTotalKb
        {
            get { return _sdTotalKb; }
            set
            {
                if (_sdTotalKb != value)
                {
                    _sdTotalKb = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Flash Free kb
        /// </summary>
        public int FlashFreeKb
        {
            get { return _flashFreeKb; }
            set
            {
                if (value != _flashFreeKb)
                {
                    _flashFreeKb = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SD Free kb
        /// </summary>
        public int SDFreeKb
        {
            get { return _sdFreeKb; }
            set
            {
                if (value != _sdFreeKb)
                {
                    _sdFreeKb = value;
                }
            }
        }

        /// <summary>
        /// The current firmware version
        /// </summary>
        private string _firmwareVersion;

        /// <summary>
        /// Gets or sets the current firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return this._firmwareVersion;
            }

            set
            {
                if (value != this._firmwareVersion)
                {
                    this._firmwareVersion = value;
                    this.NotifyPropertyChanged("FirmwareVersion");
                }
            }
        }

        /// <summary>
        /// The availability SD card on the device
        /// </summary>
        private bool _isSDCardPresent;

        /// <summary>
        /// Gets or sets the availability SD card on the device
        /// </summary>
        public bool IsSDCardPresent
        {
            get
            {
                return this._isSDCardPresent;
            }

            set
            {
                if (value != this._isSDCardPresent)
                {
                    this._isSDCardPresent = value;
                    this.NotifyPropertyChanged(IsSDCardPresentPropertyName);
                }
            }
        }

        private bool _isRecoveryMode;

        /// <summary>
        /// Gets or sets whether the device is in recovery mode
        /// </summary>
        public bool IsRecoveryMode
        {
            get
            {
                return this._isRecoveryMode;
            }

            set
            {
                if (value != this._isRecoveryMode)
                {
                    this._isRecoveryMode = value;
                    this.NotifyPropertyChanged(IsRecoveryModePropertyName);
                }
            }
        }

        /// <summary>
        /// The collection of file system contents of the device
        /// </summary>
        private IList<NationalInstruments.X3.BrickServerShared.DeviceFileFolderInfo> _files;

        /// <summary>
        /// Gets the file system contents of the device
        /// </summary>
        public IList<NationalInstruments.X3.BrickServerShared.DeviceFileFolderInfo> Files
        {
            get
            {
                return this._files;
            }

            private set
            {
                this._files = value;
                this.NotifyPropertyChanged("Files");
            }
        }

        private bool _isPConfVisible = false;

        /// <summary>
        /// Gets or sets whether or not the PConfig Viewer is visible
        /// </summary>
        /// <value>
        /// <c>true</c> if the PConfig Viewer is visible, otherwise <c>false</c>.
        /// </value>
        public bool IsPConfVisible
        {
            get
            {
                return _isPConfVisible;
            }
            set
            {
                if (value != _isPConfVisible)
                {
                    _isPConfVisible = value;
                }
            }
        }

        private bool _isHWPageLarge;

        /// <summary>
        /// Gets or sets whether or not the programming pages are large.
        /// </summary>
        /// <value>
        /// <c>true</c> if the hardware page is large, otherwise <c>false</c>.
        /// </value>
        public bool IsHWPageLarge
        {
            get
            {
                return _isHWPageLarge;
            }
            set
            {
                if (value != _isHWPageLarge)
                {
                    _isHWPageLarge = value;
                }
            }
        }

        /// <summary>
        /// Gets whether or not the selected device is still in the list of available devices.
        /// </summary>
        public bool IsDeviceSelected
        {
            get
            {
                // Matches by serial number and needs ConnectedDevice to be set. A connected device
                // that is not in AvailableDevices counts as not selected.
                DeviceDescription deviceIfAvailable = AvailableDevices.Find(d => d.SerialNumber == this.ConnectedDevice.SerialNumber);

                if (deviceIfAvailable != null)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// The Name of the selected brick
        /// </summary>
        public string Name
        {
            get
            {
                return this.ConnectedDevice.Name;
            }

            private set
            {
                if (value != this.ConnectedDevice.Name)
                {
                    this.ConnectedDevice.Name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Maps the paths of execution VIs to their paths on the brick
        /// </summary>
        internal Dictionary<string, string> ExecutionVIPathToBrickPath = new Dictionary<string, string>();

        /// <summary>
        /// Sets up polling, the default devices and the initial connection once all imports are available.
        /// </summary>
        public void OnImportsSatisfied()
        {
            this._recognizedSpeech = "None";
            this._isProbesAndExecutionHighlightingEnabled = false;

            // Polls every 50 ms. Each tick sends at most one ping, one probe read and one
            // highlight read.
            this._brickPollTimer = new DispatcherTimer();
            this._brickPollTimer.Tick += this.BrickPollTimer_Tick;
            this._brickPollTimer.Interval = new TimeSpan(0, 0, 0, 0, BrickPollTimerRate);
            this._brickPollTimer.Start();

            this._execHighlighting = new ExecutionHighlighting();
            this.UserSelectedStartBlock = null;
            this._availableDevices = new System.Collections.ObjectModel.ObservableCollection<DeviceDescription>();

            // Both fake devices are built. UpdateAvailableDevices can add either one to the list
            // and switches the default brick between them.
            this._defaultPBrick = this.MakeDefaultFakePBR();
            this._defaultNxtBrick = this.MakeDefaultFakeNXT();
            this._defaultBrick = new DeviceDescription();
            // Any value other than "NXT" makes the fake PBrick the default.
            if (this.ConfigTokens.DefaultBrickType == "NXT")
            {
                this._defaultBrick.Update(this._defaultNxtBrick);
            }
            else
            {
                this._defaultBrick.Update(this._defaultPBrick);
            }

            // Must run before the first real connection, so CheckFirmwareVersion compares against
            // the newest local image.
            this.ParseLatestFirmwareVersion();
            // Starts on the default fake brick. ConnectedDevice is null until this call, and every
            // property that reads it depends on it.
            this.ConnectDevice(this._defaultBrick, string.Empty, null);

            // An empty property name subscribes to every property change of the port configurator.
            // These changes arrive in ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(this.PortConfigurator, this, string.Empty);
            // The first scan is USB only. Bluetooth is searched only when asked for.
            this.ScanForAvailableDevices(false);
        }

        #region Firmware Updates

        /// <summary>
        /// This is the newest version assumed when no local firmware image can be parsed.
        /// </summary>
        private double _currentFirmwareVersion = 1.03;

        /// <summary>
        /// Reads the version of the most recent firmware image available locally.
        /// </summary>
        private void ParseLatestFirmwareVersion()
        {
            // The parse overwrites market and version. Only parsedVersion is used.
            string market = this.ConfigTokens.EducationVersion ? "E" : "H";
            string version = MinimumVersionString;
            string extension = ".bin";
            double parsedVersion = 0;

            // If no matching image exists, the path is empty, the extension check fails, and
            // _currentFirmwareVersion keeps its initial 1.03.
            string latestFile = this.MostRecentFirmwareFile();
            if (ParseVersionFromFilePath(latestFile, extension, ref version, ref market, ref parsedVersion))
            {
                this._currentFirmwareVersion = parsedVersion;
            }
        }

        /// <summary>
        /// Checks whether the firmware of the connected device is out of date.
        /// </summary>
        private void CheckFirmwareVersion()
        {
            // With DisableFirmwareUpdateCheck set, IsDeviceVersionOld keeps whatever value it
            // already had.
            if (this.ConfigTokens.DisableFirmwareUpdateCheck)
                return;

            // Confirm version is equal to newest firmware version
            double deviceVersion = 0;
            double maxVersion = 0;
            bool differentMarket = false;
            string correctVersionMessage = MessagesWarningsErrors.FirmwarePleaseUpdateMessage;

            // Cleared first, so a device that passes never keeps a flag left over from an earlier
            // device.
            this.IsDeviceVersionOld = false;
            if (this.FirmwareVersion != null)
            {
                // NXT firmware text is parsed as a plain number and compared with the fixed NXT
                // minimum. Other bricks are parsed with the "Vx.y" pattern and compared with the
                // newest local image.
                if (this.RuntimeType == "NXT")
                {
                    maxVersion = NXTCurrentFirmwareVersion;
                    X3Serialization.TryParseDouble(this.FirmwareVersion, out deviceVersion);
                    differentMarket = false;
                }
                else
                {
                    string version = string.Empty;
                    string market = string.Empty;
                    double parsedVersion = 0;

                    maxVersion = this._currentFirmwareVersion;

                    if (ParseVersionFromString(this.FirmwareVersion, ref version, ref market, ref parsedVersion))
                    {
                        differentMarket = this.ConfigTokens.EducationVersion && (market != "E");
                        deviceVersion = parsedVersion;
                    }
                }
            }

            // deviceVersion stays 0 when FirmwareVersion is null or fails to parse, so the device
            // counts as old whenever maxVersion is above 0. Example: "V1.09E" against a newest
            // image of 1.10 compares 1.09 < 1.1, so it is old.
            bool firmwareOutOfDate = deviceVersion < maxVersion;
            if (firmwareOutOfDate)
            {
                this.IsDeviceVersionOld = true;
            }
        }

        /// <summary>
        /// Filter the current directory for the latest firmware image
        /// </summary>
        /// <param name="directory">The directory to search for files</param>
        /// <param name="seekExtension">The type of file to seek, ie .bin</param>
        /// <param name="seekMarket">The market so seek for, ie "E" or "H"</param>
        /// <returns>The path of the file representing the image with the greatest version number</returns>
        public static string MostRecentFile(string directory, string seekExtension, string seekMarket)
        {
            string retval = string.Empty;
            double maxVersion = 0;
            string version;
            string market;
            double parsedVersion;

            // A null or missing directory gives an empty string.
            if ((directory != null) && Directory.Exists(directory))
            {
                // We only sort files that have matching extension
                foreach (string file in Directory.EnumerateFiles(directory))
                {
                    version = string.Empty;
                    market = string.Empty;
                    parsedVersion = 0;

                    // Only files whose extension matches exactly and whose market letter equals
                    // seekMarket are considered. The match is case-sensitive, so ".BIN" is
                    // skipped. The comparison is strictly greater, so among equal versions the
                    // first file enumerated wins, and a file that parses to 0 is never picked.
                    if (ParseVersionFromFilePath(file, seekExtension, ref version, ref market, ref parsedVersion) &&
                       (market == seekMarket) && (parsedVersion > maxVersion))
                    {
                        retval = file;
                        maxVersion = parsedVersion;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Parse the version from only the filename, does not alter filesystem.
        /// </summary>
        /// <param name="filePath">file path to scan</param>
        /// <param name="seekExt">extension to match, should start with .</param>
        /// <param name="version">"Major.Minor" in string form successfully parsed if return func is true</param>
        /// <param name="market">"E" or "H" targeting education or hacker</param>
        /// <param name="parsedVersion">double based version of version for comparison</param>
        /// <returns>true if the version was parsed from the file name</returns>
        public static bool ParseVersionFromFilePath(string filePath, string seekExt, ref string version, ref string market, ref double parsedVersion)
        {
            bool retval = false;

            // version is reset to "0.0.0" even when the name does not match.
            version = MinimumVersionString;
            if (Path.GetExtension(filePath) == seekExt)
            {
                // Filter off any directory, then off any extension,if marketing string can be extracted, return true
                retval = ParseVersionFromString(Path.GetFileNameWithoutExtension(filePath), ref version, ref market, ref parsedVersion);
            }

            return retval;
        }

        /// <summary>
        /// Parse from a general string
        /// </summary>
        /// <param name="versionstring">string to scan for "Vx.y" pattern</param>
        /// <param name="version">"major.minor" in string form successfully parsed if return func is true</param>
        /// <param name="market">"E" or "H" targeting education or hacker</param>
        /// <param name="parsedVersion">double based version of version for comparison</param>
        /// <returns>true if the value was populated with a recognized marketing string </returns>
        public static bool ParseVersionFromString(string versionstring, ref string version, ref string market, ref double parsedVersion)
        {
            // Finds the first "V<digits>.<digits><optional capital letter>" anywhere in the
            // string. For example, "Firmware_V1.09E" gives major "1", minor "09", market "E" and
            // parsedVersion 1.09.
            Match m = Regex.Match(versionstring, FirmWareVersionRegExp);
            bool retval = false;

            // If there is no match, every ref argument keeps the value the caller passed and false
            // is returned.
            if (m.Success)
            {
                retval = true;
                // market is set even if the numeric parse below fails. A missing letter gives an
                // empty market.
                market = m.Groups[3].Value;
                version = m.Groups[1].Value + "." + m.Groups[2].Value;
                parsedVersion = MinimumVersion;

                // The problem we have here is that there are leading zero's in the minor version which we skip on our initial parse to double, but need
                // to restore.

                short minorVersion;

                // If either the whole version or the minor part fails to parse, false is returned
                // and the minor is taken as 0.
                if (!X3Serialization.TryParseDouble(version, out parsedVersion) || !X3Serialization.TryParseInt16(m.Groups[2].Value, out minorVersion))
                {
                    retval = false;
                    minorVersion = 0;
                }

                // Rebuilds the text from the integer minor, which drops its leading zeros: "1.09"
                // becomes "1.9". parsedVersion still holds 1.09, so version comparisons use
                // parsedVersion, not this text.
                version = m.Groups[1].Value + "." + minorVersion;
            }

            return retval;
        }

        /// <summary>
        /// Indicates if firmware can be updated.
        /// </summary>
        /// <returns>
        /// True if firmware can be updated.
        /// </returns>
        public bool CanUpdateFirmware()
        {
            // Firmware updates are refused while a run is pending or running.
            return !this.LockUI;
        }

        public void RestartBrickIntoFirmwareUpdateMode()
        {
            // This is the same request as UpdateFirmware's, but with no file name.
            UpdateFirmwareRequest request = new UpdateFirmwareRequest()
            {
                FileName = null,
                Abort = false,
            };

            // Progress is reset before the request, so the view never shows values from an earlier
            // update. From here on, ping responses drive it.
            this.ErasingMemoryPercent = 0.0f;
            this.UpdateFirmwarePercent = 0.0f;
            this.IsFirmwareUpdating = true;
            this.IssueQueuedRequest(request, null);
        }

        /// <summary>
        /// Updates the firmware.
        /// </summary>
        public void UpdateFirmware(string fileName)
        {
            // If all go well then the brick will stop responding to pings, or go through a reboot and reset values.
            var request = new UpdateFirmwareRequest()
            {
                FileName = fileName,
                Abort = false,
            };

            this.ErasingMemoryPercent = 0.0f;
            this.UpdateFirmwarePercent = 0.0f;
            this.IsFirmwareUpdating = true;
            this.IssueQueuedRequest(request, null);
        }

        /// <summary>
        /// Aborts the firmware update.
        /// </summary>
        public void AbortUpdateFirmware()
        {
            var request = new UpdateFirmwareRequest()
            {
                Abort = true,
            };

            // Cleared immediately instead of waiting for a ping response to confirm the abort.
            this.IsFirmwareUpdating = false;
            this.IssueQueuedRequest(request, null);
        }

        private float _updateFirmwarePercent;
        private float _erasingMemoryPercent;

        /// <summary>
        /// Gets or sets the update firmware percent.
        /// </summary>
        /// <value>
        /// The update firmware percent.
        /// </value>
        public float UpdateFirmwarePercent
        {
            get
            {
                return this._updateFirmwarePercent;
            }

            set
            {
                if (value != this._updateFirmwarePercent)
                {
                    this._updateFirmwarePercent = value;
                    this.NotifyPropertyChanged("UpdateFirmwarePercent");
                }
            }
        }

        private bool _isFirmwareUpdating;

        public bool IsFirmwareUpdating
        {
            get
            {
                return _isFirmwareUpdating;
            }
            set
            {
                if (value != _isFirmwareUpdating)
                {
                    _isFirmwareUpdating = value;
                    NotifyPropertyChanged(IsFirmwareUpdatingPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the erasing memory percent.
        /// </summary>
        /// <value>
        /// The erasing memory percent.
        /// </value>
        public float ErasingMemoryPercent
        {
            get
            {
                return this._erasingMemoryPercent;
            }

            set
            {
                if (value != this._erasingMemoryPercent)
                {
                    this._erasingMemoryPercent = value;
                    this.NotifyPropertyChanged("ErasingMemoryPercent");
                }
            }
        }

        #endregion

        public bool HighRateDatalogSessionRunning
        {
            get
            {
                return _highRateDataLogSessionRunning;
            }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                this._highRateDataLogSessionRunning = value;
                this.NotifyPropertyChanged(DeviceModel.HighRateDatalogSessionRunningPropertyName);
            }
        }

        public bool IsDataloggerConfigured
        {
            get
            {
                return this._isDataloggerConfigured;
            }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                this._isDataloggerConfigured = value;
                this.NotifyPropertyChanged(IsDataloggerConfiguredPropertyName);
            }
        }        

        /// <summary>
        /// Reports whether the device manager is in the middle of a deployment to the appropriate brick
        /// </summary>
        public bool IsDeploying
        {
            get
            {
                return this._isDeploying;
            }

            set
            {
                // The interaction blocker is started or stopped only on a real change, so repeated
                // sets never start or stop it twice.
                if (value != _isDeploying)
                {
                    if (value)
                        _interactionBlocker.StartBlocking();
                    else
                        _interactionBlocker.StopBlocking();

                    _isDeploying = value;
                    NotifyPropertyChanged(IsDeployingPropertyName);
                }
            }
        }

        private InteractionBlocker _interactionBlocker = new InteractionBlocker();

        private bool _running;

        public bool Running
        {
            get
            {
                return _running;
            }
            set
            {
                // Running also switches probe and highlight polling on or off. LockUI derives from
                // it, so LockUI is announced too.
                if (_running == value)
                    return;

                _running = value;
                if (value)
                {
                    this._isProbesAndExecutionHighlightingEnabled = true;
                }
                else
                {
                    this._isProbesAndExecutionHighlightingEnabled = false;
                }

                NotifyPropertyChanged(DeviceModel.RunningPropertyName);
                NotifyPropertyChanged(DeviceModel.LockUIPropertyName);
            }
        }

        private bool _confirmedRunning;

        public bool ConfirmedRunning
        {
            get
            {
                return _confirmedRunning;
            }
            set
            {
                if (value == this._confirmedRunning)
                    return;

                _confirmedRunning = value;

                NotifyPropertyChanged(DeviceModel.ConfirmedRunningPropertyName);
            }
        }

        bool _isDeploying;
        bool _oscilloscopeModeRunning;
        bool _highRateDataLogSessionRunning;
        bool _isDataloggerConfigured;
        bool _datalogIsActiveDocument;

        public bool OscilloscopeModeRunning
        {
            get
            {
                return this._oscilloscopeModeRunning;
            }
            set
            {
                if (value == _oscilloscopeModeRunning)
                    return;

                _oscilloscopeModeRunning = value;

                this.NotifyPropertyChanged(DeviceModel.OscilloscopeModeRunningPropertyName);
            }
        }

        /// <summary>
        /// Gets the type of the bricks runtime ("EV3, NXT, or PBrick")
        /// </summary>
        public string RuntimeType
        {
            get
            {
                return this.ConnectedDevice.RuntimeType;
            }
        }

        /// <summary>
        /// Delegate for DoBluetoothPair
        /// </summary>
        public ShowBluetoothPairDialog ShowBluetoothPairDialog { get; set; }

        /// <summary>
        /// If null will select first start block in program, otherwise will select the indicated block.
        /// </summary>
        public string UserSelectedStartBlock { get; set; }

        #region Timers

        private DispatcherTimer _brickPollTimer;

        #endregion

        /// <summary>
        /// Indicates that device manager is waiting for appropriate brick to either run the deployed program or download it without running.
        /// </summary>
        private bool _runPending;

        /// <summary>
        /// Gets or sets a value indicating whether waiting for a deploy decision.
        /// </summary>
        /// <value>
        /// <c>true</c> if [deploy decision pending]; otherwise, <c>false</c>.
        /// </value>
        public bool RunPending
        {
            get
            {
                return _runPending;
            }
            set
            {
                if (value == _runPending)
                    return;

                // LockUI derives from RunPending, so it is announced as well.
                _runPending = value;
                NotifyPropertyChanged(DeviceModel.RunPendingPropertyName);
                NotifyPropertyChanged(DeviceModel.LockUIPropertyName);
            }
        }

        /// <summary>
        /// Gets whether the UI is locked because a program is pending or running.
        /// </summary>
        public bool LockUI
        {
            get
            {
                return this.RunPending || this.Running;
            }
        }

        /// <summary>
        /// Gets or sets whether the datalog document is the active document.
        /// </summary>
        public bool DatalogIsActiveDocument
        {
            get
            {
                return this._datalogIsActiveDocument;
            }
            set
            {
                if (value != this._datalogIsActiveDocument)
                {
                    this._datalogIsActiveDocument = value;
                    this.NotifyPropertyChanged(DatalogIsActiveDocumentPropertyName);
                }
            }
        }

        private IEnumerable<ExHighlightInfo> _executionHighlightInfo;

        #region Probe members

        public string ProbeSymbol
        {
            get
            {
                return _probeSymbol;
            }
            set
            {
                _probeSymbol = value;

                // Resolving here also changes what the poll loop reads. A null or empty symbol
                // leaves no symbol info, which stops probe reads.
                _probeSymbolInfo = GetSymbolInfo(_probeSymbol);

                NotifyPropertyChanged("ProbeSymbol");
            }
        }

        public string ProbeValue
        {
            get
            {
                return _probeValue;
            }
            set
            {
                if (_probeValue != value)
                {
                    _probeValue = value;
                    NotifyPropertyChanged("ProbeValue");
                }
            }
        }

        #endregion

        public IEnumerable<ExHighlightInfo> ExecutionHighlightInfo
        {
            get
            {
                return _executionHighlightInfo;
            }
            set
            {
                _executionHighlightInfo = value;
                NotifyPropertyChanged("ExecutionHighlightInfo");
            }
        }


        private string _recognizedSpeech;

        public string RecognizedSpeech
        {
            get
            {
                return this._recognizedSpeech;
            }
            set
            {
                this._recognizedSpeech = value;

                this.NotifyPropertyChanged("RecognizedSpeech");
            }
        }

        /// <summary>
        /// Sets the data log delegate.
        /// </summary>
        /// <param name="dataLogDelegate">The data log delegate.</param>
        public void SetDataLogDelegate(UpdateDataLogValue dataLogDelegate)
        {
            if (dataLogDelegate != null)
            {
                _theDataLogDelegate = dataLogDelegate;
            }
            else
            {
                _theDataLogDelegate = null;
            }
        }

        /// <summary>
        /// Indicates whether the given delegate is the current data log delegate.
        /// </summary>
        /// <param name="dataLogDelegate">The data log delegate to compare.</param>
        /// <returns>True if the given delegate is the current one.</returns>
        public bool CurrentlyHasGivenDataLogDelegate(UpdateDataLogValue dataLogDelegate)
        {
            return _theDataLogDelegate == dataLogDelegate;
        }

        /// <summary>
        /// Sets the delegate for failed datalog session
        /// </summary>
        /// <param name="delgate">The delegate to call when a datalog session fails</param>
        public void SetFailedDatalogSessionDelegate(FailedDatalogSession delgate)
        {
            if (delgate != null)
            {
                _failedDatalogSessionDelegate = new FailedDatalogSession(delgate.Invoke);
            }
            else
            {
                _failedDatalogSessionDelegate = null;
            }
        }

        /// <summary>
        /// Sets the ParseImportedDatalogFile delegate used to populate the datalog page when a datalog file is downloaded and it doesn't match the active recording.
        /// </summary>
        /// <param name="dataLogDelegate">delegate to 'real' parser</param>
        public void SetParseImportedDatalFileDelegate(ParseImportedDatalogFile dataLogDelegate)
        {
            if (dataLogDelegate != null)
            {
                _parseImportedDatalogFileDelgate = new ParseImportedDatalogFile(dataLogDelegate.Invoke);
            }
            else
            {
                _parseImportedDatalogFileDelgate = null;
            }
        }

        /// <summary>
        /// If running and identifier matches, force execution to start running at specified start block
        /// </summary>
        /// <param name="identifier">The start block unique identifier</param>
        public void StartBlockTrigger(string identifier)
        {
            // When nothing is running, the block becomes the user's chosen start block and the
            // program is downloaded and run. When running, a single zero byte is written at the
            // start block's symbol offset in segment 0. An unknown identifier does nothing.
            if (!Running)
            {
                if (this.IsDeviceSelected)
                {
                    // Uses the same "StartBlock:" key prefix as the package symbol table and
                    // SelectStartBlockOffsets.
                    UserSelectedStartBlock = "StartBlock:" + identifier;
                    DownloadAndRunButtonPressed();
                }
            }
            else
            {
                SymbolInfo symbolInfo = GetSymbolInfo("StartBlock:" + identifier);
                if (symbolInfo != null)
                {
                    byte[] data = new byte[1];
                    WriteTargetMemory(0, symbolInfo.Offset, data);
                }
            }
        }

        /// <summary>
        /// Gets the deployment info of the active project.
        /// </summary>
        public IProvideProjectDeploymentInfo ProjectDeploymentInfo
        {
            get
            {
                return this.TopLevelProjectProvider.GetActiveX3ProjectInstanceExportedValue<IProvideProjectDeploymentInfo>();
            }
        }

        /// <summary>
        /// Starts the data log session.
        /// </summary>
        public void StartDataLogSession(List<NationalInstruments.X3.BrickServerShared.DataLogPortConfigInfo> portSensorPairs, double duration, double rate, bool isHighRate, string logFileBaseName, System.Action action)
        {
            // Without a serial number, nothing is sent and no callback runs.
            if (this.ConnectedDevice.SerialNumber != null)
            {
                NationalInstruments.X3.BrickServerShared.StartDataLogSessionRequest request;

                request = new NationalInstruments.X3.BrickServerShared.StartDataLogSessionRequest()
                {
                    Duration = duration,
                    Rate = rate,
                    PortSensorPairs = portSensorPairs,
                    DeploymentFolderName = this.ProjectDeploymentInfo.DeploymentFolderName,
                    LogFileBaseName = logFileBaseName,
                    IsHighRate = isHighRate
                };

                // Queued, so it is sent after any pending connect or stop request.
                this.IssueQueuedRequest(
                        request,
                        (theSender, e) =>
                                {
                                    NationalInstruments.X3.BrickServerShared.StartDataLogSessionResponse response =
                                            (NationalInstruments.X3.BrickServerShared.StartDataLogSessionResponse)e.Response;
                                    if ((e.Error == null) && (!e.Cancelled) && !response.SessionInfo.Error)
                                    {
                                        // X3 project only
                                        if (action != null)
                                        {
                                            action.Invoke();
                                        }

                                        // A high-rate log keeps its session info, so the file can
                                        // be imported once the brick reports that the program has
                                        // ended.
                                        if (isHighRate)
                                        {
                                            // need to wait for brick to signal completion of session before we can copy the file
                                            this.HighRateDatalogSessionRunning = !response.SessionInfo.Error;
                                            this._highRateDatalogSessionInfo = response.SessionInfo;
                                        }
                                        else
                                        {
                                            this.HighRateDatalogSessionRunning = false;
                                        }
                                    }
                                    else
                                    {
                                        this._failedDatalogSessionDelegate();
                                        MessageDialog.ShowError(MessagesWarningsErrors.DatalogVMLogNameError);
                                    }
                                });
            }
        }

        /// <summary>
        /// Stops the data log session.
        /// </summary>
        public void StopDataLogSession()
        {
            var request = new NationalInstruments.X3.BrickServerShared.StopDataLogSessionRequest();
            this.IssueQueuedRequest(request, null);
        }

        /// <summary>
        /// Runs the oscilloscope mode.
        /// </summary>
        public void StartOscilloscopeMode(List<OscilloscopePortConfigInfo> portSensorPairs)
        {
            if (this.ConnectedDevice.SerialNumber != null)
            {
                // Resets the sample counter so plotted X values start at 0.
                this._oscilloscopeModeSampleCounter = 0;

                this.ResetPortCount(string.Empty);

                // Update status of ports which are in use.
                foreach (OscilloscopePortConfigInfo config in portSensorPairs)
                {
                    // Claims each configured port with DataloggerConfigured status for the length
                    // of the session.
                    this.PortConfigurator.AddPortClaim(new PortClaim(config.Port, PortClaimerPortStatus.DataloggerConfigured, config.BlockDefinition));
                }

                this._portSensorPairs = portSensorPairs;

                this.OscilloscopeModeRunning = true;
            }
        }

        /// <summary>
        /// Stops oscilloscope mode.
        /// </summary>
        public void StopOscilloscopeMode()
        {
            this.OscilloscopeModeRunning = false;

            /* Delegate tells the command how to plot the data - since the datalogger is no longer
             * running, that delegate is null.
             */
            this._theDataLogDelegate = null;
        }

        public bool FirmwareUpdaterShowing
        {
            get { return _firmwareUpdaterShowing; }
            set { _firmwareUpdaterShowing = value; }
        }

        /// <summary>
        /// Updates the storage info.
        /// </summary>
        public void UpdateStorageInfo(SuccessAction successAction)
        {
            // No request and no callback when there is no serial number or a firmware update is
            // running.
            if (this.ConnectedDevice.SerialNumber != null && !this.ConnectedDevice.UpdatingFirmware)
            {
                var request = new NationalInstruments.X3.BrickServerShared.GetStorageInfoRequest();

                this.BrickServerClient.IssueRequest(
                request,
                (theSender, theE) =>
                {
                    if (theE.Cancelled || theE.Error != null)
                    {
                        successAction.Invoke(false);
                        return;
                    }

                    NationalInstruments.X3.BrickServerShared.GetStorageInfoResponse response = (NationalInstruments.X3.BrickServerShared.GetStorageInfoResponse)theE.Response;
                    this.SDFreeKb = response.SDCardFreeKB;
                    this.SDTotalKb = response.SDCardTotalKB;

                    this.FlashFreeKb = response.FlashFreeKB;
                    this.FlashTotalKb = response.FlashTotalKB;

                    successAction.Invoke(true);
                });
            }
        }

        #region Buttons

        /// <summary>
        /// Export files
        /// </summary>
        /// <param name="storageLocation">The storage location of the file</param>
        /// <param name="fileName">The long filename</param>
        /// <param name="saveToDisk">Determine if we launch a save-as dialog</param>
        /// <param name="successAction">A delegate to perform on successful download (where file data is expected to be returned in saveToDisk is false)</param>
        public void UploadFile(NationalInstruments.X3.BrickServerShared.FileStorageLocation storageLocation, string fileName, bool saveToDisk, UploadSuccessAction successAction)
        {
            NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceRequest uploadFileRequest = new NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceRequest()
            {
                FileName = fileName,
                StorageLocation = storageLocation
            };

            // Callback arguments are (false, null, null) on any transport or response error, and
            // (true, true, data) when not saving to disk. When saving, they are (true, true, null)
            // after writing or when the dialog is cancelled, and (true, false, null) if writing
            // fails.
            this.BrickServerClient.IssueRequest(
                uploadFileRequest,
                (theSender, e) =>
                {
                    NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceResponse uploadFileResponse = (NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceResponse)e.Response;

                    if ((e.Error == null) && !e.Cancelled && !uploadFileResponse.Error)
                    {
                        if (saveToDisk == false)
                        {
                            successAction.Invoke(true, true, uploadFileResponse.Data);
                        }
                        else
                        {
                            NationalInstruments.X3.Base.X3SaveFileDialog sfd = new NationalInstruments.X3.Base.X3SaveFileDialog(Client);

                            string[] fileNameParts = fileName.Split('/');
                            // Uses the last '/'-separated part, so "a/b/data.txt" gives
                            // "data.txt".
                            sfd.DefaultFileName = fileNameParts[fileNameParts.Length - 1];

                            sfd.ShowDialog((result) =>
                            {
                                if (result)
                                {
                                    try
                                    {
                                        Stream theStream = sfd.OpenFile();
                                        BinaryWriter theStreamWriter = new BinaryWriter(theStream);
                                        theStreamWriter.Write(uploadFileResponse.Data);
                                        theStreamWriter.Close();
                                        theStream.Close();

                                        successAction.Invoke(true, true, null);
                                    }
                                    catch
                                    {
                                        successAction.Invoke(true, false, null);
                                    }
                                }
                                else
                                {
                                    successAction.Invoke(true, true, null);
                                }
                            });
                        }
                    }
                    else
                    {
                        successAction.Invoke(false, null, null);
                    }
                });
        }

        /// <summary>
        /// Copy file
        /// </summary>
        /// <param name="sourceStorageLocation">The source location of the file</param>
        /// <param name="sourcePath">The source long filename</param>
        /// <param name="destinationStorageLocation">The destination location of the file</param>
        /// <param name="destinationPath">The destination long filename</param>
        /// <param name="successAction">A delegate to perform on successful copy</param>
        public void CopyFile(NationalInstruments.X3.BrickServerShared.FileStorageLocation sourceStorageLocation, string sourcePath, NationalInstruments.X3.BrickServerShared.FileStorageLocation destinationStorageLocation, string destinationPath, SuccessAction successAction)
        {
            NationalInstruments.X3.BrickServerShared.CopyFileOnBrickRequest uploadFileRequest = new NationalInstruments.X3.BrickServerShared.CopyFileOnBrickRequest()
            {
                SourceStorageLocation = sourceStorageLocation,
                SourcePath = sourcePath,
                DestinationStorageLocation = destinationStorageLocation,
                DestinationPath = destinationPath
            };

            this.BrickServerClient.IssueRequest(
                uploadFileRequest,
                (theSender, e) =>
                {
                    // Only transport errors and cancellation count as failure. The response body
                    // is not inspected.
                    if ((e.Error == null) && !e.Cancelled)
                    {
                        successAction.Invoke(true);
                    }
                    else
                    {
                        successAction.Invoke(false);
                    }
                });
        }

        /// <summary>
        /// Delete file
        /// </summary>
        /// <param name="storageLocation">The storage location of the file</param>
        /// <param name="path">The long filename</param>
        /// <param name="successAction">A delegate to perform on successful delete</param>
        public void DeleteFileOrFolder(NationalInstruments.X3.BrickServerShared.FileStorageLocation storageLocation, string path, SuccessAction successAction)
        {
            NationalInstruments.X3.BrickServerShared.DeleteFileFromBrickRequest deleteFileFromBrickRequest = new NationalInstruments.X3.BrickServerShared.DeleteFileFromBrickRequest()
            {
                StorageLocation = storageLocation,
                FilePath = path
            };

            this.BrickServerClient.IssueRequest(
                deleteFileFromBrickRequest,
                (theSender, e) =>
                {
                    if ((e.Error == null) && !e.Cancelled && !((NationalInstruments.X3.BrickServerShared.DeleteFileFromBrickResponse)e.Response).Error)
                    {
                        successAction.Invoke(true);
                    }
                    else
                    {
                        successAction.Invoke(false);
                    }
                });
        }

        /// <summary>
        /// Imports a datalog file so data can be viewed on the datalog page.
        /// </summary>
        /// <param name="storageLocation">the location of the file on the brick</param>
        /// <param name="fileName">the file to import, including path</param>
        /// <param name="parseImportedDatalogFileDelegate">the delegate used to parse the imported file</param>
        /// <param name="successAction">a delegate  to perform when completed successfully</param>
        public void ImportDatalogFile(NationalInstruments.X3.BrickServerShared.FileStorageLocation storageLocation, string fileName, ParseImportedDatalogFile parseImportedDatalogFileDelegate, ImportSuccessAction successAction)
        {
            NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceRequest uploadFileRequest = new NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceRequest()
            {
                StorageLocation = storageLocation,
                FileName = fileName
            };

            this.BrickServerClient.IssueRequest(
                uploadFileRequest,
                (theSender, e) =>
                {
                    if ((e.Error == null) && !e.Cancelled)
                    {
                        NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceResponse uploadFileResponse =
                            (NationalInstruments.X3.BrickServerShared.UploadFileFromDeviceResponse)e.Response;

                        // Reports (true, true) when parsed, (true, false) when the parser throws,
                        // and (false, null) on a transport or response error.
                        if (!uploadFileResponse.Error)
                        {
                            try
                            {
                                parseImportedDatalogFileDelegate(uploadFileResponse.Data);
                                successAction(true, true);
                            }
                            catch (Exception)
                            {
                                successAction(true, false);
                                return;
                            }
                        }
                        else
                        {
                            successAction(false, null);
                            return;
                        }
                    }
                    else
                    {
                        successAction(false, null);
                    }
                });
        }

        #region Firmware Updates

        /// <summary>
        /// Gets the file name of the most recent bin file from the user's firmware directory.
        /// </summary>
        public string MostRecentFirmwareFile()
        {
            return MostRecentFile(this.Client.AbsolutizePath(Pseudopaths.FirmwareDirectory), ".bin", this.ConfigTokens.EducationVersion ? "E" : "H");
        }

        #endregion

        /// <summary>
        /// Writes the contents of a file to the device.  Will overwrite existing file.
        /// </summary>
        public void DownloadFile(NationalInstruments.X3.BrickServerShared.FileStorageLocation? storageLocation, string filePath, Byte[] data, SuccessAction successAction)
        {
            NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceRequest downloadFileRequest = new NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceRequest()
            {
                FilePath = filePath,
                Data = data,
                StorageLocation = storageLocation,
                Overwrite = true
            };

            // Sent directly rather than through the queue, and overwrites any existing file.
            this.BrickServerClient.IssueRequest(
                downloadFileRequest,
                (theSender, e) =>
                {
                    if ((e.Error == null) && !e.Cancelled && !((NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceResponse)e.Response).Error)
                    {
                        successAction.Invoke(true);
                    }
                    else
                    {
                        successAction.Invoke(false);
                    }
                });
        }

        /// <summary>
        /// Writes the contents of a file to the device.  Will overwrite existing file.
        /// </summary>
        public void DownloadFile(string filePath, Byte[] data)
        {
            NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceRequest downloadFileRequest = new NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceRequest()
            {
                FilePath = filePath,
                Data = data,
                Overwrite = true
            };

            // Queued, so it stays in order with other queued requests. A failure only shows an
            // error naming the file path.
            this.IssueQueuedRequest(
                downloadFileRequest,
                (theSender, e) =>
                {
                    NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceResponse response = (NationalInstruments.X3.BrickServerShared.DownloadFileToDeviceResponse)e.Response;
                    if ((e.Error != null) || e.Cancelled || response.Error)
                    {
                        MessageDialog.ShowError(string.Format(CultureInfo.InvariantCulture, MessagesWarningsErrors.DeployFileError, filePath));
                    }
                });
        }

        #endregion

        #region Probe

        /// <summary>
        /// Starts polling the probe for the given symbol.
        /// </summary>
        /// <param name="identifier">unique identifier of the symbol to probe</param>
        public void EnableProbePolling(string identifier)
        {
            // The shown value is cleared only when a different symbol is probed.
            if (identifier != _probeIdentifier)
            {
                //new probe so reset value.
                _probeIdentifier = identifier;

                this.ProbeValue = string.Empty;
            }

            // The symbol info is looked up on every call, even for the same identifier, so a newly
            // deployed package is picked up.
            _probeSymbolInfo = GetSymbolInfo(identifier);
        }

        /// <summary>
        /// Gets the symbol info for the symbol in the running VI
        /// </summary>
        /// <param name="identifier">unique identifier of the symbol of interest</param>
        /// <returns>provides info needed to read memory for symbol</returns>
        public SymbolInfo GetSymbolInfo(string identifier)
        {
            SymbolInfo theResult = null;
            ExecutionAndDebugVI runningVI = null;

            var vIDocument = this.RunningVIDocument;
            if (vIDocument != null && vIDocument.CompilerService != null)
            {
                runningVI = vIDocument.CompilerService.ExecutionVI as NationalInstruments.LabVIEW.VI.VirtualMachine.Target.ExecutionAndDebugVI;
            }

            // Returns null when there is no running document or compiler service, the execution VI
            // is not an ExecutionAndDebugVI, the identifier is null or empty, or there is no
            // deployed package or symbol table. A null result stops probe reads.
            if ((runningVI != null) && !string.IsNullOrEmpty(identifier) && runningVI.DeployedPackage != null)
            {
                BuiltPackage thePackage = runningVI.DeployedPackage.Package;

                if (thePackage != null)
                {
                    Dictionary<string, SymbolInfo> dict = thePackage.SymbolOffsets;
                    if (dict != null)
                    {
                        dict.TryGetValue(identifier, out theResult);
                    }
                }
            }

            return theResult;
        }

        private void StartExecutionHighlight()
        {
            if (this.RunningVIDocument != null)
            {
                IExecutionVI ev = this.RunningVIDocument.CompilerService.ExecutionVI;

                _execHighlighting.SetupExHighlightSymbols(ev);

                ExecutionHighlightInfo = _execHighlighting.HighlightInfo.Values;
            }
        }

        /// <summary>
        /// Helper function to select the symbol offsets for all the start blocks in the current VI
        /// that will be needed to populate the SymbolOffsets arrayList of the StartProgramRequest
        /// payload
        /// </summary>
        private List<int> SelectStartBlockOffsets()
        {
            List<int> theResult = new List<int>();

            IExecutionVI runningVI = (this.RunningVIDocument != null) ? this.RunningVIDocument.CompilerService.ExecutionVI : null;
            if (runningVI != null)
            {
                // With no user choice the list is empty. With a choice, it holds the offsets of
                // every other start block whose key begins with "StartBlock:<running file name>:".
                // The chosen block is left out.
                if (this.UserSelectedStartBlock != null)
                {
                    ExecutionAndDebugVI ev = runningVI as ExecutionAndDebugVI;
                    BuiltPackage builtPackage = ev.DeployedPackage.Package;

                    // now look at other start points
                    Dictionary<string, SymbolInfo> dict = builtPackage.SymbolOffsets;

                    foreach (KeyValuePair<string, SymbolInfo> item in dict)
                    {
                        if (item.Key.StartsWith("StartBlock:" + RunningVIDocument.FileName + ":"))
                        {
                            if (item.Key != this.UserSelectedStartBlock)
                            {
                                theResult.Add(item.Value.Offset);
                            }
                        }
                    }
                }
            }

            // Cleared on every call, so a user's choice applies to exactly one program start.
            this.UserSelectedStartBlock = null;

            return theResult;
        }

        public void InvokeOnTargetStatusChanged(NationalInstruments.LabVIEW.VI.VirtualMachine.Target.TargetStatusChangedEventArgs e)
        {
            if (OnTargetStatusChanged != null)
                OnTargetStatusChanged(this, e);
        }

        #region Bricks

        /// <summary>
        /// Whether or not the given Device Description represents a fake device.
        /// </summary>
        /// <param name="deviceInfo">The Device Description to check.</param>
        /// <returns>True if the device is a fake device.</returns>
        public static bool IsFakeDevice(DeviceDescription deviceInfo)
        {
            if (deviceInfo.SerialNumber == FakePBrickGuid || deviceInfo.SerialNumber == FakeNXTGuid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Thread safely issue a client request
        /// </summary>
        /// <param name="request">the request to be sent</param>
        /// <param name="handler">the handler to be invoked</param>
        internal void IssueQueuedRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler)
        {
            // Requests go out one at a time, in FIFO order. Only the call that takes the queue
            // from empty to one entry starts sending. Later calls just enqueue, and the completion
            // chain in ProcessQueuedRequest picks them up.
            var processRequest = false;
            lock (_pendingRequests)
            {
                _pendingRequests.Enqueue(new Tuple<ClientRequest, EventHandler<RequestCompletedEventArgs>>(request, handler));
                if (_pendingRequests.Count == 1)
                {
                    processRequest = true;
                }
            }

            // Called outside the lock. ProcessQueuedRequest takes it again.
            if (processRequest)
                ProcessQueuedRequest();
        }

        #region Files

        /// <summary>
        /// Lists the files on the device.
        /// </summary>
        public void ListFiles(NationalInstruments.X3.BrickServerShared.FileStorageLocation storageLocation, SuccessAction successAction)
        {
            // Build up list we'll assign at the end.
            List<NationalInstruments.X3.BrickServerShared.DeviceFileFolderInfo> fileList = new List<NationalInstruments.X3.BrickServerShared.DeviceFileFolderInfo>();

            // No request and no callback when there is no serial number or a firmware update is
            // running.
            if (this.ConnectedDevice.SerialNumber != null)
            {
                if (!this.ConnectedDevice.UpdatingFirmware)
                {
                    var request = new NationalInstruments.X3.BrickServerShared.ListFilesRequest()
                    {
                        StorageLocation = storageLocation
                    };

                    this.BrickServerClient.IssueRequest(
                    request,
                    (theSender, theE) =>
                    {
                        if (theE.Cancelled || theE.Error != null)
                        {
                            successAction.Invoke(false);
                            return;
                        }

                        NationalInstruments.X3.BrickServerShared.ListFilesResponse response = (NationalInstruments.X3.BrickServerShared.ListFilesResponse)theE.Response;

                        if (response.Error || response.FileList == null)
                        {
                            successAction.Invoke(false);
                            return;
                        }

                        foreach (NationalInstruments.X3.BrickServerShared.DeviceFileFolderInfo dffInfo in response.FileList)
                        {
                            try
                            {
                                // Path.GetFileName serves only as a validity check. A name with
                                // characters invalid in paths throws, and that entry is skipped
                                // and logged with its character codes.
                                string fileName = Path.GetFileName(dffInfo.Name);
                            }
                            catch
                            {
                                StringBuilder charactersValues = new StringBuilder();
                                foreach (char ch in dffInfo.Name)
                                {
                                    charactersValues.Append(((int)ch).ToString() + " ");
                                }

                                X3Log.DebugLog.WriteLine("Brick sent invalid filename to software. Filename: " + dffInfo.Name + " Character Values: " + charactersValues.ToString());

                                continue;
                            }

                            fileList.Add(dffInfo);
                        }

                        // Files is replaced only after a successful listing. A failure keeps the
                        // previous list.
                        this.Files = fileList;
                        successAction.Invoke(true);
                    });
                }
            }
        }

        #endregion

        #region BrickPollingLogic

        private bool _pingRequestCurrentlyOutstanding = false;
        private bool _isProbesAndExecutionHighlightingEnabled = false;

        private void BrickPollTimer_Tick(object sender, EventArgs e)
        {
            // At most one ping is outstanding, and PingRequestCompletedEventHandler clears the
            // flag. The ping goes through the request queue. While a long queued request such as a
            // connect or a firmware update is in flight, no new ping is sent and no ping responses
            // are processed.
            if (_pingRequestCurrentlyOutstanding == false)
            {
                _pingRequestCurrentlyOutstanding = true;

                IssueQueuedRequest(
                    new NationalInstruments.X3.BrickServerShared.PingRequest(),
                    PingRequestCompletedEventHandler);
            }

            // Probe and highlight reads happen only while Running (which sets the enable flag) and
            // the brick has confirmed a running program. They bypass the queue and call the client
            // directly. Each has its own in-progress flag, so at most one of each is outstanding.
            if (this._isProbesAndExecutionHighlightingEnabled && this.ConfirmedRunning)
            {
                if (_probeSymbolInfo != null && _readProbeInProgress == false)
                {
                    // An offset of -1 means the symbol has no memory on the brick, so its default
                    // value is shown without a read.
                    if (_probeSymbolInfo.Offset == -1)
                    {
                        //default value
                        this.ProbeValue = BytesToString(_probeSymbolInfo.DefaultValue, _probeSymbolInfo.TargetDataType);
                    }
                    else
                    {
                        _readProbeInProgress = true;

                        // Arrays and strings are read with isHandle set. Every other type is read
                        // in place.
                        bool isHandle = _probeSymbolInfo.TargetDataType.IsArray || _probeSymbolInfo.TargetDataType.TypeCode == TypeCode.String;

                        ReadTargetMemory(_probeSymbolInfo.Segment, _probeSymbolInfo.Offset, ByteCountForData(_probeSymbolInfo.TargetDataType), isHandle, OnProbeReadCompletedEventHandler);
                    }
                }

                // pull in all execution highlight bits
                if (_execHighlighting.MemoryLength > 0 && _readExHighlightInProgress == false && !ConfigTokens.DisableExecutionHighlighting)
                {
                    // The whole highlight block is read from segment 0 in one request. The read is
                    // skipped when the block is empty or highlighting is disabled in the config
                    // tokens.
                    _readExHighlightInProgress = true;
                    ReadTargetMemory(0, _execHighlighting.MemoryOffset, _execHighlighting.MemoryLength, false, OnExHighlightReadCompletedEventHandler);
                }
            }
        }

        private int ByteCountForData(NationalInstruments.SourceModel.DataTypes.IDataType theType)
        {
            // Gives the byte count to read for a probed value. Double is read as 4 bytes, which
            // matches BytesToString decoding both Single and Double as a 4-byte float. Strings and
            // objects use fixed counts of 22 and 20. Any type not listed reads 1 byte.
            switch (theType.TypeCode)
            {
                case TypeCode.Single:
                case TypeCode.Double:
                    return 4;
                case TypeCode.Int16:
                case TypeCode.UInt16:
                    return 2;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Boolean:
                    return 1;

                case TypeCode.Int32:
                case TypeCode.UInt32:
                    return 4;
                case TypeCode.String:
                    return 22;
                case TypeCode.Object:
                    return 20;
            }

            return 1;
        }

        private string BytesToString(byte[] data, NationalInstruments.SourceModel.DataTypes.IDataType theType)
        {
            string result = String.Empty;

            // If the buffer is too short for a BitConverter call, the ArgumentException is
            // swallowed and the result is an empty string. An empty buffer for Byte or Boolean
            // throws IndexOutOfRangeException, which is not caught. The read handler filters out
            // empty buffers before calling this.
            try
            {
                switch (theType.TypeCode)
                {
                    case TypeCode.Single:
                    case TypeCode.Double:
                        {
                            float value = BitConverter.ToSingle(data, 0);
                            // NaN is shown as "----", the same placeholder used when no probe
                            // value is known.
                            if (float.IsNaN(value))
                            {
                                result = "----";
                            }
                            else
                            {
                                // Up to four decimals, with trailing zeros dropped: 3.14159 gives
                                // "3.1416" and 2.0 gives "2".
                                result = value.ToString("0.####", CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                    case TypeCode.Int32:
                        {
                            int value = BitConverter.ToInt32(data, 0);
                            result = value.ToString(CultureInfo.InvariantCulture);
                        }
                        break;
                    case TypeCode.Int16:
                        {
                            short value = BitConverter.ToInt16(data, 0);
                            result = value.ToString(CultureInfo.InvariantCulture);
                        }
                        break;
                    case TypeCode.UInt16:
                        {
                            ushort value = BitConverter.ToUInt16(data, 0);
                            result = value.ToString(CultureInfo.InvariantCulture);
                        }
                        break;
                    case TypeCode.Byte:
                        {
                            result = data[0].ToString(CultureInfo.InvariantCulture);
                        }
                        break;
                    case TypeCode.Boolean:
                        {
                            // Any non-zero byte counts as True.
                            result = data[0] != 0 ? "True" : "False";
                        }
                        break;
                    case TypeCode.String:
                        {
                            // The whole buffer is decoded as UTF-8, including any bytes after the
                            // text.
                            result = Encoding.UTF8.GetString(data, 0, data.Count());
                            break;
                        }
                    default:
                        if (theType.IsArray)
                        {
                            switch (theType.GetElementType().TypeCode)
                            {
                                case TypeCode.Single:
                                case TypeCode.Double:
                                    {
                                        // The element count is the byte count divided by 4. If the
                                        // buffer is not a multiple of 4, BlockCopy throws
                                        // ArgumentException, which is caught below. For example,
                                        // 10 bytes gives 2 floats, the copy throws, and the result
                                        // is an empty string.
                                        float[] floats = new float[data.Length / 4];
                                        Buffer.BlockCopy(data, 0, floats, 0, data.Length);
                                        result = X3Serialization.CreateSerializedArrayStringFromSerializedElements(floats.Select(t => t.ToString()));
                                        break;
                                    }
                                case TypeCode.Boolean:
                                    // One byte per element, and a non-zero byte is True.
                                    result = X3Serialization.CreateSerializedArrayStringFromSerializedElements(data.Select(t => t != 0 ? "True" : "False"));
                                    break;
                                default:
                                    // Element types other than float and Boolean are shown as "?".
                                    result = "?";
                                    break;
                            }
                        }
                        else
                        {
                            result = "?";
                        }
                        break;
                }
            }
            catch (System.ArgumentException)
            {
            }
            return result;
        }

        private void OnProbeReadCompletedEventHandler(object sender, ReadCompletedEventArgs e)
        {
            // A failed or empty read leaves the last shown value in place. The in-progress flag is
            // always cleared, so the next tick can read again.
            if (_probeSymbolInfo != null && e.Buffer != null && e.Buffer.Any())
            {
                this.ProbeValue = BytesToString(e.Buffer, _probeSymbolInfo.TargetDataType);
            }

            _readProbeInProgress = false;
        }

        private void OnExHighlightReadCompletedEventHandler(object sender, ReadCompletedEventArgs e)
        {
            // Reads that complete after the brick stops confirming a run are discarded, so the
            // highlight does not change after the program ends.
            if (this.ConfirmedRunning)
            {
                _execHighlighting.ProcessUpdate(e.Buffer);
                ExecutionHighlightInfo = _execHighlighting.HighlightInfo.Values;
            }

            _readExHighlightInProgress = false;
        }

        #region Connect/Disconnect

        /// <summary>
        /// Connects the device.
        /// </summary>
        /// <param name="theDeviceInfo">The device information.</param>
        public void ConnectDevice(DeviceDescription theDeviceInfo, String desiredTransport, String passkey)
        {
            //If device is null it means there was an error parsing the NXT and we should revert to the default empire
            if (theDeviceInfo == null)
            {
                this.RefreshProperties();
                return;
            }

            // Low-speed EV3 connections are rejected before any disconnect, so the current device
            // stays connected.
            if (theDeviceInfo.RuntimeType == "EV3:LowSpeed")
            {
                _usbLowSpeedError.Show();
                this.RefreshProperties();
                return;
            }

            // A broken transport is also rejected before any disconnect.
            if (theDeviceInfo.TransportState == "Broken")
            {
                _connectionTipsError.Show();
                this.RefreshProperties();
                return;
            }

            // If we are switching connection (to a serial different connected device)
            if (this.ConnectedDevice == null || (this.ConnectedDevice.SerialNumber != theDeviceInfo.SerialNumber))
            {
                // A different serial number disconnects the current device first. Reconnecting the
                // same device, for example over another transport, skips the disconnect.
                // ConnectedDevice is null only on the first call.
                this.DisconnectDevice();
            }

            // Fake devices connect locally, with no server request.
            if (IsFakeDevice(theDeviceInfo))
            {
                this.ConnectedDevice = theDeviceInfo;
                this.ConnectedDevice.Connected = true;
                this.ConnectedDevice.ConnectedTransport = string.Empty;
                this.PortConfigurator.Initialize(this.ConnectedDevice.RuntimeType);
                this.ConfirmedRunning = false;
                this.FirmwareVersion = null;
                this.Running = false;

                this.RefreshProperties();
            }
            else
            {
                NationalInstruments.X3.BrickServerShared.ConnectDeviceRequest connectDeviceRequest = new NationalInstruments.X3.BrickServerShared.ConnectDeviceRequest()
                {
                    DeviceID = theDeviceInfo.SerialNumber,
                    DesiredTransport = desiredTransport,
                    BluetoothPasskey = passkey,
                };

                // Goes through the queue, so it is sent after the disconnect request queued by
                // DisconnectDevice.
                this.IssueQueuedRequest(
                    connectDeviceRequest,
                    (theSender2, theE2) =>
                    {
                        // Cancellation changes no device, but the common tail below still runs.
                        if (theE2.Cancelled)
                        {
                            X3Log.DebugLog.WriteLine("Connection transaction cancelled");
                        }
                        else
                        {
                            NationalInstruments.X3.BrickServerShared.ConnectDeviceResponse connectDeviceResponse = (NationalInstruments.X3.BrickServerShared.ConnectDeviceResponse)theE2.Response;
                            // Analytics failures are logged and never stop the connection
                            // handling.
                            try
                            {
                                Dictionary<string, object> properties = new Dictionary<string, object>();
                                properties["Connect Device Result"] = connectDeviceResponse.Result;
                                properties["Firmware Version"] = connectDeviceResponse.FirmwareVersionString;
                                properties["Connected Transport"] = connectDeviceResponse.ConnectedTransport;
                                Logger.Track(AdobeAnalyticsLogger.ConnectionActionId, properties: properties);
                            }
                            catch (Exception e)
                            {

                                X3Log.DebugLog.WriteLine("Adobe logging error at {0} - {1}", this, e.Message);
                            }
                            switch (connectDeviceResponse.Result)
                            {
                                case NationalInstruments.X3.BrickServerShared.ConnectionResult.Success:
                                    this.ConnectedDevice = theDeviceInfo;
                                    this.ConnectedDevice.Connected = true;
                                    this.ConnectedDevice.ConnectedTransport = ((NationalInstruments.X3.BrickServerShared.ConnectDeviceResponse)theE2.Response).ConnectedTransport;
                                    this.FirmwareVersion = ((NationalInstruments.X3.BrickServerShared.ConnectDeviceResponse)theE2.Response).FirmwareVersionString;

                                    // FirmwareVersion must be set before this check reads it.
                                    CheckFirmwareVersion();
                                    break;

                                case NationalInstruments.X3.BrickServerShared.ConnectionResult.AvailableTransportMismatch:
                                    // A failed connect falls back to the default fake brick, still
                                    // marked connected, and clears the transport on the device
                                    // that was asked for.
                                    this.ConnectedDevice = _defaultBrick;
                                    this.ConnectedDevice.Connected = true;
                                    this.ConnectedDevice.ConnectedTransport = string.Empty;
                                    theDeviceInfo.ConnectedTransport = string.Empty;
                                    _connectionTipsError.Show();
                                    break;

                                case NationalInstruments.X3.BrickServerShared.ConnectionResult.PromptForPasskey:
                                    // ConnectedDevice is not changed here. The pairing dialog
                                    // receives the serial number.
                                    this.ShowBluetoothPairDialog(theDeviceInfo.SerialNumber);
                                    break;

                                case NationalInstruments.X3.BrickServerShared.ConnectionResult.Unknown:
                                case NationalInstruments.X3.BrickServerShared.ConnectionResult.Failure:
                                default:
                                    this.ConnectedDevice = _defaultBrick;
                                    this.ConnectedDevice.Connected = true;
                                    this.ConnectedDevice.ConnectedTransport = string.Empty;
                                    theDeviceInfo.ConnectedTransport = string.Empty;
                                    // Bluetooth failures show the protocol error, and other
                                    // failures show the connection tips.
                                    if (desiredTransport == "BTH")
                                    {
                                        _deviceManagerBrickProtocolError.Show();
                                    }
                                    else
                                    {
                                        _connectionTipsError.Show();
                                    }
                                    break;
                            }
                        }

                        // Runs for every outcome. The running flags are cleared, ports are reset
                        // for the runtime now connected, and bindings are refreshed.
                        this.ConfirmedRunning = false;
                        this.Running = false;
                        this.PortConfigurator.Initialize(this.ConnectedDevice.RuntimeType);
                        this.RefreshProperties();
                    });
            }
        }

        /// <summary>
        /// Unselects the selected brick
        /// </summary>
        private void DisconnectDevice()
        {
            if (this.ConnectedDevice != null)
            {
                // Ends any high-rate session locally.
                this.HighRateDatalogSessionRunning = false;
                this.ConnectedDevice.Connected = false;
                this.ConnectedDevice.ConnectedTransport = string.Empty;

                // Fake devices have no server-side connection or polling to stop.
                if (!IsFakeDevice(this.ConnectedDevice))
                {
                    // The polling request id is the device's serial number.
                    this.StopPollingPingServerRequest(this.ConnectedDevice.SerialNumber);

                    var request = new NationalInstruments.X3.BrickServerShared.DisconnectDeviceRequest();
                    // Queued, so a following connect request is sent after it.
                    this.IssueQueuedRequest(request, null);

                    try
                    {
                        Dictionary<string, object> properties = new Dictionary<string, object>();
                        properties["Disconnect Device"] = true;
                        Logger.Track(AdobeAnalyticsLogger.ConnectionActionId, properties: properties);
                    }
                    catch (Exception e)
                    {

                        X3Log.DebugLog.WriteLine("Adobe logging error at {0} - {1}", this, e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Connect using default device guids.
        /// </summary>
        public void Disconnect()
        {
            // ConnectDevice performs the disconnect when it switches to the default brick.
            this.ConnectDevice(_defaultBrick, String.Empty, null);
        }

        /// <summary>
        /// Stops polling the given request on the brick server.
        /// </summary>
        /// <param name="pollingRequestID">The id of the polling request</param>
        public void StopPollingPingServerRequest(string pollingRequestID)
        {
            this.BrickServerClient.StopPollingRequest(pollingRequestID);
        }

        #endregion

        #endregion

        /// <summary>
        /// Whether or not an object will be deployed to the target or is for simulation only.
        /// </summary>
        /// <param name="element">The element to check for simulation</param>
        /// <returns>True if the element will be deployed to the target</returns>
        public static bool ShouldDeploy(Element element)
        {
            return element.Parent is TargetEnvoy;
        }

        /// <summary>
        /// Asks for an app name and downloads the project as an app.
        /// </summary>
        public void DownloadAsApp()
        {
            // Flash is listed first, so DownloadAppFileNameCheck compares against a fresh Files
            // list. If the listing fails, an error is shown and nothing is downloaded.
            Action<string> appNameExpression
                = (appName) => this.ListFiles(FileStorageLocation.Brick, (success) =>
                    {
                        if (success)
                        {
                            this.DownloadAppFileNameCheck(appName);
                        }
                        else
                        {
                            MessageDialog.ShowError(MessagesWarningsErrors.DownloadAppBrickCommunicationsError);
                        }
                    });

            MessageDialog.ShowStringPrompt(
                MessagesWarningsErrors.AppDownloadAppNamePrompt,
                NationalInstruments.X3.Localization.DeviceManager.DownloadButton,
                appNameExpression,
                null,
                _appNamefilter,
                String.Format(CultureInfo.CurrentCulture, MessagesWarningsErrors.StringValidationAppName, _allowedCharacters),
                _appNameMaxLength,
                MenuStrings.ToolsDownloadAsApp.Replace("_", String.Empty),
                GeneralDialogs.DownloadAsAppAppNameWatermark,
                null);
        }

        /// <summary>
        /// Matches any character that is not a letter, digit or underscore. _allowedCharacters is
        /// the same set as display text. Names are capped at 28 characters.
        /// </summary>
        private string _appNamefilter = @"[^a-zA-Z0-9_]";
        private string _allowedCharacters = @"
ABCDEFGHIJKLMNOPQRSTUVWXYZ
abcdefghijklmnopqrstuvwxyz
0123456789_";
        private int _appNameMaxLength = 28;

        private void DownloadAppFileNameCheck(string appNameOverride)
        {
            ICompositionHost targetInfoHost = this.TopLevelProjectProvider.GetActiveX3ProjectInstanceExportedValue<ICompositionHost>();

            NationalInstruments.LabVIEW.VI.VirtualMachine.Target.IProvideProjectDeploymentInfo deploymentInfoProvider = targetInfoHost.GetExportedValue<NationalInstruments.LabVIEW.VI.VirtualMachine.Target.IProvideProjectDeploymentInfo>();
            // A null override falls back to the project's deployment folder name.
            var nameToUse = appNameOverride != null ? appNameOverride : deploymentInfoProvider.DeploymentFolderName;
            
            var desiredApplicationFolderName = nameToUse + "/";
            var desiredDirectory = "Applications/" + desiredApplicationFolderName;
            // For example, the name "Robot" gives "Applications/Robot/Robot.rbf".
            var desiredFileName = desiredDirectory + (appNameOverride != null ? appNameOverride : deploymentInfoProvider.DeploymentFolderName) + @".rbf";

            foreach (NationalInstruments.X3.BrickServerShared.DeviceFileFolderInfo file in this.Files)
            {
                if (file.Name == desiredFileName)
                {
                    // A read-only app with that name cannot be overwritten, so only renaming is
                    // offered. The new name goes through this same check.
                    if (file.ReadOnly == true)
                    {
                        Action<string> appNameExpression =
                        (appName) => DownloadAppFileNameCheck(appName);

                        MessageDialog.ShowStringPrompt(
                            MessagesWarningsErrors.AppDownloadNameConflictError,
                            MessagesWarningsErrors.RenameAppButton,
                            appNameExpression,
                            null,
                            _appNamefilter,
                            string.Format(CultureInfo.CurrentCulture, MessagesWarningsErrors.StringValidationAppName, _allowedCharacters),
                            _appNameMaxLength,
                            MenuStrings.ToolsDownloadAsApp.Replace("_", string.Empty),
                            GeneralDialogs.DownloadAsAppAppNameWatermark,
                            DialogType.Error);
                    }
                    else
                    {
                        // A writable app with that name can be overwritten under the same name or
                        // renamed.
                        MessageDialog.ShowWarning(
                            MessagesWarningsErrors.AppDownloadNameConflictWarning,
                            GeneralEditor.OverwriteButton,
                            () => DownloadCore(DeploymentType.Application, appNameOverride),
                            MessagesWarningsErrors.RenameAppButton,
                            () =>
                            {
                                Action<string> appNameExpression =
                                (appName) => DownloadAppFileNameCheck(appName);

                                MessageDialog.ShowStringPrompt(
                                    MessagesWarningsErrors.AppDownloadAppNamePrompt,
                                    MessagesWarningsErrors.RenameAppButton,
                                    appNameExpression,
                                    null,
                                    _appNamefilter,
                                    String.Format(CultureInfo.CurrentCulture, MessagesWarningsErrors.StringValidationAppName, this._allowedCharacters),
                                    _appNameMaxLength,
                                    MenuStrings.ToolsDownloadAsApp.Replace("_", String.Empty),
                                    GeneralDialogs.DownloadAsAppAppNameWatermark,
                                    null);
                            },
                            GeneralEditor.CancelButton,
                            null,
                            null);
                    }

                    // Stops at the first match. The download then runs from the dialog choice.
                    return;
                }
            }

            // No conflict, so the download starts right away.
            this.DownloadCore(DeploymentType.Application, appNameOverride);
        }

        /// <summary>
        /// Handle "Download and Run" button
        /// </summary>
        public void DownloadAndRunButtonPressed()
        {
            this.DownloadCore(DeploymentType.DownloadAndRun);
        }

        /// <summary>
        /// Handle "Download" button
        /// </summary>
        public void DownloadButtonPressed()
        {
            this.DownloadCore(DeploymentType.Download);
        }

        /// <summary>
        /// Handle "Run selected" button
        /// </summary>
        public void RunSelectedButtonPressed()
        {
            this.DownloadCore(DeploymentType.RunSelected);
        }

        /// <summary>
        /// Core download method.
        /// </summary>
        /// <param name="deployment">deployment mode</param>
        void DownloadCore(DeploymentType deployment)
        {
            this.DownloadCore(deployment, null);
        }

        /// <summary>
        /// Core download method, allowing custom app names.
        /// </summary>
        ///<param name="deployment">The type of deployment (app, download, download and run)</param>
        ///<param name="newAppName">The optional new name of the project</param>
        void DownloadCore(DeploymentType deployment, string newAppName)
        {
            // The timestamp is taken before the checks, so it also changes for refused attempts.
            _startDownloadDateTime = DateTime.Now;
            // Without a selected device, any pending run is cancelled.
            if (!this.IsDeviceSelected)
            {
                this.RunPending = false;
                return;
            }

            // A second download during deployment is ignored, and RunPending is left as it is.
            if (this.IsDeploying)
            {
                return;
            }

            ICompositionHost activeProjectHost = this.TopLevelProjectProvider.GetActiveX3ProjectInstanceExportedValue<ICompositionHost>();
            if (this.IsProjectNameValid.IsProjectNameValid(activeProjectHost))
            {
                var x3Deployment = new X3Deployment(activeProjectHost, deployment, newAppName);
                // A program that is already running is stopped first. The download starts in the
                // stop's completion handler, whether or not the stop succeeded.
                if (this.ConfirmedRunning)
                {
                    var request = new NationalInstruments.X3.BrickServerShared.StopProgramRequest();
                    this.IssueQueuedRequest(
                        request,
                        (theSender, e) =>
                        {
                            x3Deployment.StartDownload();
                        });
                }
                else
                {
                    x3Deployment.StartDownload();
                }
            }
            else
            {
                this.RunPending = false; //Cancel the deployment, do not continue.
            }
            // Usage is tracked even when the project name was rejected. Tracking failures are only
            // logged.
            try
            {
                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties["Deployment Type"] = deployment;
                Logger.Track(AdobeAnalyticsLogger.EditorProgramActionId, properties: properties);
            }
            catch (Exception e)
            {

                X3Log.DebugLog.WriteLine("Adobe logging error at {0} - {1}", this, e.Message);
            }
        }

        internal void RunExecutionVI(IExecutionVI executionVI)
        {
            var startTime = DateTime.Now;
            executionVI.StartRun(null);
        }

        /// <summary>
        /// Update device manager on recent name change in device home page.
        /// </summary>
        /// <param name="name">The new name of the brick</param>
        public void RenameDevice(string name)
        {
            // The name is trimmed. The local name changes right away, without waiting for the
            // brick to answer.
            string newName = name.Trim();
            NationalInstruments.X3.BrickServerShared.RenameDeviceRequest request = new NationalInstruments.X3.BrickServerShared.RenameDeviceRequest()
            {
                NewName = newName
            };

            this.BrickServerClient.IssueRequest(
                    request, null);
            this.Name = newName;
        }

        /// <summary>
        /// Reset the port count for the specified port.
        /// </summary>
        /// <param name="port">The id of the port to reset the count</param>
        public void ResetPortCount(string port)
        {
            NationalInstruments.X3.BrickServerShared.ResetPortCountRequest request = new NationalInstruments.X3.BrickServerShared.ResetPortCountRequest()
            {
                Port = port
            };

            // Sent directly rather than through the queue, with no completion handler.
            this.BrickServerClient.IssueRequest(
                request, null);
        }        

        private RateLimitedOneAtATimeError _usbLowSpeedError = new RateLimitedOneAtATimeError(MessagesWarningsErrors.USBHighSpeedError);

        private RateLimitedOneAtATimeError _connectionTipsError = new RateLimitedOneAtATimeError(FakeEmpire.ConnectionTips);

        private RateLimitedOneAtATimeError _deviceManagerBrickProtocolError = new RateLimitedOneAtATimeError(MessagesWarningsErrors.DeviceManagerBrickProtocolError);

        /// <summary>
        /// Requests a new list of potential devices to connect to, discarding the existing list.
        /// </summary>
        public void ScanForAvailableDevices(bool searchBluetooth)
        {
            var request = new NationalInstruments.X3.BrickServerShared.ScanForDevicesRequest()
            {
                SearchBluetooth = searchBluetooth
            };

            this.BrickServerClient.IssueRequest(
                request,
                (theSender, theE) =>
                {
                    // On error or cancellation the list stays as it was.
                    if ((theE.Error == null) && !theE.Cancelled)
                        this.UpdateAvailableDevices(((NationalInstruments.X3.BrickServerShared.ScanForDevicesResponse)theE.Response).AvailableDevices);
                });
        }

        /// <summary>
        /// Turns the wifi adapter of the brick on.
        /// </summary>
        /// <param name="action">The action to call with the result</param>
        public void WifiTurnWifiAdapterOn(WifiTurnWifiAdapterOnAction action)
        {
            var request = new WifiTurnAdapterOnRequest();
            this.BrickServerClient.IssueRequest(
                request,
                (@theSender, theE) =>
                {
                    if ((theE.Error == null) && !theE.Cancelled)
                    {
                        var response = (WifiTurnAdapterOnResponse)theE.Response;
                        // The first argument is the error flag. On failure the call is (true,
                        // false, false).
                        action(false, response.WifiAdapterConnected, response.WifiAdapterOn);
                    }
                    else
                    {
                        action(true, false, false);
                    }
                });
        }

        /// <summary>
        /// Gets the list of Netgear hotspots.
        /// </summary>
        public void WifiSearchForAccessPoints(WifiAccessPointsAction accessPointsAction)
        {
            var request = new WifiSearchForAccessPointsRequest();
            this.BrickServerClient.IssueRequest(
                request,
                (@theSender, theE) =>
                {
                    if ((theE.Error == null) && !theE.Cancelled)
                    {
                        var response = (WifiSearchForAccessPointsResponse)theE.Response;
                        accessPointsAction(response.AccessPoints);
                    }
                    else
                    {
                        // A null list means the search failed.
                        accessPointsAction(null);
                    }
                });
        }

        /// <summary>
        /// Connects to a Hotspot.
        /// </summary>
        /// <param name="ssid">The ssid.</param>
        /// <param name="pin">The pin.</param>
        /// <param name="action">The record.</param>
        public void WifiConnectToAccessPoint(string ssid, string pin, SuccessAction action)
        {
            var request = new WifiConnectToAccessPointRequest();
            request.SSID = ssid;
            request.Pin = pin;

            this.BrickServerClient.IssueRequest(
                request,
                (@theSender, theE) =>
                {
                    if ((theE.Error == null) && !theE.Cancelled)
                    {
                        var response = (WifiConnectToAccessPointResponse)theE.Response;
                        action(response.Success);
                    }
                    else
                    {
                        action(false);
                    }
                });
        }

        #endregion

        #region Device Brick Update

        /// <summary>
        /// Creates the device info of the fake NXT.
        /// </summary>
        private NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo MakeDefaultFakeNXT()
        {
            // The serial number and resource id are the fixed id that IsFakeDevice tests.
            return new NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo()
            {
                PhysicalBrickType = "NXT",
                AvailableTransports = "USB",
                RuntimeType = "NXT",
                Name = "FakeNXT",
                ResourceId = FakeNXTGuid,
                SerialNumber = FakeNXTGuid
            };
        }

        /// <summary>
        /// Creates the device info of the fake PBrick.
        /// </summary>
        private NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo MakeDefaultFakePBR()
        {
            return new NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo()
            {
                PhysicalBrickType = "PBR",
                AvailableTransports = "USB",
                RuntimeType = "PBR",
                Name = "FakePBrick",
                ResourceId = FakePBrickGuid,
                SerialNumber = FakePBrickGuid
            };
        }

        /// <summary>
        /// Updates the available devices.
        /// </summary>
        /// <param name="newDeviceListIn">The new device list in.</param>
        private void UpdateAvailableDevices(IEnumerable<NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo> newDeviceListIn)
        {
            bool switchToDefaultBrick = false;
            // Entries named "FantomIsConfused" get the localized unavailable-NXT name. This
            // renames the caller's objects in place.
            EnumerableHelper.ForEach<NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo>(newDeviceListIn, t =>
            {
                if (t.Name == "FantomIsConfused")
                {
                    t.Name = MessagesWarningsErrors.UnavailableNXT;
                }
            });

            // A copy, so adding the fake bricks does not change the incoming list.
            List<NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo> newDeviceList = new List<NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo>(newDeviceListIn);

            if (this.ConfigTokens.EnableFakePBrick)
            {
                newDeviceList.Add(_defaultPBrick);
            }

            if (this.ConfigTokens.EnableFakeNXT)
            {
                newDeviceList.Add(_defaultNxtBrick);
            }

            // Both lists are built before AvailableDevices changes, so they compare against the
            // previous scan.
            List<DeviceDescription> devicesNoLongerAvailable = this.AvailableDevices.Where(s => !newDeviceListIn.Any(t => t.SerialNumber == s.SerialNumber)).ToList();
            // Devices that now offer USB but were not listed with USB before. They are used below
            // to connect automatically to a newly plugged brick.
            List<NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo> itemsWithNewUSB = newDeviceListIn.Where(s => s.AvailableTransports.Contains("USB") && !this.AvailableDevices.Any(t => (t.SerialNumber == s.SerialNumber) && (t.AvailableTransports.Contains("USB")))).ToList();

            foreach (NationalInstruments.X3.BrickServerShared.AvailableDeviceInfo newDevice in newDeviceList)
            {
                // The health checks run only for the connected device, and only while it is still
                // listed from the previous scan.
                if (this.IsDeviceSelected && (this.ConnectedDevice.SerialNumber == newDevice.SerialNumber))
                {
                    // Something wrong with the brick during BTH connection
                    // Error: Failed while reading opcode data !!!
                    if (this.ConnectedDevice.BTConnected && (newDevice.TransportState != "Connected"))
                    {
                        switchToDefaultBrick = true;
                        this._defaultBrick.RuntimeType = this.ConnectedDevice.RuntimeType;
                        _deviceManagerBrickProtocolError.Show();
                    }

                    if (newDevice.TransportState == "Broken")
                    {
                        switchToDefaultBrick = true;
                        this._defaultBrick.RuntimeType = this.ConnectedDevice.RuntimeType;
                        _connectionTipsError.Show();
                    }

                    if (this.ConnectedDevice.Name != newDevice.Name)
                    {
                        this.Name = newDevice.Name;
                    }
                }

                // Matches by serial number. SingleOrDefault throws if the collection already holds
                // two entries with the same serial, so entries must stay unique by serial.
                DeviceDescription deviceInList = AvailableDevices.SingleOrDefault(s => s.SerialNumber == newDevice.SerialNumber);

                // A new device gets an empty entry, which is filled below.
                if (deviceInList == null)
                {
                    deviceInList = new DeviceDescription();
                    this.AvailableDevices.Add(deviceInList);
                }

                // Existing entries are updated in place, not replaced.
                deviceInList.Update(newDevice);
            }

            // Devices are removed only after the new ones were added, so the list never appears empty while a device is still available.
            foreach (DeviceDescription deviceItem in devicesNoLongerAvailable)
            {
                // Default brick that we're connected to has gone, so now we revert back to the default brick type connection 
                if (deviceItem.SerialNumber == this.ConnectedDevice.SerialNumber)
                {
                    switchToDefaultBrick = true;
                    this._defaultBrick.RuntimeType = this.ConnectedDevice.RuntimeType;
                }

                this.AvailableDevices.Remove(deviceItem);
            }

            // Switch to the default brick type if a disconnect has occured.
            if (!IsDeviceSelected && itemsWithNewUSB.Any())
            {
                // With nothing selected, the first new USB device is picked, and only if its
                // transport state is "Available".
                DeviceDescription deviceToConnectTo = this.AvailableDevices.FirstOrDefault(t => (t.SerialNumber == itemsWithNewUSB[0].SerialNumber) && (t.TransportState == "Available"));

                if (deviceToConnectTo != null)
                {
                    // Set the tab to port view, so when we connect, it is on the most recent usb device
                    deviceToConnectTo.SwitchToPortView = true;

                    // Blocks the current thread for 1.5 s before connecting. The return skips the
                    // default-brick switch.
                    System.Threading.Thread.Sleep(1500);
                    this.ConnectDevice(deviceToConnectTo, "USB", null);
                    return;
                }
            }
            else if (switchToDefaultBrick)
            {
                // The default brick takes the family of the device that went away: NXT gets the
                // fake NXT, anything else gets the fake PBrick. Because of the else, this switch
                // is skipped whenever nothing is selected and a new USB device is listed, even if
                // none qualified.
                if (this.ConnectedDevice != null)
                {
                    this._defaultBrick.Update((this.ConnectedDevice.RuntimeType == "NXT") ? this._defaultNxtBrick : this._defaultPBrick);
                }

                // A device that disappears during an update ends the firmware-updating state here.
                this.IsFirmwareUpdating = false;
                this.ConnectDevice(this._defaultBrick, string.Empty, null);
            }
        }

        /// <summary>
        /// device view
        /// </summary>
        /// <param name="deviceInfoUpdate">the new device Info.</param>
        private void UpdateConnectedDeviceInfo(NationalInstruments.X3.BrickServerShared.ConnectedDeviceInfo deviceInfoUpdate)
        {
            this.BatteryLevel = deviceInfoUpdate.BatteryLevel;
            this.IsSDCardPresent = deviceInfoUpdate.SDCardPresent;
            this.IsRecoveryMode = deviceInfoUpdate.RecoveryMode;
        }

        /// <summary>
        /// Get a list of Port(s) in a given direction, input or output, only daisychain 1s
        /// </summary>
        /// <param name="direction">input or output</param>
        /// <returns>list of port(s)</returns>
        public List<string> GetPorts(PortDirection direction)
        {
            List<string> theResult = new List<string>();

            switch (direction)
            {
                case PortDirection.Input:
                case PortDirection.Output:
                    foreach (PortClaim pc in this.PortConfigurator.PortClaims)
                    {
                        // Only daisy-chain layer "1" ports in the requested direction are
                        // returned. Any other direction gives an empty list.
                        if ((pc.PortDirection == direction) && (PortClaimerModel.GetDaisyChain(pc.Port) == "1"))
                        {
                            theResult.Add(PortClaimerModel.GetPorts(pc.Port));
                        }
                    }
                    break;
                default:
                    // Nothing found - out of scope
                    break;
            }
            return theResult;
        }

        /// <summary>
        /// Update the hardware value from the server.
        /// </summary>
        /// <param name="portId">The port of the detected hardware.</param>
        /// <param name="hardwareId">The id of the detected hardware.</param>
        /// <param name="modeId">The mode of the detected hardware.</param>
        /// <param name="datasetIndex">The dataset index of the detected hardware.</param>
        private void UpdateHardware(string portId, string hardwareId, sbyte modeId, byte datasetIndex)
        {
            // The brick's detected hardware becomes an AutoIDConfigured claim, which
            // PortClaimModelPropertyChanged does not send back to the server.
            var blockDefinitionInfo = this.PortConfigurator.GetBlockDefinitionFromAutoID(hardwareId, modeId, datasetIndex);
            this.PortConfigurator.AddPortClaim(new PortClaim(portId, PortClaimerPortStatus.AutoIDConfigured, blockDefinitionInfo));
        }

        /// <summary>
        /// Update the input port values.
        /// </summary>
        /// <param name="hardwarePortValues">The hardware port values.</param>
        private void UpdateLiveSensors(List<NationalInstruments.X3.BrickServerShared.HardwarePortValue> hardwarePortValues)
        {
            List<NationalInstruments.X3.BrickServerShared.DataLogDataPoint> newPointList = new List<NationalInstruments.X3.BrickServerShared.DataLogDataPoint>();

            foreach (NationalInstruments.X3.BrickServerShared.HardwarePortValue hardwarePortValue in hardwarePortValues)
            {
                // The display value is rounded to 2 decimals. The plotted point below uses the
                // unrounded value.
                this.PortConfigurator.SetPortValue(hardwarePortValue.PortId, Math.Round(hardwarePortValue.Value, 2));

                if (this.OscilloscopeModeRunning)
                {
                    // Matches the configured port and dataset index. SingleOrDefault below throws
                    // if two configurations match the same port and dataset.
                    IEnumerable<OscilloscopePortConfigInfo> configInfo = this._portSensorPairs.Where(x => (x.Port == hardwarePortValue.PortId) && (x.BlockDefinition.HardwareModeInfo.DataloggingDatasetIndex == hardwarePortValue.DataSetIndex));

                    if (configInfo.Any())
                    {
                        // X is elapsed time, the sample count times 0.2. The response at counter
                        // 10 plots at X = 2.0.
                        var newPoint = new NationalInstruments.X3.BrickServerShared.DataLogDataPoint()
                        {
                            DataSetId = configInfo.SingleOrDefault().DataSetId,
                            X = this._oscilloscopeModeSampleCounter * this._oscilloscopeModeSamplingRate,
                            Y = hardwarePortValue.Value,
                        };

                        newPointList.Add(newPoint);
                    }
                }
            }

            // Counts one sample step per live-sensor response, even when no port matched. In that
            // case the delegate receives an empty list.
            if (this._oscilloscopeModeRunning)
            {
                /* Make an anonymous object of data can be sent through the normal data path back to the
                 * plot - there isn't really a brick command connected to this path.
                 */
                var datalogData = new NationalInstruments.X3.BrickServerShared.DataLogSessionDataResponse()
                {
                    Data = newPointList
                };

                if (this._theDataLogDelegate != null)
                {
                    this._theDataLogDelegate(datalogData.Data);
                }

                this._oscilloscopeModeSampleCounter++;
            }
        }

        /// <summary>
        /// Handler for Ping requests to the server.
        /// </summary>
        /// <param name="sender">sender which triggered.</param>
        /// <param name="e">The e of data.</param>
        public void PingRequestCompletedEventHandler(
            object sender,
            RequestCompletedEventArgs e)
        {
            // Cleared first, so the next timer tick can send a new ping whatever happens below.
            _pingRequestCurrentlyOutstanding = false;

            if ((e.Error == null) && !e.Cancelled)
            {
                // One ping response carries a batch of server responses. Each is dispatched by its
                // exact runtime type, so a subclass of a listed response type matches none of the
                // branches.
                foreach (NationalInstruments.X3.BrickServerShared.BrickServerResponse response in ((NationalInstruments.X3.BrickServerShared.PingResponse)e.Response).ResponseBuffer)
                {
                    /* This may be a lot more easily done via a visitor pattern, but we don't have
                     * access to the x3.localService .dll code to add that pattern to all the brick
                     * server responses.
                     */
                    if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.DataLogSessionDataResponse))
                    {
                        if (this._theDataLogDelegate != null)
                        {
                            this._theDataLogDelegate(((NationalInstruments.X3.BrickServerShared.DataLogSessionDataResponse)response).Data);
                        }
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.StopDataLogSessionResponse))
                    {
                        if (this._theDataLogDelegate != null)
                        {
                            // Null data tells the data-log consumer that the session has stopped.
                            this._theDataLogDelegate(null);
                        }
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.DeviceListUpdateResponse))
                    {
                        NationalInstruments.X3.BrickServerShared.DeviceListUpdateResponse deviceList = (NationalInstruments.X3.BrickServerShared.DeviceListUpdateResponse)response;

                        if (deviceList.DeviceListChanged)
                        {
                            // Only a change flag arrives here. The full list is fetched with a
                            // fresh USB-only scan.
                            this.ScanForAvailableDevices(false);
                        }
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.SpeechRecognizedResponse))
                    {
                        this.RecognizedSpeech = ((NationalInstruments.X3.BrickServerShared.SpeechRecognizedResponse)response).Utterance;
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.DetectedHardwareResponse))
                    {
                        this.UpdateHardware(((NationalInstruments.X3.BrickServerShared.DetectedHardwareResponse)response).PortID, ((NationalInstruments.X3.BrickServerShared.DetectedHardwareResponse)response).HardwareID, ((NationalInstruments.X3.BrickServerShared.DetectedHardwareResponse)response).ModeID, ((NationalInstruments.X3.BrickServerShared.DetectedHardwareResponse)response).DataSetIndex);
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.LiveSensorResponse))
                    {
                        this.UpdateLiveSensors(((NationalInstruments.X3.BrickServerShared.LiveSensorResponse)response).HardwarePortValues);
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.GetCurrentProgramNameResponse))
                    {
                        string programName = ((NationalInstruments.X3.BrickServerShared.GetCurrentProgramNameResponse)response).FileName;

                        // Any non-empty program name counts as a confirmed run.
                        this.ConfirmedRunning = !String.IsNullOrEmpty(programName);

                        // For "UnknownUserProgram" only ConfirmedRunning is updated. Running, the
                        // running document and the target status event are left alone.
                        if (programName != "UnknownUserProgram")
                        {
                            this.Running = this.ConfirmedRunning;

                            // The brick reports no program. The running document is aborted and
                            // the probe is cleared. If a high-rate log was recording, it is marked
                            // stopped and its file is imported using the session info kept by
                            // StartDataLogSession.
                            if (!this.Running)
                            {
                                if (this.RunningVIDocument != null && this.RunningVIDocument.CompilerService != null)
                                {
                                    this.RunningVIDocument.Abort();
                                    this.ProbeSymbol = null;
                                    this.ProbeValue = "----";
                                }
                                if (this.HighRateDatalogSessionRunning)
                                {
                                    // in case brick stopped or reboot - just stop datalogger
                                    this.HighRateDatalogSessionRunning = false;
                                    // best effort import
                                    this.ImportDatalogFile(this._highRateDatalogSessionInfo.StorageLocation, this._highRateDatalogSessionInfo.ResolvedLogFilePath, this._parseImportedDatalogFileDelgate, (success, download) => { }); //ignore result, just try
                                }
                            }

                            NationalInstruments.LabVIEW.ExecutionFramework.Interfaces.VIExecutionState state = this.Running ? NationalInstruments.LabVIEW.ExecutionFramework.Interfaces.VIExecutionState.viRunning
                                : NationalInstruments.LabVIEW.ExecutionFramework.Interfaces.VIExecutionState.viIdle;

                            // Raised on every ping that reports a known program name, not only
                            // when the state changes.
                            if (OnTargetStatusChanged != null)
                                OnTargetStatusChanged(this, new NationalInstruments.LabVIEW.VI.VirtualMachine.Target.TargetStatusChangedEventArgs() { TargetSerialNumber = this.ConnectedDevice.SerialNumber, ModuleName = programName, State = state });
                        }
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.GetConnectedDeviceInfoResponse))
                    {
                        // Check if it needs update
                        UpdateConnectedDeviceInfo(((NationalInstruments.X3.BrickServerShared.GetConnectedDeviceInfoResponse)response).DeviceInfoUpdate);
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.UpdateFirmwareResponse))
                    {
                        // Fill in statistics
                        NationalInstruments.X3.BrickServerShared.UpdateFirmwareResponse firmwareResponse = response as NationalInstruments.X3.BrickServerShared.UpdateFirmwareResponse;

                        // An abort ends the updating state without touching the progress values.
                        if (firmwareResponse.Aborted)
                        {
                            this.IsFirmwareUpdating = false;
                        }
                        else if (firmwareResponse.Done)
                        {
                            this.ErasingMemoryPercent = 100.0f;
                            this.UpdateFirmwarePercent = 100.0f;
                            this.IsFirmwareUpdating = false;
                        }
                        else
                        {
                            // Once past the first byte the write phase has started, so erase shows
                            // complete. The write percent is bytes sent over total, capped at 100;
                            // 49152 of 65536 gives 75. A BytesTotal of 0 gives positive infinity
                            // in float division, and the cap turns that into 100.
                            if (firmwareResponse.BytesSoFar > 1)
                            {
                                this.ErasingMemoryPercent = 100.0f;
                                float percent = ((float)firmwareResponse.BytesSoFar / (float)firmwareResponse.BytesTotal) * 100.0f;
                                if (percent > 100.0f)
                                {
                                    percent = 100.0f;
                                }

                                this.UpdateFirmwarePercent = percent;
                            }
                            else
                            {
                                // Before any bytes are written, each update response advances the
                                // erase bar by 1.1 points, capped at 100. It takes 91 responses to
                                // reach the cap (91 × 1.1 = 100.1). Progress counts responses, not
                                // elapsed time.
                                this.ErasingMemoryPercent += 1.1f;//The time to erase takes about 100 seconds - update a 100 point progress monitor over this time
                                if (this.ErasingMemoryPercent > 100.0f)
                                {
                                    this.ErasingMemoryPercent = 100.0f;
                                }
                            }
                        }
                    }
                    else if (response.GetType() == typeof(NationalInstruments.X3.BrickServerShared.BluetoothScanFinishedResponse))
                    {
                        this.IsBluetoothScanRunning = false;
                    }
                }
            }
            else
            {
                // Failed or cancelled pings are only written to the console. The next tick sends a
                // new ping.
                Console.WriteLine("Something went wrong.  Horribly, horribly wrong.");

                if (e.Error != null)
                {
                    Console.WriteLine("Ping Response had error");
                    Console.WriteLine("Exception: " + e.Error.Message);
                    Console.WriteLine("Stack Trace: " + e.Error.StackTrace);
                }

                if (e.Cancelled)
                {
                    Console.WriteLine("Ping Request was Cancelled");
                }
            }

            return;
        }

        /// <summary>
        /// Plays the tone on the brick
        /// </summary>
        /// <param name="tone">the tone</param>
        /// <param name="duration">the duration of the tone</param>
        public void PlayTone(int tone, int duration)
        {
            var request = new NationalInstruments.X3.BrickServerShared.PlayToneRequest()
            {
                Tone = tone,
                Duration = duration
            };

            // Sent directly rather than through the queue, with no completion handler.
            this.BrickServerClient.IssueRequest(request, null);
        }

        /// <summary>
        /// Thread safe function to process a pending request
        /// </summary>
        private void ProcessQueuedRequest()
        {
            // Takes the lock, looks at the head without removing it, and sends it. The head stays
            // queued until its response has been handled, so IssueQueuedRequest can read a count
            // of 1 as "nothing is in flight".
            lock (_pendingRequests)
            {
                if (_pendingRequests.Count > 0)
                {
                    Tuple<ClientRequest, EventHandler<RequestCompletedEventArgs>> requestAndHandler = _pendingRequests.Peek();
                    this.BrickServerClient.IssueRequest(
                        requestAndHandler.Item1,
                        (theSender, theE) =>
                        {
                            // After Dispose the head is never dequeued and nothing more is sent.
                            // The queue then stays non-empty, so later IssueQueuedRequest calls
                            // only enqueue.
                            if (this._disposed)
                            {
                                return;
                            }
                            lock (this._pendingRequests)
                            {
                                // The handler runs with the lock held and before the dequeue. If
                                // it queues another request on this thread, the count is above 1,
                                // so that request is only enqueued. It is sent after this entry is
                                // removed, which keeps FIFO order.
                                if (requestAndHandler.Item2 != null)
                                {
                                    requestAndHandler.Item2(theSender, theE);
                                }

                                //dequeue only once we have received the response
                                _pendingRequests.Dequeue();
                            }

                            // Sends the next queued request, if any. The chain continues response
                            // by response until the queue is empty.
                            ProcessQueuedRequest();
                        });
                }
            }
        }

        public void ReadTargetMemory(int targetSegment, int targetOffset, int count, bool isHandle, ReadCompletedEventHandler handler)
        {
            var theRequest = new NationalInstruments.X3.BrickServerShared.ReadVMMemoryRequest()
            {
                Segment = targetSegment,
                Offset = targetOffset,
                NumberBytesToRead = count,
                IsHandle = isHandle
            };

            // Not routed through the request queue, so memory reads can overlap queued requests.
            this.BrickServerClient.IssueRequest(
                    theRequest,
                    (theSender, theE) =>
                    {
                        // With a null handler the response is dropped. On failure the handler gets
                        // offset -1 and a null buffer.
                        if (handler != null)
                        {
                            if (!theE.Cancelled && theE.Error == null)
                            {
                                var readMemoryEventArgs = new ReadCompletedEventArgs(targetOffset, ((NationalInstruments.X3.BrickServerShared.ReadVMMemoryResponse)theE.Response).BytesRead);
                                handler(this, readMemoryEventArgs);
                            }
                            else
                            {
                                handler(this, new ReadCompletedEventArgs(-1, null));
                            }
                        }
                    });
        }

        public void RefreshProperties()
        {
            // Announces every binding derived from ConnectedDevice or the port configurator. This
            // is needed because the ConnectedDevice setter only announces RuntimeType.
            this.NotifyPropertyChanged("BatteryLevel");
            this.NotifyPropertyChanged("ConnectedTransport");
            this.NotifyPropertyChanged("FirmwareVersion");
            this.NotifyPropertyChanged("Name");
            this.NotifyPropertyChanged(RuntimeTypePropertyName);
            this.NotifyPropertyChanged("ConnectedDevice");
            this.NotifyPropertyChanged("PortClaimSummaries");
            this.NotifyPropertyChanged("IsDeviceSelected");
        }

        /// <summary>
        /// Search for bluetooth bricks
        /// </summary>
        public void RefreshBluetooth(Action refreshFinished)
        {
            var request = new NationalInstruments.X3.BrickServerShared.RefreshBluetoothRequest();

            this.BrickServerClient.IssueRequest(
                request,
                (a, b) =>
                    {
                        // Called whether or not the refresh succeeded.
                        refreshFinished();
                    });
        }

        #endregion

        #region OTA Programming
        
        private ExecutionHighlighting _execHighlighting;

        private System.DateTime _startDownloadDateTime = new DateTime(0);

        private bool _firmwareUpdaterShowing;

        public void WriteTargetMemory(int segment, int targetOffset, byte[] buffer)
        {
            var theRequest = new NationalInstruments.X3.BrickServerShared.WriteVMMemoryRequest()
            {
                Data = buffer,
                Segment = segment,
                Offset = targetOffset
            };

            // Sent directly rather than through the queue, with no completion handler.
            this.BrickServerClient.IssueRequest(theRequest, null);
        }

        #endregion

        #region oscilloscope data

        /// <summary>
        /// The sampling rate when the device is in oscilloscope mode is fixed at approximately 0.2
        /// Hz.  The property is used for setting the x axis in the oscilloscope viewer.
        /// </summary>
        private double _oscilloscopeModeSamplingRate = 0.2;

        /// <summary>
        /// The oscilloscope mode sample counter keeps track of how many total samples (points) have
        /// been receive from the H/W so far.  The count times the sampling rate yields elapsed time.
        /// </summary>
        private double _oscilloscopeModeSampleCounter;

        /// <summary>
        /// A list of all configured ports and connected sensor types, used for parsing H/W data
        /// from the brick and distributing the data correctly to corresponding plot data sets in
        /// the oscilloscope viewer.
        /// </summary>
        private List<OscilloscopePortConfigInfo> _portSensorPairs;

        #endregion

        #region LINQ Helper

        #region Disposable

        private bool _disposed = false;

        /// <summary>
        /// Release managed resources or dispose of com resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Protected dispose to close overridable stream
        /// </summary>
        /// <param name="disposing">Indicate managed resource dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. Setting _disposed also stops the queued-request chain,
            // and stopping the timer is the only other cleanup.
            if (!this._disposed)
            {
                this._disposed = true;

                if (disposing)
                {
                    _brickPollTimer.Stop();
                }
            }
        }

        #endregion

        #endregion

        #region Document Wiring

        /// <summary>
        /// The active document
        /// </summary>
        private NationalInstruments.LabVIEW.VI.Design.VIDocument _runningVIDocument;

        #region Datalogging

        private NationalInstruments.X3.BrickServerShared.HighRateDatalogSessionInfo _highRateDatalogSessionInfo;
        private NationalInstruments.X3.Model.UpdateDataLogValue _theDataLogDelegate;

        private FailedDatalogSession _failedDatalogSessionDelegate;
        private ParseImportedDatalogFile _parseImportedDatalogFileDelgate;

        #endregion

        #endregion

        /// <summary>
        /// Gets or sets the running VI document.
        /// </summary>
        /// <value>The running VI document.</value>
        public NationalInstruments.LabVIEW.VI.Design.VIDocument RunningVIDocument
        {
            get
            {
                return _runningVIDocument;
            }
            set
            {
                if (value == _runningVIDocument)
                    return;

                _runningVIDocument = value;

                NotifyPropertyChanged(RunningVIDocumentPropertyName);
            }
        }

        private NationalInstruments.LabVIEW.VI.VirtualMachine.Target.SymbolInfo _probeSymbolInfo;

        private bool _readProbeInProgress;
        private bool _readExHighlightInProgress;
        private string _probeIdentifier;

        private string _probeSymbol = string.Empty;
        private string _probeValue = "----";

        /// <summary>
        /// Start the program
        /// </summary>
        public void StartProgram(string fileName, string topVIName)
        {
            // Running is set before the request is sent, which enables probe polling.
            // ConfirmedRunning only follows later from ping responses, so reads wait until then.
            this.Running = true;
            this.RunPending = false;
            
            // An execution VI path listed in ExecutionVIPathToBrickPath is replaced by its path on
            // the brick. Other paths are sent as given.
            if(this.ExecutionVIPathToBrickPath.ContainsKey(fileName))
            {
                fileName = this.ExecutionVIPathToBrickPath[fileName];
            }

            // Building the request consumes and clears UserSelectedStartBlock.
            var request = new NationalInstruments.X3.BrickServerShared.StartProgramRequest()
            {
                FileName = fileName,
                StartBlockOffsets = SelectStartBlockOffsets()
            };

            // Highlight symbols are set up before the start request is queued, so the first
            // confirmed-running tick already has them.
            StartExecutionHighlight();

            this.IssueQueuedRequest(
                request,
                null);

        }

        /// <summary>
        /// Handle the "Stop" button press
        /// </summary>
        public void StopButtonPressed()
        {
            // With a running document, the abort path handles the stop. Otherwise only local state
            // is cleared and nothing is sent to the brick.
            if (this.IsDeviceSelected && (this.RunningVIDocument != null) && (this.RunningVIDocument.CompilerService != null))
            {
                this.RunningVIDocument.Abort();
            }
            else
            {
                this.Running = false;
                this.RunningVIDocument = null;
            }

            // An active high-rate log is treated as failed here, and the failure delegate is told
            // if one is set.
            if (this.HighRateDatalogSessionRunning == true)
            {
                this.HighRateDatalogSessionRunning = false;
                if (this._failedDatalogSessionDelegate != null)
                    this._failedDatalogSessionDelegate();
            }
        }

        /// <summary>
        /// Called only when the program naturally finishes.
        /// </summary>
        public void StopProgram(string name)
        {
            this.StopProgram();
        }

        /// <summary>
        /// Stop the program running (do not change execution type).
        /// </summary>
        public void StopProgram()
        {
            // A stop request is sent only when Running is set. Local state is cleared either way.
            if (this.Running)
            {
                NationalInstruments.X3.BrickServerShared.StopProgramRequest request = new NationalInstruments.X3.BrickServerShared.StopProgramRequest();
                this.IssueQueuedRequest(request, null);
            }

            this.Running = false;
            this.RunningVIDocument = null;
            this.ProbeSymbol = String.Empty;
        }

        #endregion

        #region INotifyPropertyChanges

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Port Configurator

        /// <summary>
        /// Gets or sets the port configurator.
        /// </summary>
        [Import]
        public PortClaimerModel PortConfigurator { get; set; }

        #endregion

        #region Weak Event Manager

        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Only property changes from PortClaimerModel are handled. Everything else returns
            // false.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is PortClaimerModel)
                {
                    this.PortClaimModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region PortClaimModel Updates

        private void PortClaimModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only property names containing "Claim" are handled. The port id is the three
            // characters starting at index 4, and a name shorter than 7 characters throws
            // ArgumentOutOfRangeException.
            if (e.PropertyName.Contains("Claim"))
            {
                string portId = e.PropertyName.Substring(4, 3);
                var portClaim = this.PortConfigurator.GetPortClaim(portId);

                // Claims from the brick's own detection (AutoIDConfigured, added by
                // UpdateHardware) and free ports are not reported back to the server.
                if ((portClaim.PortStatus == PortClaimerPortStatus.AutoIDConfigured) || (portClaim.PortStatus == PortClaimerPortStatus.NotConfigured))
                {
                    // Background only
                    return;
                }

                // Update client
                NationalInstruments.X3.BrickServerShared.AddRemovePortHardwareRequest request = new NationalInstruments.X3.BrickServerShared.AddRemovePortHardwareRequest();
                if (portClaim.IsPortClaimed)
                {
                    request.AddHardwareFlag = true;
                    request.PortID = portId;
                    request.InputHardware = portClaim.Block.PolyGroup.Hardware.EV3AutoID;

                    if (portClaim.Block.HardwareModeInfo != null)
                    {
                        // The casts keep only the low byte, so a mode of 200 becomes -56 as sbyte.
                        request.Mode = (sbyte)portClaim.Block.HardwareModeInfo.DataloggingModeID;
                        request.DatasetIndex = (byte)portClaim.Block.HardwareModeInfo.DataloggingDatasetIndex;
                    }
                    else
                    {
                        request.Mode = 0;
                        request.DatasetIndex = 0;
                    }
                }
                else
                {
                    request.AddHardwareFlag = false;
                    request.PortID = portId;
                    request.InputHardware = string.Empty;
                    request.Mode = 0;
                    request.DatasetIndex = 0;
                }

                // A request whose hardware id is "-1" is never sent.
                if (request.InputHardware != "-1")
                    this.BrickServerClient.IssueRequest(request, null);
            }
        }

        #endregion
    }
}
