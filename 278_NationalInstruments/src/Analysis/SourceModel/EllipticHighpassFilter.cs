/*
 * Defines three source-model nodes for an elliptic highpass filter, one for each input shape: a
 * single waveform, a 1D array of waveforms, and a 2D array of doubles. Each node is built through
 * its static Create. Create constructs the node, which sets Target to the .gvi it calls, then runs
 * Init to add the default terminals and lay out the call. When a saved node is parsed,
 * AddParsedComponent removes the default terminal that has the same identifier, so the parsed
 * terminal takes its place. BuildDfirNode hands the element to a compile-side class of the same
 * name, and GetTerminalAliases maps terminal identifiers such as L0 to readable names.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// EllipticHighpassFilterSingleChannelNode
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Elliptic Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticHighpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name for this node, combined with the VI namespace in XmlElementName and in
        /// the factory attribute on Create. A saved element under a different name would not match
        /// this factory.
        /// </summary>
        internal const string ElementName = "EllipticHighpassFilterSingleChannel";
        /// <summary>
        /// Colon-separated name of the .gvi behind this overload. The constructor parses the same
        /// file name, written with double colons, into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Highpass Filter (Waveform).gvi");
        /// <summary>
        /// Static cache behind GetTerminalAliases, shared by every instance of this class and
        /// filled on the first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary> Name of the signal terminal. </summary>
        public const string SignalTerminalName = "signal";
        /// <summary> Name of the cutoff frequency terminal. </summary>
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        /// <summary> Name of the order terminal. </summary>
        public const string OrderTerminalName = "order";
        /// <summary> Name of the reset terminal. </summary>
        public const string ResetTerminalName = "reset";
        /// <summary> Name of the filtered signal terminal. </summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary> Name of the passband ripple terminal. </summary>
        public const string PassbandRippleTerminalName = "passband ripple";
        /// <summary> Name of the error in terminal. </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary> Name of the error out terminal. </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary> Name of the stopband attenuation terminal. </summary>
        public const string StopbandAttenuationTerminalName = "stopband attenuation";

        /// <summary> Public constructor for Self-Persistence.</summary>
        public EllipticHighpassFilterSingleChannelNode()
        {
            // The string is parsed into a QualifiedName with :: separators, so every instance
            // targets the single-channel waveform .gvi from the moment it is constructed.
            this.Target = Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Highpass Filter (Waveform).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method to construct a EllipticHighpassFilterSingleChannelNode object.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo to initialize this element with.</param>
        /// <returns>A new EllipticHighpassFilterSingleChannelNode Element.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EllipticHighpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are separate steps: the parameterless constructor only sets
            // Target, while Init needs elementCreateInfo and adds the terminals. A node made here
            // therefore always starts with the full default terminal set.
            var element = new EllipticHighpassFilterSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Creates node from method call signature.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo to initialize this element with.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base element is initialized before any terminal is attached to it.
            base.Init(elementCreateInfo);
            // The identifier names the side and the slot: L sits at x 0, R at x 50, T at y 0 and B
            // at y 50. On the left and right, y = 10 * slot + 5, so L0 is at 5, L3 at 35 and L4 at
            // 45. Slot 2 is left empty. Only the signal terminal is marked Optional.
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required };
            this.AddComponent(signalTerminal);

            // Cutoff frequency, like every terminal after it, is Optional; of the nine terminals
            // on this node, only the signal input is Required.
            var cutoffFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(cutoffFrequencyTerminal);

            // Order is an Int32 in slot L3 at y 35, which skips L2 at y 25.
            var orderTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(orderTerminal);

            // Top and bottom terminals follow x = 10 * slot + 15, so T0 is at x 15, B1 at 25 and
            // B2 at 35.
            var resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 00.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(resetTerminal);

            // The output has the same waveform type as the signal input and sits opposite it, with
            // L0 and R0 both at y 5.
            var filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(filteredSignalTerminal);

            // Passband ripple and stopband attenuation take bottom slots 1 and 2. Bottom slot 0 is
            // not used on this overload.
            var passbandRippleTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(passbandRippleTerminal);

            // The error pair uses slot 4 on both sides, L4 in and R4 out at y 45, so the error
            // input and output line up across the node.
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(errorOutTerminal);

            var stopbandAttenuationTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(stopbandAttenuationTerminal);
            // Layout runs once, after every terminal has been added, with Initialization as the
            // reason, so it works on the complete terminal set.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminals are checked here; any other parsed component goes straight to the
            // base method.
            if (component is NodeTerminal parsedTerminal)
            {
                // Matching is by TerminalIdentifier. For example, a parsed terminal with
                // identifier L1 finds the default cutoff-frequency terminal that Init created at
                // L1.
                var terminal = this.Terminals.FirstOrDefault<Terminal>(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (terminal != null)
                {
                    // The default is removed before the parsed terminal is added, so the node
                    // never holds two terminals with the same identifier. A parsed identifier that
                    // Init did not create finds no match and is simply added.
                    this.RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Terminal Information.</param>
        /// <param name="helper">Helper object to assist when building DFIR for plug-in nodes.</param>
        /// <returns>Created Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compile-side node of the same name from this element and terminalInfo.
            // The helper is not passed on, and the second argument is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Provides mapping between terminal identifiers and their aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read, and the same instance is returned on
                // every later read.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers used in Init and values are the public name
                    // constants. Adding or moving a terminal in Init needs a matching change here.
                    _terminalAliases[@"L0"] = SignalTerminalName;
                    _terminalAliases[@"L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases[@"L3"] = OrderTerminalName;
                    _terminalAliases[@"T0"] = ResetTerminalName;
                    _terminalAliases[@"R0"] = FilteredSignalTerminalName;
                    _terminalAliases[@"B1"] = PassbandRippleTerminalName;
                    _terminalAliases[@"L4"] = ErrorInTerminalName;
                    _terminalAliases[@"R4"] = ErrorOutTerminalName;
                    _terminalAliases[@"B2"] = StopbandAttenuationTerminalName;
                }

                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// EllipticHighpassFilterMultipleChannelNode
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Elliptic Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticHighpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name for the multiple-channel overload, paired with the VI namespace in
        /// XmlElementName and the factory attribute.
        /// </summary>
        internal const string ElementName = "EllipticHighpassFilterMultipleChannel";
        /// <summary>
        /// Names the NChan waveform .gvi, which the constructor also parses into Target in
        /// double-colon form.
        /// </summary>
        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Highpass Filter NChan (Waveform).gvi");
        /// <summary>
        /// Separate cache from the single-channel class, filled on the first read of this class's
        /// GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary> Public constructor for Self-Persistence.</summary>
        public EllipticHighpassFilterMultipleChannelNode()
        {
            this.Target = Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Highpass Filter NChan (Waveform).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method to construct a EllipticHighpassFilterMultipleChannelNode object.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo to initialize this element with.</param>
        /// <returns>A new EllipticHighpassFilterMultipleChannelNode Element.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EllipticHighpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Same two-step build as the single-channel node: construct to set Target, then Init
            // to add the terminals.
            var element = new EllipticHighpassFilterMultipleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Creates node from method call signature.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo to initialize this element with.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Identifiers and positions match the single-channel node. Only the signal and
            // filtered signal types change, to a 1D array of waveforms, and again only the signal
            // input is Required.
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required };
            this.AddComponent(signalTerminal);

            var cutoffFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(cutoffFrequencyTerminal);

            var orderTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(orderTerminal);

            var resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 00.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(resetTerminal);

            // The output type matches the array input, so a 1D array of waveforms in gives a 1D
            // array of waveforms out.
            var filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(filteredSignalTerminal);

            var passbandRippleTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(passbandRippleTerminal);

            // The error terminals again use slot 4 on both sides at y 45.
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(errorOutTerminal);

            var stopbandAttenuationTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(stopbandAttenuationTerminal);
            // Layout runs after all nine terminals exist.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Same replace-by-identifier rule as the single-channel node: a parsed terminal
                // such as R0 replaces the default R0 created in Init.
                var terminal = this.Terminals.FirstOrDefault<Terminal>(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (terminal != null)
                {
                    this.RemoveComponent(terminal);
                }
            }
            // Non-terminal components, and terminals with no default to replace, reach the base
            // unchanged.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Terminal Information.</param>
        /// <param name="helper">Helper object to assist when building DFIR for plug-in nodes.</param>
        /// <returns>Created Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands off to the compile-side multiple-channel class, passing this element and
            // terminalInfo, with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Provides mapping between terminal identifiers and their aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once and then cached in this class's static field.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys and names are the same as in the single-channel map but written as
                    // literal text. They must stay equal to the public constants on that class if
                    // both are meant to agree.
                    _terminalAliases[@"L0"] = "signal";
                    _terminalAliases[@"L1"] = "cutoff frequency";
                    _terminalAliases[@"L3"] = "order";
                    _terminalAliases[@"T0"] = "reset";
                    _terminalAliases[@"R0"] = "filtered signal";
                    _terminalAliases[@"B1"] = "passband ripple";
                    _terminalAliases[@"L4"] = "error in";
                    _terminalAliases[@"R4"] = "error out";
                    _terminalAliases[@"B2"] = "stopband attenuation";
                }

                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// EllipticHighpassFilter2DDBLArrayNode
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Elliptic Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name for the 2D double-array overload.
        /// </summary>
        internal const string ElementName = "EllipticHighpassFilter2DDBLArray";
        /// <summary>
        /// Names the NChan DBL .gvi, the target for plain double arrays rather than waveforms.
        /// </summary>
        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Highpass Filter NChan (DBL).gvi");
        private static IDictionary<string, string> _terminalAliases;

        /// <summary> Public constructor for Self-Persistence.</summary>
        public EllipticHighpassFilter2DDBLArrayNode()
        {
            // Target is parsed from the same file name as FunctionIdentifier, written with double
            // colons.
            this.Target = Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Highpass Filter NChan (DBL).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method to construct a EllipticHighpassFilter2DDBLArrayNode object.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo to initialize this element with.</param>
        /// <returns>A new EllipticHighpassFilter2DDBLArrayNode Element.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EllipticHighpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Same construct-then-Init order as the other two nodes.
            var element = new EllipticHighpassFilter2DDBLArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Creates node from method call signature.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo to initialize this element with.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The signal is a 2D array of doubles. This node has ten terminals, one more than the
            // waveform overloads.
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required };
            this.AddComponent(signalTerminal);

            var cutoffFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(cutoffFrequencyTerminal);

            var orderTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(orderTerminal);

            var resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 00.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(resetTerminal);

            // The output has the same 2D double-array type as the input.
            var filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(filteredSignalTerminal);

            // Sampling frequency is in bottom slot 0, at x 15 by x = 10 * slot + 15. Only this
            // overload has it; the waveform overloads leave B0 unused.
            var samplingFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(samplingFrequencyTerminal);

            var passbandRippleTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(passbandRippleTerminal);

            // Error terminals stay in slot 4 on each side, as in the waveform overloads.
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(errorOutTerminal);

            var stopbandAttenuationTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f)) { Usage = TerminalUsage.Optional };
            this.AddComponent(stopbandAttenuationTerminal);
            // Layout runs after all ten terminals, including B0, have been added.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // A parsed B0 terminal finds and replaces the default sampling-frequency terminal,
                // just as the other identifiers do.
                var terminal = this.Terminals.FirstOrDefault<Terminal>(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (terminal != null)
                {
                    this.RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Terminal Information.</param>
        /// <param name="helper">Helper object to assist when building DFIR for plug-in nodes.</param>
        /// <returns>Created Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compile-side 2D double-array node from this element and terminalInfo,
            // with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Provides mapping between terminal identifiers and their aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // This map has ten entries, one for each terminal created in Init.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases[@"L0"] = "signal";
                    _terminalAliases[@"L1"] = "cutoff frequency";
                    _terminalAliases[@"L3"] = "order";
                    _terminalAliases[@"T0"] = "reset";
                    _terminalAliases[@"R0"] = "filtered signal";
                    // B0 appears only in this map, matching the extra sampling-frequency terminal.
                    _terminalAliases[@"B0"] = "sampling frequency";
                    _terminalAliases[@"B1"] = "passband ripple";
                    _terminalAliases[@"L4"] = "error in";
                    _terminalAliases[@"R4"] = "error out";
                    _terminalAliases[@"B2"] = "stopband attenuation";
                }

                // Returns the cached instance, so every later read sees the same ten entries.
                return _terminalAliases;
            }
        }
    }
}
