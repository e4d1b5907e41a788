/*
 * Describes a diagram node for the Bessel lowpass filter that works on a single analog waveform.
 * The constructor points Target at the single-waveform routine, and Init adds seven terminals
 * whose readable names come from public constants. Saved nodes are rebuilt through Create, where
 * Init's default terminals are replaced by stored ones of the same identifier in
 * AddParsedComponent. BuildDfirNode returns the compilation-side node of the same simple name.
 * GetTerminalAliases builds its identifier-to-name map from the constants on first use and caches
 * it in a static field.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Model for the Analysis ->Signal Processing ->Bessel Lowpass Filter polymorphic FP call.</summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselLowpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The literal in the Create attribute repeats this value, and the two must stay equal for
        /// saved nodes to parse back into this class.
        /// </summary>
        internal const string ElementName = "BesselLowpassFilterSingleChannel";
        /// <summary>
        /// Readable terminal names, public so that other code can use them. GetTerminalAliases
        /// reads these constants, so editing one changes the name reported for its identifier. For
        /// example, SignalTerminalName is the alias of L0.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        public const string OrderTerminalName = "order";
        public const string ResetTerminalName = "reset";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>Initializes a new instance of the <see cref="BesselLowpassFilterSingleChannelNode"/> class.</summary>
        public BesselLowpassFilterSingleChannelNode()
        {
            // Target uses the "::" path, while FunctionIdentifier below spells the same routine
            // with single colons. Change both together.
            Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Lowpass Filter (Waveform).gvi"));
        }
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
        /// <summary>
        /// Called by the XML parser for elements of this name and namespace. It constructs the
        /// node, which sets Target, and then runs Init so that default terminals exist before
        /// stored ones are merged.
        /// </summary>
        [XmlParserFactoryMethod("BesselLowpassFilterSingleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new BesselLowpassFilterSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>Initializes a new instance of the <see cref="BesselLowpassFilterSingleChannelNode"/> class.</summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> that defines the <see cref="Element"/> that will be defined by the current instance.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base element is set up before any terminal is attached.
            base.Init(elementCreateInfo);

            // The waveform type carries its own timing, so this variant has no sampling frequency
            // terminal (B0); only the signal terminal is marked Optional.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L0);
            var L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L1);
            var L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L3);
            var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            this.AddComponent(T0);
            var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            this.AddComponent(R0);
            var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            this.AddComponent(L4);
            var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Optional };
            this.AddComponent(R4);
            // Runs once all seven terminals are in place.
            LayoutMethodCall();
        }

        /// <inheritdoc />
        protected override void AddParsedComponent (Element component)
        {
            // Each identifier already has a default terminal from Init. A stored terminal with the
            // same identifier removes that default first, so after loading there is still exactly
            // one terminal per identifier. For example, a stored T0 replaces the T0 from Init.
            // Other components, and terminals with no match, go directly to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var matchingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    RemoveComponent(matchingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Single-colon form of the routine named by Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Lowpass Filter (Waveform).gvi");

        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Qualified so that it resolves to the compilation-side class and not to this
            // source-model class of the same name. It passes this node, null and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Static cache for GetTerminalAliases, shared by every instance of this class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Created on first read only. Every later read returns the same dictionary, so a
                // change made through it stays visible to all callers.
                if( null == _terminalAliases )
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Seven entries keyed by the identifiers used in Init, with values taken from
                    // the constants above. For example, "R0" maps to FilteredSignalTerminalName,
                    // which is "filtered signal".
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
