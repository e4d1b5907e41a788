using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Same export identifier and overload name as the scalar and array variants, so this is the
    /// waveform overload of one function.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel" + ":" + "{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
    public sealed class EllipticBandpassFilterSingleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the XmlParserFactoryMethod attribute on Create for saved nodes to load back
        /// into this class.
        /// </summary>
        internal const string ElementName = "EllipticBandpassFilterSingleChannel";
        /// <summary>
        /// Single colons here and double colons in Target. Each string keeps its own format.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Bandpass Filter (Waveform).gvi");
        /// <summary>Creates a new instance of the <see cref="EllipticBandpassFilterSingleChannelNode"/> class.</summary>
        public EllipticBandpassFilterSingleChannelNode() : base()
        {
            // Target picks the waveform implementation. Changing it retargets every existing use.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Elliptic Bandpass Filter (Waveform).gvi"));
        }
         
        /// <summary>Gets the XML element name.</summary>
        /// <remarks>Read-only.</remarks>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            // Must agree with the factory attribute so the element parses back here.
            get { return XName.Get(EllipticBandpassFilterSingleChannelNode.ElementName, "http://www.instrument-vendor.example/LabVIEW.VI"); }
        }
         
        /// <summary>Creates a new instance of the <see cref="EllipticBandpassFilterSingleChannelNode"/> class.</summary>
        /// <param name="elementCreateInfo">Information used to create the element.</param>
        /// <returns>A new instance of the <see cref="EllipticBandpassFilterSingleChannelNode"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.instrument-vendor.example/LabVIEW.VI")]
        public static EllipticBandpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo) 
        {
            // Init first, so the defaults exist for AddParsedComponent to replace.
            EllipticBandpassFilterSingleChannelNode node = new EllipticBandpassFilterSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
         
        /// <summary>This method initializes the structural aspects of the element.</summary>
        /// <param name="elementCreateInfo">Information used to initialize the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo) 
        {
            base.Init(elementCreateInfo);
            // Waveform input and output use the same type. Unlike the other two variants, this
            // node has no B0 sampling frequency terminal, so its terminals run from 0 to 9 rather
            // than 0 to 10. The identifiers B1 and B2 keep the positions they have in the other
            // variants (x = 25 and x = 35), so the remaining terminals sit where they do on the
            // other overloads.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.000000F, 5.000000F));
            terminal0.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            this.AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.000000F, 15.000000F));
            terminal1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal1);
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.000000F, 25.000000F));
            terminal2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.000000F, 35.000000F));
            terminal3.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal3);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.000000F, 0.000000F));
            terminal4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal4);
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.000000F, 5.000000F));
            terminal5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal5);
            // B1 is the seventh terminal added here, but its identifier and position match the
            // other variants. Aliases and loading go by identifier, not by the order terminals are
            // added.
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.000000F, 50.000000F));
            terminal6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.000000F, 45.000000F));
            terminal7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal7);
            var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.000000F, 45.000000F));
            terminal8.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal8);
            var terminal9 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.000000F, 50.000000F));
            terminal9.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal9);
            // Must stay after the last AddComponent.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
         
        /// <summary>Initializes the specified parsed component.</summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // A saved terminal replaces the default with the same identifier, which avoids a
            // duplicate. Other components and unmatched terminals pass through unchanged.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var default_terminal = this.Terminals.FirstOrDefault(t => ( t.TerminalIdentifier == parsedTerminal.TerminalIdentifier ));
                if ( default_terminal != null )
                {
                    this.RemoveComponent(default_terminal);
                }
            }
            base.AddParsedComponent(component);
        }
         
        /// <summary>Builds a DFIR node representing this node for a given set of stub information.</summary>
        /// <param name="terminalInfo">The stub information.</param>
        /// <param name="helper">A helper with various functions utilized by plugins during compilation.</param>
        /// <returns>A DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,  IPluginNodeDfirBuilderHelper helper )
        {
            // The helper is unused. The full name selects the compilation node that shares this
            // class name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterSingleChannelNode(this, null, terminalInfo);
        }
        
        #region Terminal Name Constants
        /// <summary>Name for terminal with index 0.</summary>
        public const string SignalTerminalName = "signal";
        /// <summary>Name for terminal with index 1.</summary>
        public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
        /// <summary>Name for terminal with index 2.</summary>
        public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
        /// <summary>Name for terminal with index 3.</summary>
        public const string OrderTerminalName = "order";
        /// <summary>Name for terminal with index 4.</summary>
        public const string ResetTerminalName = "reset";
        /// <summary>Name for terminal with index 5.</summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>Name for terminal with index 6.</summary>
        public const string PassbandRippleTerminalName = "passband ripple";
        /// <summary>Name for terminal with index 7.</summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>Name for terminal with index 8.</summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>Name for terminal with index 9.</summary>
        public const string StopbandAttenuationTerminalName = "stopband attenuation";
        #endregion
        
        /// <summary>
        /// Built on first read and shared by all instances of this node type.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>Gets a table containing relationships between this node's current or legacy terminal indicies and aliases.</summary>
        /// <value>The terminal alias table.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Values come from the name constants above, so the aliases and constants cannot
                // drift apart. The "index" in each constant's summary is the order of terminals in
                // Init, not the number in the identifier. For example, passband ripple is index 6
                // but has the identifier B1. There is no B0 entry, matching Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = LowCutoffFrequencyTerminalName;
                    _terminalAliases["L2"] = HighCutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["B1"] = PassbandRippleTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = StopbandAttenuationTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
