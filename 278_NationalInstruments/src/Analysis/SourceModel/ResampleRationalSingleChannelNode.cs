using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Source model for Resample Rational single channel node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Rational")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleRationalSingleChannelNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name that saved files use for this node; the XmlElementName property and the
        /// factory method attribute both read it, so changing it breaks loading of existing files.
        /// </summary>
        internal const string ElementName = "ResampleRationalSingleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Rational Resample (Wfm DBL).gvi".NotLocalized();

        /// <summary>
        /// Each node class has its own lazily built alias table, separate from the others.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Terminal name for 'signal'
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// Terminal name for 'resampling factor'
        /// </summary>
        public const string ResamplingFactorTerminalName = "resampling factor";

        /// <summary>
        /// Terminal name for 'resampled t0'
        /// </summary>
        public const string ResampledT0TerminalName = "resampled t0";

        /// <summary>
        /// Terminal name for 'error in'
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Terminal name for 'reset'
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Terminal name for 'resampled signal'
        /// </summary>
        public const string ResampledSignalTerminalName = "resampled signal";

        /// <summary>
        /// Terminal name for 'error out'
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Terminal name for 'FIR filter specifications'
        /// </summary>
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";

        /// <summary>
        /// Terminal name for 'anti-aliasing'
        /// </summary>
        public const string AntiAliasingTerminalName = "anti-aliasing";

        /// <summary>
        /// Initializes a new instance of the <see cref="ResampleRationalSingleChannelNode"/> class.
        /// </summary>
        public ResampleRationalSingleChannelNode()
        {
            // Target uses "::" separators, while FunctionIdentifier above uses ":" for the same
            // function; the two strings are separate and must be edited together.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Rational Resample (Wfm DBL).gvi".NotLocalized());
        }

        /// <summary>
        /// This value overrides the default xml element name property.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method used by the XmlPersistence attributes to create a new node.
        /// </summary>
        /// <param name="elementCreateInfo">Provides information regarding the element being created.</param>
        /// <returns>The new node.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleRationalSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ResampleRationalSingleChannelNode();
            // Init is called here, not in the constructor, so a node built through this factory
            // gets its default terminals before the parser adds any saved ones.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Performs initialization of this component based on the values contained in the IElementCreateInfo object.
        /// </summary>
        /// <param name="elementCreateInfo">A IElementCreateInfo that provides parameters used to create/load this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class is initialized first; the terminals below are then added on top of
            // it.
            base.Init(elementCreateInfo);

            // Create the default signature.
            var final0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            // Terminals are added in the order of the trailing input and output comments; the
            // identifier string, not this order, is what saved terminals and the alias table match
            // on.
            AddComponent(final0); // input0
            var final1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResamplingFactor, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Recommended };
            AddComponent(final1); // input1
            var final2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Recommended };
            AddComponent(final2); // input2
            // The error input uses identifier "L4" at y = 45, leaving the y = 35 slot on the left
            // edge empty.
            var final3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Recommended };
            AddComponent(final3); // input3
            // The reset input sits on the top edge (y = 0), while the filter specifications and
            // anti-aliasing inputs sit on the bottom edge (y = 50).
            var final4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Recommended };
            AddComponent(final4); // input4

            // The outputs sit on the right edge at x = 50, with y = 5 and y = 45 lining up with
            // the signal and error inputs on the left.
            var final5 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Recommended };
            AddComponent(final5); // output0
            var final6 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Recommended };
            AddComponent(final6); // output1

            var final7 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Recommended };
            AddComponent(final7); // input5
            var final8 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Recommended };
            AddComponent(final8); // input6
            // Called once after every default terminal is in place, so the layout sees the whole
            // signature.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // A saved terminal replaces the default terminal with the same identifier instead
                // of sitting beside it, so a loaded node never holds two terminals for one
                // identifier; the default is removed before the parsed one is added.
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }

            // Components other than terminals, and terminals with no default counterpart, pass
            // straight through to the base class unchanged.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Build a DFIR node
        /// </summary>
        /// <param name="terminalInfo">Plugin Node Terminal Info</param>
        /// <param name="helper">Dfir Builder helper</param>
        /// <returns>Dfir node for this designer node</returns>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // No second argument is passed, so the compiler node receives only this node and the
            // terminal info; the helper is not used.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleRationalSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A list of user facing terminal aliases for this node
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on first read and then shared by every instance; two threads
                // reading it for the first time at once can each build a table, and the last
                // assignment wins.
                if (_terminalAliases is null)
                {
                    // Keys are the identifiers given to the terminals in Init; a terminal whose
                    // identifier has no key here has no user-facing name.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = ResamplingFactorTerminalName;
                    _terminalAliases["L2"] = ResampledT0TerminalName;
                    // The key is "L4", not "L3", matching the identifier of the error input built
                    // in Init; the two must change together.
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = ResampledSignalTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B0"] = FIRFilterSpecificationsTerminalName;
                    _terminalAliases["B1"] = AntiAliasingTerminalName;
                }

                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// Source model for Resample Rational single channel CDB node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Rational")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleRationalSingleChannelCDBNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name for the complex variant; it has to stay distinct from the real
        /// single-channel name so that each factory loads its own node.
        /// </summary>
        internal const string ElementName = "ResampleRationalSingleChannelCDB";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Rational Resample (Wfm CDB).gvi".NotLocalized();

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Terminal name for 'signal'
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// Terminal name for 'resampling factor'
        /// </summary>
        public const string ResamplingFactorTerminalName = "resampling factor";

        /// <summary>
        /// Terminal name for 'resampled t0'
        /// </summary>
        public const string ResampledT0TerminalName = "resampled t0";

        /// <summary>
        /// Terminal name for 'error in'
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Terminal name for 'reset'
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Terminal name for 'resampled signal'
        /// </summary>
        public const string ResampledSignalTerminalName = "resampled signal";

        /// <summary>
        /// Terminal name for 'error out'
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Terminal name for 'FIR filter specifications'
        /// </summary>
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";

        /// <summary>
        /// Terminal name for 'anti-aliasing'
        /// </summary>
        public const string AntiAliasingTerminalName = "anti-aliasing";

        /// <summary>
        /// Initializes a new instance of the <see cref="ResampleRationalSingleChannelCDBNode"/> class.
        /// </summary>
        public ResampleRationalSingleChannelCDBNode()
        {
            // As in the real single-channel node, Target and FunctionIdentifier name the same
            // function with different separators.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Rational Resample (Wfm CDB).gvi".NotLocalized());
        }

        /// <summary>
        /// This value overrides the default xml element name property.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method used by the XmlPersistence attributes to create a new node.
        /// </summary>
        /// <param name="elementCreateInfo">Provides information regarding the element being created.</param>
        /// <returns>The new node.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleRationalSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ResampleRationalSingleChannelCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Performs initialization of this component based on the values contained in the IElementCreateInfo object.
        /// </summary>
        /// <param name="elementCreateInfo">A IElementCreateInfo that provides parameters used to create/load this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Create the default signature.
            var final0 = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(final0); // input0
            var final1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResamplingFactor, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Recommended };
            AddComponent(final1); // input1
            var final2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Recommended };
            AddComponent(final2); // input2
            var final3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Recommended };
            AddComponent(final3); // input3
            var final4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Recommended };
            AddComponent(final4); // input4

            // The output type matches the input type, so complex data goes in and complex data
            // comes out.
            var final5 = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveform, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Recommended };
            AddComponent(final5); // output0
            var final6 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Recommended };
            AddComponent(final6); // output1

            var final7 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Recommended };
            AddComponent(final7); // input5
            var final8 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Recommended };
            AddComponent(final8); // input6
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Same replacement rule as the real single-channel node: the default terminal
                // built in Init is dropped when the file supplies one with the same identifier, so
                // saved types and usage win over the defaults.
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Build a DFIR node
        /// </summary>
        /// <param name="terminalInfo">Plugin Node Terminal Info</param>
        /// <param name="helper">Dfir Builder helper</param>
        /// <returns>Dfir node for this designer node</returns>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleRationalSingleChannelCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A list of user facing terminal aliases for this node
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once and then shared across instances; the keys must stay in step with the
                // identifiers used in Init.
                if (_terminalAliases is null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = ResamplingFactorTerminalName;
                    _terminalAliases["L2"] = ResampledT0TerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = ResampledSignalTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B0"] = FIRFilterSpecificationsTerminalName;
                    _terminalAliases["B1"] = AntiAliasingTerminalName;
                }

                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// Source model for Resample Rational multiple channel node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Rational")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleRationalMultipleChannelNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name for the multi-channel variant, read by the same two places as in the
        /// other nodes.
        /// </summary>
        internal const string ElementName = "ResampleRationalMultipleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Rational Resample (Wfms DBL).gvi".NotLocalized();

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResampleRationalMultipleChannelNode"/> class.
        /// </summary>
        public ResampleRationalMultipleChannelNode()
        {
            // As in the single-channel nodes, Target and FunctionIdentifier name the same function
            // with different separators.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Rational Resample (Wfms DBL).gvi".NotLocalized());
        }

        /// <summary>
        /// This value overrides the default xml element name property.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method used by the XmlPersistence attributes to create a new node.
        /// </summary>
        /// <param name="elementCreateInfo">Provides information regarding the element being created.</param>
        /// <returns>The new node.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleRationalMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ResampleRationalMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Performs initialization of this component based on the values contained in the IElementCreateInfo object.
        /// </summary>
        /// <param name="elementCreateInfo">A IElementCreateInfo that provides parameters used to create/load this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Create the default signature.
            var final0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(final0); // input0
            var final1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResamplingFactor, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Recommended };
            AddComponent(final1); // input1
            var final2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Recommended };
            AddComponent(final2); // input2
            var final3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Recommended };
            AddComponent(final3); // input3
            var final4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Recommended };
            AddComponent(final4); // input4

            // The output is also an array of waveforms, matching the input.
            var final5 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Recommended };
            AddComponent(final5); // output0
            var final6 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Recommended };
            AddComponent(final6); // output1

            var final7 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Recommended };
            AddComponent(final7); // input5
            var final8 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Recommended };
            AddComponent(final8); // input6
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Same replacement rule as the single-channel nodes: a saved terminal takes the
                // place of the default with a matching identifier rather than being added
                // alongside it.
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Build a DFIR node
        /// </summary>
        /// <param name="terminalInfo">Plugin Node Terminal Info</param>
        /// <param name="helper">Dfir Builder helper</param>
        /// <returns>Dfir node for this designer node</returns>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleRationalMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A list of user facing terminal aliases for this node
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once and then shared across instances, like the single-channel tables.
                if (_terminalAliases is null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The user-facing names are taken from the real single-channel node, so the
                    // multi-channel block shows the same names; renaming a constant there renames
                    // the terminal here as well.
                    _terminalAliases["L0"] = ResampleRationalSingleChannelNode.SignalTerminalName;
                    _terminalAliases["L1"] = ResampleRationalSingleChannelNode.ResamplingFactorTerminalName;
                    _terminalAliases["L2"] = ResampleRationalSingleChannelNode.ResampledT0TerminalName;
                    _terminalAliases["L4"] = ResampleRationalSingleChannelNode.ErrorInTerminalName;
                    _terminalAliases["T0"] = ResampleRationalSingleChannelNode.ResetTerminalName;
                    _terminalAliases["R0"] = ResampleRationalSingleChannelNode.ResampledSignalTerminalName;
                    _terminalAliases["R4"] = ResampleRationalSingleChannelNode.ErrorOutTerminalName;
                    _terminalAliases["B0"] = ResampleRationalSingleChannelNode.FIRFilterSpecificationsTerminalName;
                    _terminalAliases["B1"] = ResampleRationalSingleChannelNode.AntiAliasingTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
