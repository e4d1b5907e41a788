using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Win32;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.VI.Dfir;
using NationalInstruments.NativeTarget.VI.Resources;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Core.IO;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Represents a VI Interop node that will call into a specific version of LabVIEW to run a VI
    /// </summary>
    public class VIInterop : Node, IDfirBuilderNodeProvider
    {
        internal enum InteropBitness
        {
            None = 0,
            X86 = 32,
            X64 = 64
        }

        internal struct InstalledInteropVersionInfo
        {
            internal InstalledInteropVersionInfo(uint majorVersion, uint minorVersion, InteropBitness bitness, string interopInstallationPath) : this()
            {
                MajorVersion = majorVersion;
                MinorVersion = minorVersion;
                Bitness = bitness;
                InteropInstallationPath = interopInstallationPath;
                // The service name is built from the current Windows user plus version and
                // bitness, so each user gets a separate name for every installed version.
                InteropServiceName = Environment.UserName + "." + majorVersion + "." + minorVersion + "." + bitness;
            }

            internal uint MajorVersion { get; private set; }

            internal uint MinorVersion { get; private set; }

            internal InteropBitness Bitness { get; private set; }

            internal string InteropInstallationPath { get; private set; }

            internal string InteropServiceName { get; set; }
        }

        /// <summary>
        /// Element name for xml parser factory method attribute and xml element name property
        /// </summary>
        public const string ElementName = "VIInterop";

        /// <summary>
        /// Error In terminal name. This will be used by the error wiring action.
        /// </summary>
        protected const string ErrorInTerminalName = "#ei";

        /// <summary>
        /// Error out terminal name. This will be used by the error wiring action.
        /// </summary>
        protected const string ErrorOutTerminalName = "#eo";

        /// <summary>
        /// Regex for finding version numbers in registry key names such as: 20.0
        /// </summary>
        public static readonly Regex RegexForLabVIEWVersion = new Regex(@"(\d{1,2})\.(\d)");

        /// <summary>
        /// The top thickness of the harness node. This is in pixels, and is an integral part of the harness node's geometry.
        /// </summary>
        public const int HarnessTopThickness = 23;

        /// <summary>
        /// The side thickness of the harness node. This is in pixels, and is an integral part of the harness node's geometry.
        /// </summary>
        public const int HarnessSideThickness = 4;

        /// <summary>
        /// The bottom thickness of the harness node. This is in pixels, and is an integral part of the harness node's geometry.
        /// </summary>
        public const int HarnessBottomThickness = 4;

        /// <summary>
        /// The dictionary that stores the list of installed interop versions
        /// </summary>
        internal static Dictionary<string, InstalledInteropVersionInfo> InstalledInteropVersions;

        /// <summary>
        /// Property symbol for setting and getting the environment in which the VIInterop node runs
        /// </summary>
        public static readonly PropertySymbol InteropEnvironmentPropertySymbol =
            ExposeStaticProperty<VIInterop>("InteropEnvironment",
                obj => obj.VIInteropNodeEnvironment,
                (obj, value) => obj.VIInteropNodeEnvironment = (VIInteropNodeEnvironment)value,
                PropertySerializers.CreateEnumSerializer<VIInteropNodeEnvironment>(),
                VIInteropNodeEnvironment.InstalledLabVIEW);

        /// <summary>
        /// Property symbol for setting and getting the installation path of the VI inside the VIInterop node
        /// </summary>
        public static readonly PropertySymbol VIPathPropertySymbol =
            ExposeStaticProperty<VIInterop>("VIPath",
                obj => obj.VIPath,
                (obj, value) => obj.VIPath = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for setting and getting the Interop version that will be used to run the VI
        /// </summary>
        public static readonly PropertySymbol InteropVersionPropertySymbol =
            ExposeStaticProperty<VIInterop>("InteropVersion",
                obj => obj.InteropVersion,
                (obj, value) => obj.InteropVersion = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for setting and getting the VI name that is running on node
        /// </summary>
        public static readonly PropertySymbol VINamePropertySymbol =
            ExposeStaticProperty<VIInterop>("VIName",
                obj => obj.VIName,
                (obj, value) => obj.VIName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for setting and getting the machine name for the VI application instance to connect to.
        /// </summary>
        public static readonly PropertySymbol MachineNamePropertySymbol =
            ExposeStaticProperty<VIInterop>("MachineName",
                obj => obj.MachineName,
                (obj, value) => obj.MachineName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for setting and getting the application configuration for the VI application instance to connect to.
        /// </summary>
        public static readonly PropertySymbol VIServerApplicationInteropConfigurationPropertySymbol =
            ExposeStaticProperty<VIInterop>("VIServerApplicationConfiguration",
                obj => obj.VIServerApplicationConfiguration,
                (obj, value) => obj.VIServerApplicationConfiguration = (VIInteropApplicationConfiguration)value,
                PropertySerializers.CreateEnumSerializer<VIInteropApplicationConfiguration>(),
                VIInteropApplicationConfiguration.ServiceName);


        /// <summary>
        /// Property symbol for setting and getting the service name of the VI application instance to connect to.
        /// </summary>
        public static readonly PropertySymbol ServiceNamePropertySymbol =
            ExposeStaticProperty<VIInterop>("ServiceName",
                obj => obj.ServiceName,
                (obj, value) => obj.ServiceName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for setting and getting the port number of the VI application instance to connect to.
        /// </summary>
        public static readonly PropertySymbol PortNumberPropertySymbol =
            ExposeStaticProperty<VIInterop>("PortNumber",
                obj => obj.PortNumber,
                (obj, value) => obj.PortNumber = (ushort)value,
                PropertySerializers.UnsignedShortSerializer,
                0);

        /// <summary>
        /// Property symbol for setting and getting fixed node terminals of the Interop node
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<VIInterop>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Fixed count of Input terminals
        /// </summary>
        public int FixedInputTerminalCount => 1;

        /// <summary>
        /// Fixed count of Output terminals
        /// </summary>
        public int FixedOutputTerminalCount => 1;

        /// <summary>
        /// List Of components that belongs to the HarnessNode
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Returns an xml element name for serialization.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Returns the Error In terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                // This relies on the constructor adding error in first and error out second.
                return Terminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Returns the Error Out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals.ElementAt(1);
            }
        }

        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Object that allow us to manually deserialize the connector pane type of the VI in the source model
        /// </summary>
        private IJsonTypeSerialization _serializer;
        private ValriTor _viConnectorPaneType = ValriTor.Unset;
        private VIInteropNodeEnvironment _viInteropNodeEnvironment;
        private string _viPath = string.Empty;
        private string _interopVersion;
        private string _viName;
        private string _machineName;
        private VIInteropApplicationConfiguration _viServerApplicationConfiguration;
        private string _serviceName;
        private ushort _portNumber;

        /// <summary>
        /// Initializes a new instance of the VIInterop class
        /// </summary>
        protected VIInterop()
        {
            _terminals = new OwnerComponentCollection(this);

            // Add the fixed error In and Out terminals
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalName));
            SetIconViewGeometry();
        }

        /// <summary>
        /// Create a VIInterop instance.
        /// </summary>
        /// <param name="elementCreateInfo">Create information for the element to be created.</param>
        /// <returns>a new instance of VIInterop</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static VIInterop Create(IElementCreateInfo elementCreateInfo)
        {
            // The dictionary has to be filled before Init, because SetDefaultInteropVersion reads
            // it.
            PopulateInstalledInteropVersionsDictionary();
            var instance = new VIInterop();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// init method when the element is created
        /// </summary>
        /// <param name="info"></param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Initializing the serializer to manually deserialize the connector pane type of the VI in the source model
            _serializer = info.Host.GetSharedExportedValue<IJsonTypeSerialization>();
            // All the VIInterop nodes that are coming from the v2019 or earlier do not have version info in their source model as that 
            // information was not readily available when creating them in earlier releases so we are setting the default value
            // to the highest interop version installed on the machine
            SetDefaultInteropVersion();

            if (info.ForParse)
            {
                // Reading the connector pane waits until parsing is complete, so _viPath already
                // holds its serialized value and the terminals are rebuilt from the VI file.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) => ReadConnectorPaneAndUpdateTerminals(_viPath));
            }
        }

        /// <summary>
        /// Sets the default interop version ot be used on the VIInterop node
        /// </summary>
        private void SetDefaultInteropVersion()
        {
            // With no installs the version becomes an empty string. Otherwise the highest major
            // version is chosen, with x64 winning a tie because its enum value is larger; minor
            // version is not part of the sort.
            _interopVersion = InstalledInteropVersions.Any() ?
                InstalledInteropVersions.OrderBy(v => v.Value.MajorVersion).ThenBy(v => v.Value.Bitness).Last().Key : string.Empty;
            InteropVersionInstallPath = InstalledInteropVersions.ContainsKey(_interopVersion)
                ? InstalledInteropVersions[_interopVersion].InteropInstallationPath : string.Empty;
        }

        /// <summary>
        /// Provides fixed geometry for the icon of the harness node
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The counts exclude the fixed error terminals, and the height is never based on fewer
            // than HarnessBottomThickness rows; for example 6 inputs and 3 outputs give 23 + 6*10
            // + 4 = 87 pixels.
            int topHalfTerminalCount = InputTerminals.Count() - FixedInputTerminalCount;
            int bottomHalfTerminalCount = OutputTerminals.Count() - FixedOutputTerminalCount;
            int maxSideHalfTerminalCount = Math.Max(Math.Max(topHalfTerminalCount, bottomHalfTerminalCount), HarnessBottomThickness);
            int requiredHeight = HarnessTopThickness + maxSideHalfTerminalCount * 10 + HarnessBottomThickness;
            int requiredWidth = 48;
            Bounds = new SMRect(Left, Top, requiredWidth, requiredHeight);

            using (var enumerator = InputTerminals.GetEnumerator())
            {
                // The first terminal on each side is always the fixed error terminal, so MoveNext
                // always succeeds here and that terminal sits at y 5 above the parameter rows.
                enumerator.MoveNext();
                enumerator.Current.Hotspot = new SMPoint(0, 5);
                // Parameter terminals start at y 30 and are spaced 10 pixels apart; the name says
                // x, but the value is the vertical coordinate.
                int xHotspot = 30;
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Hotspot = new SMPoint(0, xHotspot);
                    xHotspot += 10;
                }
            }
            using (var enumerator = OutputTerminals.GetEnumerator())
            {
                enumerator.MoveNext();
                // Outputs are placed on the right edge, so their x value is the node width just
                // set in Bounds.
                enumerator.Current.Hotspot = new SMPoint(Bounds.Width, 5);
                int yHotspot = 30;
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Hotspot = new SMPoint(Bounds.Width, yHotspot);
                    yHotspot += 10;
                }
            }
        }

        /// <summary>
        /// Returns the environment in which the Interop node runs
        /// Independent property, will be serialized in the source model
        /// </summary>
        public VIInteropNodeEnvironment VIInteropNodeEnvironment
        {
            get
            {
                return _viInteropNodeEnvironment;
            }
            set
            {
                if (value != _viInteropNodeEnvironment)
                {
                    var oldValue = _viInteropNodeEnvironment;
                    _viInteropNodeEnvironment = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VIInteropNodeEnvironment),
                                                            oldValue, _viInteropNodeEnvironment,
                                                            (c, _) => _viInteropNodeEnvironment = c);
                }
            }
        }

        /// <summary>
        /// Set to the version of Interop that will be used to run the VI asociated with this node
        /// </summary>
        public string InteropVersion
        {
            get
            {
                return _interopVersion;
            }
            set
            {
                if (value != _interopVersion)
                {
                    var oldValue = _interopVersion;
                    var oldInstallPath = InteropVersionInstallPath;
                    _interopVersion = value;
                    // The install path follows the version, with null when the version is not
                    // installed here. Both values are enlisted, so undo restores them together.
                    InteropVersionInstallPath = _interopVersion != null && InstalledInteropVersions.ContainsKey(_interopVersion)
                        ? InstalledInteropVersions[_interopVersion].InteropInstallationPath : null;
                    // This is with the idea that if a user has multiple versions installed on the same machine, have the same source model, 
                    // and uses the same version of LabVIEW to open the source model in both machines, it does not crash (does not find the install
                    // path of the version of LabVIEW in InteropVersionInstallPath and so, tries to use the latest version that is installed)
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(InteropVersion),
                                                            oldValue, _interopVersion,
                                                            (c, _) => _interopVersion = c);
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(InteropVersionInstallPath),
                                                            oldInstallPath, InteropVersionInstallPath,
                                                            (c, _) => InteropVersionInstallPath = c);
                }
            }
        }

        /// <summary>
        /// Set to the path of the VI 
        /// Independent property, will be serialized in the source model
        /// </summary>
        public string VIPath
        {
            get
            {
                return _viPath;
            }
            set
            {
                if (value != _viPath)
                {
                    var oldValue = _viPath;
                    // Null is stored as an empty string, which the connector pane reader treats as
                    // "no VI" and which clears all parameter terminals.
                    _viPath = value ?? string.Empty;
                    // The order here matters: the file read sets MajorVersion, MinorVersion and
                    // Is64Bit, which TryUpdateInteropVersion uses to choose a compatible installed
                    // version.
                    ReadConnectorPaneAndUpdateTerminals(_viPath);
                    // When no installed version is new enough, the current InteropVersion is left
                    // as it is.
                    TryUpdateInteropVersion();
                    SetVINameIfEmpty();
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VIPath), oldValue, _viPath, (c, _) => _viPath = c);
                }
            }
        }

        /// <summary>
        /// Set to the name of the VI 
        /// Independent property, will be serialized in the source model
        /// </summary>
        public string VIName
        {
            get
            {
                return _viName;
            }
            set
            {
                if (value != _viName)
                {
                    var oldValue = _viName;
                    _viName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VIName),
                                                            oldValue, _viName,
                                                            (c, _) => _viName = c);
                }
            }
        }

        /// <summary>
        /// Set to the machine name if the VI is running on a VI application instance
        /// Independent property, will be serialized in the source model
        /// </summary>
        public string MachineName
        {
            get
            {
                // An empty or null stored machine name reads back as localhost, but the stored
                // field stays empty, so the serialized value stays empty as well.
                return string.IsNullOrEmpty(_machineName) ? LocalizationHelpers.NotLocalized("localhost") : _machineName;
            }
            set
            {
                if (value != _machineName)
                {
                    var oldValue = _machineName;
                    _machineName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(MachineName), 
                                                            oldValue, _machineName,
                                                            (c, _) => _machineName = c);
                }
            }
        }

        /// <summary>
        /// Set to the application configuration of the VI application instance that the VI will run on
        /// Independent property, will be serialized in the source model
        /// </summary>
        public VIInteropApplicationConfiguration VIServerApplicationConfiguration
        {
            get
            {
                return _viServerApplicationConfiguration;
            }
            set
            {
                if (value != _viServerApplicationConfiguration)
                {
                    var oldValue = _viServerApplicationConfiguration;
                    _viServerApplicationConfiguration = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VIServerApplicationConfiguration), 
                                                            oldValue, _viServerApplicationConfiguration, 
                                                            (c, _) => _viServerApplicationConfiguration = c);
                }
            }
        }

        /// <summary>
        /// Set to the service name of the VI application instance that the VI will run on
        /// Independent property, will be serialized in the source model
        /// </summary>
        public string ServiceName
        {
            get
            {
                return _serviceName;
            }
            set
            {
                if (value != _serviceName)
                {
                    var oldValue = _serviceName;
                    _serviceName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ServiceName), 
                                                            oldValue, _serviceName,
                                                            (c, _) => _serviceName = c);
                }
            }
        }

        /// <summary>
        /// Set to the port number of the VI application instance that the VI will run on
        /// Independent property, will be serialized in the source model
        /// </summary>
        public ushort PortNumber
        {
            get
            {
                return _portNumber;
            }
            set
            {
                if (value != _portNumber)
                {
                    var oldValue = _portNumber;
                    _portNumber = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PortNumber), 
                                                            oldValue, _portNumber,
                                                            (c, _) => _portNumber = c);
                }
            }
        }

        /// <summary>
        /// The components to generate to source model. This will be all the components
        /// after the first 2 terminals (which are fixed)
        /// </summary>
        /// <param name="options">Options for generating components.</param>
        /// <returns>collection of components to generate</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // The two fixed error terminals are rebuilt by the constructor, so only the parameter
            // terminals are written to the source model.
            return Components.Skip(FixedInputTerminalCount + FixedOutputTerminalCount);
        }

        /// <summary>
        /// Gets the description for a terminal. This enables Active Help.
        /// </summary>
        /// <param name="terminal">The terminal to get the description of</param>
        /// <returns>The description of the given terminal</returns>
        public override string GetTerminalDescription(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == ErrorInTerminalName)
            {
                return LocalizedStrings.VIInterop_ErrorInTerminalName;
            }
            else if (terminal.TerminalIdentifier == ErrorOutTerminalName)
            {
                return LocalizedStrings.VIInterop_ErrorOutTerminalName;
            }
            return base.GetTerminalDescription(terminal);
        }

        /// <summary>
        /// Create documentation for the specified terminal
        /// </summary>
        /// <param name="terminal">The terminal to create documentation for.</param>
        /// <returns>IDocumentation for the specified terminal</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            string description = GetTerminalDescription(terminal);
            return new Documentation
            {
                Name = description,
                InstanceName = description,
                Description = description
            };
        }

        /// <summary>
        /// Ensure correct data on this element.
        /// </summary>
        /// <param name="hints">Hints for what state should be updated.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Other templates are laid out as a list; a bounds change alone only
                    // re-arranges the list outputs.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// The SpecificKind of a terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the kind for.</param>
        /// <returns>The kind of terminal</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == ErrorInTerminalName)
            {
                return SpecificKind + "." + LocalizedStrings.VIInterop_ErrorInTerminalName;
            }
            else if (terminal.TerminalIdentifier == ErrorOutTerminalName)
            {
                return SpecificKind + "." + LocalizedStrings.VIInterop_ErrorOutTerminalName;
            }
            return base.TerminalSpecificKind(terminal);
        }

        /// <summary>
        /// Checks whether the installed LabVIEW version is valid
        /// </summary>
        /// <param name="labVIEWVersionRegistryKeyName">registry path for the LabVIEW</param>
        /// <returns></returns>
        internal static bool IsValidLabVIEWVersion(string labVIEWVersionRegistryKeyName)
        {
            // The name must contain a digits-dot-digit pattern and parse as a number of at least
            // 8; for example "20.0" passes and "7.1" fails. float.Parse throws if the name matches
            // the regex but has extra text.
            return RegexForLabVIEWVersion.IsMatch(labVIEWVersionRegistryKeyName) &&
                   float.Parse(labVIEWVersionRegistryKeyName, CultureInfo.InvariantCulture) >= 8;
        }

        /// <summary>
        /// Finds the most compatible interop version
        /// </summary>
        /// <param name="installedInteropVersions"></param>
        /// <param name="majorVersion"></param>
        /// <param name="minorVersion"></param>
        /// <param name="is64Bit"></param>
        internal static KeyValuePair<string, string> FindMostCompatibleInteropVersion(Dictionary<string, InstalledInteropVersionInfo> installedInteropVersions, uint majorVersion, uint minorVersion, bool is64Bit)
        {
            // We need to find the most compatible version among the installed interop
            var interopVersionInfo = installedInteropVersions.Values.Where(t => t.MajorVersion > majorVersion ||
                                                                              (t.MajorVersion == majorVersion &&
                                                                              t.MinorVersion >= minorVersion))
                                                        .OrderByDescending(t => t.Bitness == (is64Bit ? InteropBitness.X64 : InteropBitness.X86))
                                                        .ThenBy(t => t.MajorVersion)
                                                        .ThenBy(t => t.MinorVersion).FirstOrDefault();

            // FirstOrDefault on a struct sequence gives an all-default value when nothing
            // qualifies, and an empty pair with a null Key is returned for that case, which
            // TryUpdateInteropVersion checks for.
            if (interopVersionInfo.Equals(default(InstalledInteropVersionInfo)))
            {
                return new KeyValuePair<string, string>();
            }
            else
            {
                // The dictionary key is the entry shown to the user, such as a version string plus
                // a bitness suffix, so it is looked up from the chosen value.
                string interopVersionComboBoxEntry = installedInteropVersions.First(t => t.Value.Equals(interopVersionInfo)).Key;
                return new KeyValuePair<string, string>(interopVersionComboBoxEntry, interopVersionInfo.InteropInstallationPath);
            }
        }

        /// <summary>
        /// Updates the interop version based on the version number of the VI
        /// </summary>
        private void TryUpdateInteropVersion()
        {
            var interopInfo = FindMostCompatibleInteropVersion(InstalledInteropVersions, MajorVersion, MinorVersion, Is64Bit);
            if (interopInfo.Key != null)
            {
                InteropVersion = interopInfo.Key;
            }
        }

        /// <summary>
        /// Sets the VI name to the file name of the path if it is empty
        /// </summary>
        private void SetVINameIfEmpty()
        {
            if (string.IsNullOrEmpty(VIName))
            {
                VIName = LongPath.GetFileName(_viPath);
            }
        }

        /// <summary>
        /// Read the connector pane type from the give viPath and update the terminals
        /// </summary>
        /// <param name="viPath"></param>
        private void ReadConnectorPaneAndUpdateTerminals(string viPath)
        {
            // The connector pane type is not a serialized property, but it is enlisted so that
            // undo restores the type that goes with the restored path.
            ValriTor oldType = _viConnectorPaneType;
            try
            {
                if (string.IsNullOrEmpty(viPath))
                {
                    _viConnectorPaneType = ValriTor.Unset;
                }
                else
                {
                    // The connector pane has the information about the input and output terminals of the viPath
                    _viConnectorPaneType = NativeCompilerLibrary.Instance.ReadConnectorPaneAndVersionFromCGFile(
                                                                                                viPath, _serializer,
                                                                                                out uint cgVersionMajor,
                                                                                                out uint cgVersionMinor,
                                                                                                out bool is64Bit);
                    // The version and bitness are only refreshed when a path is given; an empty
                    // path leaves the values from the previous VI.
                    MajorVersion = cgVersionMajor;
                    MinorVersion = cgVersionMinor;
                    Is64Bit = is64Bit;
                }

                UpdateTerminals();
            }
            catch(NIErrorException)
            {
                // Unable to load the VI correctly, leave the type undefined
                _viConnectorPaneType = ValriTor.Unset;
            }

            TransactionRecruiter.EnlistPropertyItem(this, "VIConnectorPaneType",
                                                    oldType, _viConnectorPaneType,
                                                    (c, _) => _viConnectorPaneType = c);
        }

        /// <summary>
        /// Bitness of the LabVIEW for Interop installed
        /// </summary>
        internal bool Is64Bit { get; private set; }

        /// <summary>
        /// The major version of the CG file as a whole
        /// </summary>
        internal uint MajorVersion { get; private set; }

        /// <summary>
        /// The minor version of the CG file as a whole
        /// </summary>
        internal uint MinorVersion { get; private set; }

        /// <summary>
        /// The intall path of the interop version of LabVIEW
        /// </summary>
        internal string InteropVersionInstallPath { get; private set; }

        /// <summary>
        /// Updates the terminals based on the values from the connector pane type from the VI path
        /// </summary>
        private void UpdateTerminals()
        {
            // The first two entries of _terminals are always error in and error out, added in the
            // constructor; the indexing below relies on that order.
            int fixedElements = FixedInputTerminalCount + FixedOutputTerminalCount;
            int existingParameters = _terminals.Count() - fixedElements;
            int terminal = fixedElements;

            if (_viConnectorPaneType != ValriTor.Unset)
            {
                // Only pure input or pure output parameters become terminals; any other kind of
                // parameter gets no terminal.
                foreach (ValriTor parameter in _viConnectorPaneType.GetParameters().Where(p => p.IsInputOnlyParameter() || p.IsOutputOnlyParameter()))
                {
                    var name = parameter.GetUserDefinedName();
                    Direction direction = parameter.IsOutputOnlyParameter() ? Direction.Output : Direction.Input;
                    ValriTor dataType = parameter.GetDataType();

                    // Existing parameter terminals start right after the two fixed error
                    // terminals, and existingParameters counts how many old ones have not yet been
                    // matched.
                    NodeTerminal newParameter = existingParameters > 0 ? _terminals[terminal] as NodeTerminal : null;
                    // Outputs follow inputs in the connector pane, so an existing input still
                    // sitting where an output belongs is dropped until an output or the end of the
                    // old list is reached.
                    while (newParameter != null && newParameter.Direction == Direction.Input && direction == Direction.Output)
                    {
                        _terminals.RemoveAt(terminal);
                        existingParameters--;
                        newParameter = existingParameters > 0 ? _terminals[terminal] as NodeTerminal : null;
                    }

                    // An existing terminal in the same direction is renamed and retyped rather
                    // than replaced, which keeps wires attached to that position; otherwise a new
                    // terminal is inserted at this index.
                    if (newParameter != null && newParameter.Direction == direction)
                    {
                        newParameter.TerminalIdentifier = name;
                        newParameter.DataType = dataType;
                        existingParameters--;
                    }
                    else
                    {
                        _terminals.Insert(terminal, new NodeTerminal(direction, dataType, name));
                    }

                    terminal += 1;
                }
            }

            // Old parameter terminals left after every connector pane parameter has been placed
            // have no match and are removed from the current position onward.
            while (existingParameters > 0)
            {
                _terminals.RemoveAt(terminal);
                existingParameters--;
            }

            // Update in case the list is changed
            if (Template == ViewElementTemplate.Icon)
            {
                SetIconViewGeometry();
            }
            else
            {
                EnsureView(EnsureViewHints.TerminalList);
            }
        }

        /// <summary>
        /// Populates the installed interop version dictionary
        /// </summary>
        private static void PopulateInstalledInteropVersionsDictionary()
        {
            // The registry is read only once per process; versions installed or removed afterwards
            // are not seen until restart.
            if (InstalledInteropVersions == null)
            {
                InstalledInteropVersions = new Dictionary<string, InstalledInteropVersionInfo>();

                // We need to find all the installed interop version on the machine and add it to the dictionary 
                const string x86InteropKey = @"SOFTWARE\Wow6432Node\National Instruments\LabVIEW";
                const string x64InteropKey = @"SOFTWARE\National Instruments\LabVIEW";
                // Both views of the registry are searched: the Wow6432Node path holds 32-bit
                // installs and the plain path holds 64-bit ones.
                GetInstalledInteropForBitness(x86InteropKey, InteropBitness.X86);
                GetInstalledInteropForBitness(x64InteropKey, InteropBitness.X64);
            }
        }

        /// <summary>
        /// Gets the installed interop version from the registry
        /// Add all the bitness of the interop version and the dictionary will use this information
        /// to find whether or not there is a suitable interop version available to use for the VI on the node
        /// </summary>
        private static void GetInstalledInteropForBitness(string interopRegistryKeyPath, InteropBitness interopBitness)
        {
            // A missing LabVIEW key means nothing is installed for this bitness and nothing is
            // added.
            using (RegistryKey interopRegistryKey = Registry.LocalMachine.OpenSubKey(interopRegistryKeyPath))
            {
                if (interopRegistryKey == null)
                {
                    return;
                }
                var subKeyNames = interopRegistryKey.GetSubKeyNames();
                foreach (string subKeyName in subKeyNames)
                {
                    if (IsValidLabVIEWVersion(subKeyName))
                    {
                        using (RegistryKey labVIEWKey = interopRegistryKey.OpenSubKey(subKeyName))
                        {
                            string versionString = labVIEWKey.GetValue("VersionString")?.ToString() ?? string.Empty;
                            string interopInstallPath = labVIEWKey.GetValue("Path")?.ToString() ?? string.Empty;
                            // A version is kept only when both registry values are present,
                            // LabVIEW.exe exists at the install path, and the version string with
                            // its bitness suffix is not already a key.
                            if (!versionString.IsEmpty() && !interopInstallPath.IsEmpty() &&
                                !InstalledInteropVersions.ContainsKey(versionString + " " + GetLocalizedBitnessString(interopBitness)) &&
                                LongPathFile.Exists(LongPath.Combine(interopInstallPath, "LabVIEW.exe")))
                            {
                                // The key stored in the dictionary carries a localized bitness
                                // suffix, so the same version installed as both x86 and x64 gets
                                // two separate entries.
                                string versionStringAppendedWithBitness = versionString +
                                                                          " " + GetLocalizedBitnessString(interopBitness);
                                // Major and minor come from the registry subkey name, not from
                                // VersionString; IsValidLabVIEWVersion has already ensured there
                                // is at least one match.
                                MatchCollection versionMatches = RegexForLabVIEWVersion.Matches(subKeyName);
                                uint interopVersionMajor = Convert.ToUInt32(versionMatches[0].Groups[1].Value, CultureInfo.InvariantCulture);
                                uint interopVersionMinor = Convert.ToUInt32(versionMatches[0].Groups[2].Value, CultureInfo.InvariantCulture);
                                InstalledInteropVersions.Add(versionStringAppendedWithBitness,
                                                                      new InstalledInteropVersionInfo(
                                                                          interopVersionMajor,
                                                                          interopVersionMinor,
                                                                          interopBitness,
                                                                          interopInstallPath));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the localized string for the intepor bitness representation
        /// </summary>
        private static string GetLocalizedBitnessString(InteropBitness interopBitness)
        {
            switch (interopBitness)
            {
                case InteropBitness.X86:
                    return LocalizedStrings.VIInterop_x86BitnessString;
                case InteropBitness.X64:
                    return LocalizedStrings.VIInterop_x64BitnessString;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds a VIInterop node into the DFIR via VIInteropNodeDfirBuilder.
        /// </summary>
        /// <param name="terminalInfo">DFIR plugin node terminal information.</param>
        /// <param name="helper">Helper class that provides Model DFIR Builder context.</param>
        /// <returns>created DFIR VIInterop node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // bitness will affect which launch VI serer HLVI will be used in interop. 
            InstalledInteropVersionInfo installedInteropVersionInfo = default(InstalledInteropVersionInfo);
            // The version can be null or an empty string; TryGetValue leaves the default struct
            // when there is no match, and the null service name is then replaced with an empty
            // string.
            if (InteropVersion != null)
            {
                InstalledInteropVersions.TryGetValue(InteropVersion, out installedInteropVersionInfo);
            }

            // In the application server mode the local install path and version are not used; only
            // the VI name and connection settings are passed on.
            if (VIInteropNodeEnvironment == VIInteropNodeEnvironment.VIServerApplication)
            {
                return CreateDfirNodeToInteropWithVIServerApplication(terminalInfo);
            }
            else
            {
                return VIInteropNode.CreateVIInteropNodeForInstalledLabVIEW(null, terminalInfo, _viConnectorPaneType,
                                                        VIPath, InteropVersion, InteropVersionInstallPath ?? string.Empty, 
                                                        installedInteropVersionInfo.InteropServiceName ?? string.Empty);
            }
        }

        /// <summary>
        /// Creates VIInterop DFIR node for targeting VI that runs on VIServerApplication
        /// </summary>
        /// <param name="terminalInfo"></param>
        /// <returns></returns>
        private VIInteropNode CreateDfirNodeToInteropWithVIServerApplication(PluginNodeTerminalInfo terminalInfo)
        {
            // Only one of ServiceName or PortNumber is passed, depending on the configuration; the
            // other stored value is ignored.
            return VIServerApplicationConfiguration == VIInteropApplicationConfiguration.ServiceName ?
                    VIInteropNode.CreateVIInteropNodeForVIServerApplication(null, terminalInfo, 
                                    _viConnectorPaneType, VIName, MachineName, ServiceName) :
                    VIInteropNode.CreateVIInteropNodeForVIServerApplication(null, terminalInfo, 
                                    _viConnectorPaneType, VIName, MachineName, PortNumber);
        }
    }
}
