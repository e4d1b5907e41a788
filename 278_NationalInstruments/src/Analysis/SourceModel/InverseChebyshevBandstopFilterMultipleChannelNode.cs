/*
 * Describes a multi-channel inverse Chebyshev bandstop filter as a source-model node whose signal
 * terminals carry arrays of analog waveforms. The constructor names the target .gvi. The XML
 * factory Create builds an instance and runs Init, which adds nine optional terminals: low and
 * high cutoff, order, reset, stopband attenuation and an error pair, with no sampling frequency or
 * passband ripple. Init then lays out the node. While parsing, AddParsedComponent replaces a
 * default terminal when a stored one has the same identifier. BuildDfirNode hands the node to the
 * same-named compile-side class, and a static table maps the nine identifiers to display names.
 */
namespace NationalInstruments.Analysis.SourceModel
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SourceModel;
    using System.Collections.Generic;
    using NationalInstruments.DataTypes;
    using Direction = NationalInstruments.SourceModel.Direction;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
    using PFTypes = NationalInstruments.DataTypes.PFTypes;


    #endregion

    /// <summary>
    /// Filters all channels of multi-channel signal using a cascade of identical inverse Chebyshev bandstop filters.
    /// </summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter")]
    [PartMetadata(@"ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevBandstopFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of InverseChebyshevBandstopFilterMultipleChannelNode.
        /// </summary>
        public InverseChebyshevBandstopFilterMultipleChannelNode()
        {
            // Target uses a "::"-separated name, while FunctionIdentifier spells the same NChan
            // waveform .gvi with single colons; both are literals and must change together.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Inverse Chebyshev Bandstop Filter NChan (Waveform).gvi"));
        }

        #endregion

        #region Other Members

        /// <summary>
        /// XML element name for InverseChebyshevBandstopFilterMultipleChannelNode.
        /// </summary>
        internal const string ElementName = @"InverseChebyshevBandstopFilterMultipleChannel";

        /// <summary>
        /// Function identifier for InverseChebyshevBandstopFilterMultipleChannelNode.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Inverse Chebyshev Bandstop Filter NChan (Waveform).gvi");

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Factory method for XML parser.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel element creation information.</param>
        /// <returns>An instance of InverseChebyshevBandstopFilterMultipleChannelNode.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevBandstopFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create is registered under ElementName and the namespace XmlElementName returns.
            // Init runs here, so the node has its nine default terminals and a layout before it is
            // handed back.
            var result = new InverseChebyshevBandstopFilterMultipleChannelNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// SourceModel initializer for <see cref="InverseChebyshevBandstopFilterMultipleChannelNode" />
        /// </summary>
        /// <param name="elementCreateInfo">The information from source mode used to create the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Input and output signals are DoubleAnalogWaveformArray1D, one waveform per channel.
            // Positions scale with NormalWireStubLength. Unlike the elliptic nodes, all five left
            // rows are used: L0, L1, L2, L3 and L4 sit at 1, 3, 5, 7 and 9 stubs down.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, @"L0", new SMPoint(0, NormalWireStubLength)) { Usage = TerminalUsage.Optional };
            AddComponent(signalTerminal);
            NodeTerminal lowCutoffFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, (NormalWireStubLength * 3))) { Usage = TerminalUsage.Optional };
            AddComponent(lowCutoffFrequencyTerminal);
            // The high cutoff L2 takes the row at 5 stubs, between the low cutoff at 3 and order
            // at 7; this row is what the bandstop's second edge frequency adds.
            NodeTerminal highCutoffFrequencyTerminal = 
                new NodeTerminal(
                    Direction.Input, PFTypes.Double, 
                    @"L2", new SMPoint(
                        0, (NormalWireStubLength * 5))) 
                        { Usage = TerminalUsage.Optional };
            AddComponent(highCutoffFrequencyTerminal);
            NodeTerminal orderTerminal =
                new NodeTerminal(Direction.Input,
                PFTypes.Int32,
                @"L3",
                new SMPoint(0, (NormalWireStubLength * 7)))
                { Usage = TerminalUsage.Optional };
            AddComponent(orderTerminal);
            // T0 is alone on the top edge, three stubs from the left.
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint((NormalWireStubLength * 3), 0)) { Usage = TerminalUsage.Optional };
            AddComponent(resetTerminal);
            // The output sits at a fixed x of 50 on L0's row. Its type matches the input, so the
            // channel array passes through as an array.
            NodeTerminal filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, @"R0", new SMPoint(50, NormalWireStubLength)) { Usage = TerminalUsage.Optional };
            AddComponent(filteredSignalTerminal);
            // The error input takes the lowest left row at 9 stubs, and its output R4 mirrors it
            // on the right at x = 50.
            NodeTerminal errorTerminal =
                new NodeTerminal(
                    Direction.Input,
                    PFTypes.Error,
                    @"L4",
                    new SMPoint(0, (NormalWireStubLength * 9))) 
                    { Usage = TerminalUsage.Optional };
            AddComponent(errorTerminal);
            NodeTerminal errorOutTerminal = 
                new 
                    NodeTerminal(
                        Direction.Output, 
                        PFTypes.Error, 
                        @"R4", 
                        new SMPoint(50, (NormalWireStubLength * 9))) 
                        { Usage = TerminalUsage.Optional };
            AddComponent(errorOutTerminal);
            // B2 is the only bottom terminal, at 7 stubs across and 10 down. The bottom positions
            // at 3 and 5 stubs that the elliptic nodes use are not filled here.
            NodeTerminal stopbandAttenuationTerminal = 
                new NodeTerminal(
                    Direction.Input, 
                    PFTypes.Double, 
                    @"B2", 
                    new SMPoint(NormalWireStubLength * 7, (NormalWireStubLength * 10))) 
                    { Usage = TerminalUsage.Optional };
            AddComponent(stopbandAttenuationTerminal);
 
            // Layout is requested once, after all nine terminals exist, as an initialization
            // change.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Checks if a new terminal is added and if this new terminal 
        /// is already present in the terminal collection
        /// remove it.
        /// </summary>
        /// <param name="component">Component that has to be added</param>
        protected override void AddParsedComponent(Element component)
        {
            // The duplicate check applies only to terminals; other parsed elements go straight to
            // the base class.
            if (component is NodeTerminal parsedTerminal)
            {
                // Each identifier already has a default terminal from Init, so a stored L2, for
                // example, would otherwise sit alongside the default L2. The first match is
                // removed and the parsed terminal takes its place. A parsed identifier with no
                // match, such as B0, which this node never declares, is added with nothing
                // removed.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Creates a Dataflow IR Node.
        /// </summary>
        /// <param name="terminalInfo">Node terminal information for SubVI dataflow node.</param>
        /// <param name="helper">Helper interface for building a plugin node's DFIR.</param>
        /// <returns>InverseChebyshevBandstopFilterMultipleChannelNode Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compile-side node shares this class's name in another namespace. It is
            // constructed from this source node and terminalInfo, with null as the second
            // argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Null until GetTerminalAliases is first read; from then on it is one table shared by
        /// every instance.
        /// </summary>
        private static IDictionary<string , string> _terminalAliases = null;
        /// <summary>
        /// Terminal Aliases of the Node we are creating.
        /// </summary> 
        public static System.Collections.Generic.IDictionary<string , string> GetTerminalAliases
        {
            get
            {
                // The table is filled on first access, and every later read returns the same
                // dictionary, so a change made through it is visible to all callers. It holds nine
                // entries keyed by the identifiers from Init, including L2 for the high cutoff,
                // and has no B0 or B1 keys.
                if(_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string , string>();
                     _terminalAliases[@"L0"] = @"signal";
                     _terminalAliases[@"L1"] = @"low cutoff frequency";
                     _terminalAliases[@"L2"] = @"high cutoff frequency";
                     _terminalAliases[@"L3"] = @"order";
                     _terminalAliases[@"T0"] = @"reset";
                     _terminalAliases[@"R0"] = @"filtered signal";
                     _terminalAliases[@"L4"] = @"error in";
                     _terminalAliases[@"R4"] = @"error out";
                     _terminalAliases[@"B2"] = @"stopband attenuation";
                     
                }
                return _terminalAliases;
            }
        }

        #endregion
    }
}
