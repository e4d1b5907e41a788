using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Win32;

using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.NativeTarget.Environment;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// VIInterop element.
    /// </summary>
    public class VIInterop : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The name of this interop xml element.
        /// </summary>
        public const string ElementName = "VIInterop";

        /// <summary>
        /// The name of the error cluster in terminal.
        /// </summary>
        protected const string ErrorInTerminalName = "#ei";

        /// <summary>
        /// The name of the error cluster out terminal.
        /// </summary>
        protected const string ErrorOutTerminalName = "#eo";

        /// <summary>
        /// The thickness of the top of the harness.
        /// </summary>
        public const int HarnessTopThickness = 23;

        /// <summary>
        /// The thickness of the sides of the harness.
        /// </summary>
        public const int HarnessSideThickness = 4;

        /// <summary>
        /// The thickness of the bottom of the harness.
        /// </summary>
        public const int HarnessBottomThickness = 4;

        /// <summary>
        /// The terminals of the VI.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        private IJsonTypeSerialization _serializer;
        private ValriTor _viConnectorPaneType = ValriTor.Unset;
        private string _viPath = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected VIInterop()
        {
            // The collection owns its terminals; the two error terminals are added first so they
            // always sit at indexes 0 and 1, which ErrorInTerminal, ErrorOutTerminal and every
            // Skip of the fixed counts rely on.
            _terminals = new OwnerComponentCollection(this);

            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalName));

            // With only the two error terminals, the layout uses the minimum of four rows: 23 + 4
            // * 10 + 4 = 67 high and 48 wide.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.XmlNamespaceName);

        /// <summary>
        /// Node factory method for XmlParser
        /// </summary>
        /// <param name="elementCreateInfo">Xml element create info.</param>
        /// <returns>Created element.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.XmlNamespaceName)]
        public static VIInterop Create(IElementCreateInfo elementCreateInfo)
        {
            // The installed-version table is static and filled once per process, before Init reads
            // it in SetDefaultInteropVersion.
            PopulateInstalledInteropVersionsDictionary();

            VIInterop callNode = new VIInterop();
            callNode.Init(elementCreateInfo);
            return callNode;
        }

        /// <summary>
        /// Initialize the element.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The serializer must be set before any connector pane read, including the one
            // deferred to parse completion.
            _serializer = info.Host.GetSharedExportedValue<IJsonTypeSerialization>();
            SetDefaultInteropVersion();

            // During parse the path property is set before the document is complete, so the
            // connector pane is read again once parsing finishes.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
                {
                    // The only time the old value can have any meaning is in the post creation (paste) scenario. In the
                    // LoadComplete (parse) scenario there is no previous object to track the old value against, so we
                    // will never use the value and it is always set to ValriTor.Unset. Do this to make the
                    // ReadConnectorPaneAndUpdateTerminals function less confusing.
                    ReadConnectorPaneAndUpdateTerminals(ValriTor.Unset);
                });
            }
        }

        private void SetDefaultInteropVersion()
        {
            // Picks the highest major version and, for equal majors, the 64-bit entry, since x64
            // (0x40) orders after x86 (0x20). With nothing installed the version is empty and so
            // is the install path.
            _interopVersion = InstalledInteropVersions.Any() ?
                InstalledInteropVersions.OrderBy(v => v.Value.MajorVersion).ThenBy(v => v.Value.Bitness).Last().Key : string.Empty;
            InteropVersionInstallPath = InstalledInteropVersions.ContainsKey(_interopVersion)
                ? InstalledInteropVersions[_interopVersion].InteropInstallationPath : string.Empty;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    // When the user changes to the icon template, set the bounds based on
                    // the current number of terminals on each side of the harness.
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change alone only repositions the list view outputs; the full icon or
                // list layout is redone only on a template change.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Calculate and set the icon view geometry if the harness based on the number of terminals driven by the harness.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Only the terminals beyond the error pair count toward height.
            int numberOfInputs = InputTerminals.Count() - FixedInputTerminalCount;
            int numberOfOutputs = OutputTerminals.Count() - FixedOutputTerminalCount;

            int terminalSpacing = 10;
            int connectedTerminalSpacing = 10;

            // At least four rows are reserved, so the icon never shrinks below the four-terminal
            // height.
            int maxInputsOutputs = Math.Max(Math.Max(numberOfInputs, numberOfOutputs), 4);
            int height = HarnessTopThickness + maxInputsOutputs * terminalSpacing + HarnessBottomThickness;

            int width = 48;

            Bounds = new SMRect(
                Left,
                Top,
                width,
                height);

            // Set the hotspots on the type descriptor input terminals
            var inputTerminalsEnumerator = InputTerminals.GetEnumerator();

            // First terminal is the error cluster
            inputTerminalsEnumerator.MoveNext();
            // The error terminals sit near the top at y = 5; VI terminals start at y = 30 and step
            // by 10, so the third VI input sits at y = 50.
            inputTerminalsEnumerator.Current.Hotspot = new SMPoint(0, 5);

            int connectedTerminalYPosition = 30;
            while (inputTerminalsEnumerator.MoveNext())
            {
                inputTerminalsEnumerator.Current.Hotspot = new SMPoint(0, connectedTerminalYPosition);
                connectedTerminalYPosition += connectedTerminalSpacing;
            }

            // Set the hotspots on the type descriptor output terminals
            var outputTerminalsEnumerator = OutputTerminals.GetEnumerator();

            // First terminal is the error cluster
            outputTerminalsEnumerator.MoveNext();
            // Output hotspots sit on the right edge, so this must run after Bounds is assigned.
            outputTerminalsEnumerator.Current.Hotspot = new SMPoint(Bounds.Width, 5);

            connectedTerminalYPosition = 30;
            while (outputTerminalsEnumerator.MoveNext())
            {
                outputTerminalsEnumerator.Current.Hotspot = new SMPoint(Bounds.Width, connectedTerminalYPosition);
                connectedTerminalYPosition += connectedTerminalSpacing;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Skip #ei and #eo error terminals
            return Components.Skip(FixedInputTerminalCount + FixedOutputTerminalCount);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            var terminalDescription = GetTerminalDescription(terminal);
            return new Documentation { Name = terminalDescription, InstanceName = terminalDescription, Description = terminalDescription };
        }

        private static void PopulateInstalledInteropVersionsDictionary()
        {
            if (InstalledInteropVersions == null)
            {
                InstalledInteropVersions = new Dictionary<string, InstalledInteropVersionInfo>();
                // The 32-bit hive is read first; a version string already recorded is skipped
                // later, so the first hive wins for a duplicate version string.
                GetInstalledInteropForBitness(@"SOFTWARE\Wow6432Node\National Instruments\LabVIEW", InteropBitness.x86);
                GetInstalledInteropForBitness(@"SOFTWARE\National Instruments\LabVIEW", InteropBitness.x64);
            }
        }

        private static void GetInstalledInteropForBitness(string interopRegistryKeyPath, InteropBitness interopBitness)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(interopRegistryKeyPath))
            {
                if (key == null)
                {
                    return;
                }

                foreach (var registrySubKeyName in key.GetSubKeyNames().Where(IsValidLabVIEWVersion))
                {
                    using (var subKey = key.OpenSubKey(registrySubKeyName))
                    {
                        var versionRegistryValue = subKey.GetValue("VersionString");
                        var pathRegistryValue = subKey.GetValue("Path");
                        var interopInstallationPath = pathRegistryValue == null
                            ? string.Empty
                            : pathRegistryValue.ToString();
                        var version = versionRegistryValue == null
                            ? string.Empty
                            : versionRegistryValue.ToString();

                        // An entry is kept only when it has a version string, a path, an unseen
                        // version of this bitness, and a LabVIEW.exe in that path.
                        if (version.IsEmpty()
                            || interopInstallationPath.IsEmpty()
                            || InstalledInteropVersions.ContainsKey($"{version} {(int)interopBitness}-bit")
                            || !LongPathFile.Exists(LongPath.Combine(interopInstallationPath, "LabVIEW.exe")))
                        {
                            continue;
                        }

                        // The key combines the version string with the bitness number, e.g. "2020
                        // 64-bit" for x64.
                        var interopKeyName = $"{version} {(int)interopBitness}-bit";

                        // Parse LabVIEW registry key for Major/Minor version info
                        var matches = RegexForLabVIEWVersion.Matches(registrySubKeyName);
                        // The subkey name already passed IsValidLabVIEWVersion, so the first match
                        // has both groups; e.g. "20.0" gives major 20, minor 0.
                        var interopMajorVersion = Convert.ToUInt32(matches[0].Groups[1].Value, CultureInfo.InvariantCulture);
                        var interopMinorVersion = Convert.ToUInt32(matches[0].Groups[2].Value, CultureInfo.InvariantCulture);

                        InstalledInteropVersions.Add(interopKeyName,
                            new InstalledInteropVersionInfo(interopMajorVersion, interopMinorVersion, interopBitness, interopInstallationPath));
                    }
                }
            }
        }

        /// <summary>
        /// Matches the major and minor version in a LabVIEW registry key name.
        /// </summary>
        public static readonly Regex RegexForLabVIEWVersion = new Regex(@"(\d{1,2})\.(\d)");

        internal static bool IsValidLabVIEWVersion(string labVIEWVersionRegistryKeyName)
        {
            // The whole key name must parse as an invariant-culture number of at least 8, so "8.6"
            // passes and "7.1" fails; a name that matches the pattern but is not a plain number
            // makes float.Parse throw.
            return RegexForLabVIEWVersion.IsMatch(labVIEWVersionRegistryKeyName)
                   &&
                   float.Parse(labVIEWVersionRegistryKeyName, CultureInfo.InvariantCulture) >= 8f;
        }

        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            InstalledInteropVersionInfo installedVersion = default(InstalledInteropVersionInfo);
            // An unknown version leaves the default struct, so the service name passed on is null.
            if (InteropVersion != null) { InstalledInteropVersions.TryGetValue(InteropVersion, out installedVersion); }
            // Only the VI terminals are passed, in terminal-list order, which matches the
            // input-then-output order built by UpdateTerminals.
            return new VIInteropNode(null, terminalInfo, InteropVersion, installedVersion.InteropServiceName, InteropVersionInstallPath,
                VIPath, _viConnectorPaneType, _terminals.Skip(FixedInputTerminalCount + FixedOutputTerminalCount)
                                                       .Select(t => (t as WireableTerminal).TerminalIdentifier));
        }

        /// <inheritdoc />
        public int FixedInputTerminalCount => 1;

        /// <inheritdoc />
        public int FixedOutputTerminalCount => 1;

        /// <summary>
        /// The input error terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals.ElementAt(0);

        /// <summary>
        /// The output error terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals.ElementAt(1);

        /// <summary>
        /// The path to the selected VI
        /// </summary>
        public string VIPath
        {
            get
            {
                return _viPath;
            }
            set
            {
                if (_viPath != value)
                {
                    string oldPath = string.Empty;
                    oldPath = _viPath;

                    // A null value is stored as empty, which clears the connector pane and removes
                    // all VI terminals.
                    _viPath = value ?? string.Empty;
                    ValriTor oldVIConnectorPaneType = _viConnectorPaneType;

                    // Terminals are rebuilt before the path change is recorded; undo restores the
                    // path and the connector pane type through their own records.
                    ReadConnectorPaneAndUpdateTerminals(oldVIConnectorPaneType);

                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VIPath), oldPath, _viPath,
                        (v, r) => _viPath = v, TransactionHints.Semantic);
                }
            }
        }

        private void ReadConnectorPaneAndUpdateTerminals(ValriTor oldVIConnectorPaneType)
        {
            try
            {
                if (string.IsNullOrEmpty(_viPath))
                {
                    _viConnectorPaneType = ValriTor.Unset;
                }
                else
                {
                    // Also records the major/minor version and bitness of the compiled file.
                    _viConnectorPaneType = NativeCompilerLibrary.Instance.ReadConnectorPaneAndVersionFromCGFile(
                        _viPath, _serializer, out var majorVersion, out var minorVersion, out var is64);
                    MajorVersion = majorVersion;
                    MinorVersion = minorVersion;
                    Is64Bit = is64;
                }
                UpdateTerminals();
            }
            catch (NIErrorException)
            {
                // A read failure leaves the pane unset but skips UpdateTerminals, so the previous
                // VI terminals stay in place.
                _viConnectorPaneType = ValriTor.Unset;
            }

            // Recorded even on failure, so undo restores the earlier pane type.
            TransactionRecruiter.EnlistPropertyItem(this, "VIConnectorPaneType", oldVIConnectorPaneType, _viConnectorPaneType, (v, r) => _viConnectorPaneType = v, TransactionHints.Semantic);
        }

        /// <inheritdoc />
        public override string GetTerminalDescription(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == ErrorInTerminalName)
            {
                return LocalizedStrings.VIInterop_ErrorInTerminalName;
            }

            if (terminal.TerminalIdentifier == ErrorOutTerminalName)
            {
                return LocalizedStrings.VIInterop_ErrorOutTerminalName;
            }

            return base.GetTerminalDescription(terminal);
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == ErrorInTerminalName)
            {
                return SpecificKind + "." + LocalizedStrings.VIInterop_ErrorInTerminalName;
            }

            if (terminal.TerminalIdentifier == ErrorOutTerminalName)
            {
                return SpecificKind + "." + LocalizedStrings.VIInterop_ErrorOutTerminalName;
            }

            return base.TerminalSpecificKind(terminal);
        }

        private void UpdateTerminals()
        {
            var fixedTerminalCount = FixedInputTerminalCount + FixedOutputTerminalCount;
            var extraTerminalCount = _terminals.Count() - fixedTerminalCount;
            // VI terminals are matched in place starting right after the error pair;
            // extraTerminalCount tracks old terminals not yet reused.
            var terminalInsertPosition = fixedTerminalCount;
            if (_viConnectorPaneType != ValriTor.Unset)
            {
                // In general the VI master terminal params don't have unique connector indexes, so we can't sort the
                // generated connector pane type by connector index. Instead sort the parameters so all the input-only
                // terminals come first, in the same order as the generated types, then all the output terminals in the
                // same order.
                IEnumerable<ValriTor> parameters = _viConnectorPaneType.GetParameters();
                var inputTypes = parameters.Where(p => p.IsInputOnlyParameter());
                var outputTypes = parameters.Where(p => p.IsOutputOnlyParameter());
                var allTypesInOrder = inputTypes.Concat(outputTypes);
                foreach (var type in allTypesInOrder)
                {
                    var name = type.GetUserDefinedName();
                    var direction = type.IsOutputOnlyParameter() ? Direction.Output : Direction.Input;
                    var dataType = type.GetDataType();

                    // First, look for a missing Input/Output terminals, and remove them while they are encountered.
                    // Note that we look for Input then Output terminals, which is a little odd, but convenient since
                    // we group the inputs then the outputs in our terminal list.
                    NodeTerminal existingTerminal = extraTerminalCount > 0 ? _terminals[terminalInsertPosition] as NodeTerminal : null;
                    // Once the parameters reach the outputs, leftover old inputs at this position
                    // are deleted so outputs can be matched against old outputs.
                    while (existingTerminal != null &&
                           existingTerminal.Direction == Direction.Input &&
                           direction == Direction.Output)
                    {
                        _terminals.RemoveAt(terminalInsertPosition);
                        extraTerminalCount--;
                        existingTerminal = extraTerminalCount > 0 ? _terminals[terminalInsertPosition] as NodeTerminal : null;
                    }

                    // A same-direction terminal is reused by renaming and retyping it, which keeps
                    // its identity instead of creating a new one.
                    if (existingTerminal != null && existingTerminal.Direction == direction)
                    {
                        existingTerminal.TerminalIdentifier = name;
                        existingTerminal.DataType = dataType;
                        extraTerminalCount--;
                    }
                    else
                    {
                        _terminals.Insert(terminalInsertPosition, new NodeTerminal(direction, dataType, name));
                    }

                    terminalInsertPosition++;
                }
            }

            // Old terminals left past the last parameter are deleted; when the pane is unset this
            // removes every VI terminal.
            while (extraTerminalCount > 0)
            {
                _terminals.RemoveAt(terminalInsertPosition);
                extraTerminalCount--;
            }

            if (Template == ViewElementTemplate.IconView)
            {
                SetIconViewGeometry();
            }
            else
            {
                EnsureView(EnsureViewHints.Bounds);
            }
        }
        internal bool Is64Bit { get; private set; }

        internal uint MajorVersion { get; private set; }

        internal uint MinorVersion { get; private set; }

        internal string InteropVersionInstallPath { get; private set; }

        /// <summary>
        /// Structure to hold a version and bitness of Interop with the path to the corresponding LabVIEW installation
        /// </summary>
        internal struct InstalledInteropVersionInfo
        {
            internal uint MajorVersion { get; private set; }

            internal uint MinorVersion { get; private set; }

            internal InteropBitness Bitness { get; private set; }

            internal string InteropInstallationPath { get; private set; }

            internal string InteropServiceName { get; set; }

            internal InstalledInteropVersionInfo(uint majorVersion, uint minorVersion, InteropBitness bitness,
                string interopInstallationPath) : this()
            {
                MajorVersion = majorVersion;
                MinorVersion = minorVersion;
                Bitness = bitness;
                InteropInstallationPath = interopInstallationPath;
                // The service name depends on the current Windows user, e.g. "jdoe.20.0.x64", so
                // it differs between users of the same machine.
                InteropServiceName = $"{Environment.UserName}.{majorVersion}.{minorVersion}.{bitness}";
            }
        }

        internal enum InteropBitness
        {
            /// <summary>
            /// The values are the bit widths 32 and 64, used as numbers in the version key.
            /// </summary>
            x86 = 0x20,
            x64 = 0x40
        }

        /// <summary>
        /// Null until the first Create; shared by every node in the process.
        /// </summary>
        internal static Dictionary<string, InstalledInteropVersionInfo> InstalledInteropVersions;

        private string _interopVersion;

        /// <summary>
        /// The currently selected interop version
        /// </summary>
        public string InteropVersion
        {
            get => _interopVersion;
            set
            {
                var oldInterop = _interopVersion;
                _interopVersion = value;

                var oldInstallPath = InteropVersionInstallPath;

                // A null or uninstalled version leaves the install path null rather than empty.
                if (_interopVersion != null && InstalledInteropVersions.ContainsKey(_interopVersion))
                {
                    InteropVersionInstallPath = InstalledInteropVersions[_interopVersion].InteropInstallationPath;
                }
                else
                {
                    InteropVersionInstallPath = null;
                }

                // The version and install path are recorded as two entries so undo restores them
                // together.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(InteropVersion), oldInterop, _interopVersion,
                    (val, _) => _interopVersion = val, TransactionHints.Semantic);
                TransactionRecruiter.EnlistPropertyItem(this, nameof(InteropVersionInstallPath), oldInstallPath, InteropVersionInstallPath,
                    (val, _) => InteropVersionInstallPath = val, TransactionHints.Semantic);
            }
        }
        
        /// <summary>
        /// The node terminals are the set of terminals on the source node.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = Constants.SuppressionNotNeededExceptAsWorkaroundJustification)]
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<VIInterop>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
        /// <summary>
        /// Gets or sets the full path to the virtual instrument associated with this interop node.
        /// </summary>
        public static readonly PropertySymbol VIPathPropertySymbol =
            ExposeStaticProperty<VIInterop>(nameof(VIPath),
                (obj) => obj.VIPath,
                (obj, val) => obj.VIPath = (string)val,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// The version of the pre-installed VI Server interop that will be used to call into this VI.
        /// </summary>
        public static readonly PropertySymbol InteropVersionPropertySymbol =
            ExposeStaticProperty<VIInterop>(nameof(InteropVersion),
                (obj) => obj.InteropVersion,
                (obj, val) => obj.InteropVersion = (string)val,
                PropertySerializers.StringSerializer,
                string.Empty);
    }
}
