/*
 * Describes the real-valued elliptic lowpass filter as a source-model node, built like its
 * complex-array sibling but with DoubleArray1D signal terminals. The constructor sets the target
 * .gvi. The XML factory Create constructs a node and runs Init, which adds ten optional terminals
 * and then lays out the node. When a stored node is read back, AddParsedComponent swaps out any
 * default terminal whose identifier matches a parsed one. BuildDfirNode passes the node to the
 * compile-side class of the same name, and a lazily built static table maps terminal identifiers
 * to display names.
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
    /// Filters an input signal using an elliptic filter, returning the filtered signal as an array.
    /// </summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Elliptic Lowpass Filter")]
    [PartMetadata(@"ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticLowpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of EllipticLowpassFilterDBLArrayNode.
        /// </summary>
        public EllipticLowpassFilterDBLArrayNode()
        {
            // The "::" form here and the ":" form in FunctionIdentifier name the same .gvi in
            // separate literals, so a rename must touch both.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Lowpass Filter (DBL).gvi"));
        }

        #endregion

        #region Other Members

        /// <summary>
        /// XML element name for EllipticLowpassFilterDBLArrayNode.
        /// </summary>
        internal const string ElementName = @"EllipticLowpassFilterDBLArray";

        /// <summary>
        /// Function identifier for EllipticLowpassFilterDBLArrayNode.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Lowpass Filter (DBL).gvi");

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Factory method for XML parser.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel element creation information.</param>
        /// <returns>An instance of EllipticLowpassFilterDBLArrayNode.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static EllipticLowpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The attribute ties Create to ElementName and the same namespace string
            // XmlElementName uses. Running Init before returning means the caller gets a node with
            // its default terminals already in place.
            var result = new EllipticLowpassFilterDBLArrayNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// SourceModel initializer for <see cref="EllipticLowpassFilterDBLArrayNode" />
        /// </summary>
        /// <param name="elementCreateInfo">The information from source mode used to create the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Terminal coordinates scale with NormalWireStubLength. The L inputs run down the left
            // edge at 1, 3, 7 and 9 stubs, and no L2 terminal is declared, so the slot at 5 stubs
            // is left open. Signal in and out are DoubleArray1D, which is the only difference from
            // the CDB node's terminal set.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, @"L0", new SMPoint(0, NormalWireStubLength)) { Usage = TerminalUsage.Optional };
            AddComponent(signalTerminal);
            NodeTerminal cutoffFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, (NormalWireStubLength * 3))) { Usage = TerminalUsage.Optional };
            AddComponent(cutoffFrequencyTerminal);
            NodeTerminal orderTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, (NormalWireStubLength * 7))) { Usage = TerminalUsage.Optional };
            AddComponent(orderTerminal);
            // The reset input T0 is placed on the top edge, three stubs from the left.
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint((NormalWireStubLength * 3), 0)) { Usage = TerminalUsage.Optional };
            AddComponent(resetTerminal);
            // Right-hand outputs sit at a fixed x of 50. R0 is on L0's row at 1 stub, and R4 is on
            // L4's row at 9 stubs.
            NodeTerminal filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, @"R0", new SMPoint(50, NormalWireStubLength)) { Usage = TerminalUsage.Optional };
            AddComponent(filteredSignalTerminal);
            // The bottom row is at 10 stubs down, with B0, B1 and B2 at 3, 5 and 7 stubs across.
            NodeTerminal samplingFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint((NormalWireStubLength * 3), (NormalWireStubLength * 10))) { Usage = TerminalUsage.Optional };
            AddComponent(samplingFrequencyTerminal);
            NodeTerminal passbandRippleTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B1", new SMPoint((NormalWireStubLength * 5), (NormalWireStubLength * 10))) { Usage = TerminalUsage.Optional };
            AddComponent(passbandRippleTerminal);
            // Both error terminals are PFTypes.Error. Each of the ten terminals is marked
            // Optional.
            NodeTerminal errorTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, (NormalWireStubLength * 9))) { Usage = TerminalUsage.Optional };
            AddComponent(errorTerminal);
            NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, (NormalWireStubLength * 9))) { Usage = TerminalUsage.Optional };
            AddComponent(errorOutTerminal);
            NodeTerminal stopbandAttenuationTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B2", new SMPoint(NormalWireStubLength * 7, (NormalWireStubLength * 10))) { Usage = TerminalUsage.Optional };
            AddComponent(stopbandAttenuationTerminal);
            
            // Layout is requested only after every terminal has been added, tagged as an
            // initialization change.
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
            // Elements other than NodeTerminal skip the lookup and go directly to the base
            // implementation.
            if (component is NodeTerminal parsedTerminal)
            {
                // Init already created a default terminal per identifier, so a parsed terminal
                // with the same identifier, say B1, would otherwise appear twice. The first
                // existing match is removed so the parsed one replaces it. A parsed terminal with
                // an unmatched identifier is added without any removal.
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
        /// <returns>EllipticLowpassFilterDBLArrayNode Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The returned node comes from the compilation namespace and shares this class's name;
            // it is built from this source node and terminalInfo, with null as the middle
            // argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Null until the first read of GetTerminalAliases; after that it holds a single table
        /// shared across all instances.
        /// </summary>
        private static IDictionary<string , string> _terminalAliases = null;
        /// <summary>
        /// Terminal Aliases of the Node we are creating.
        /// </summary> 
        public static System.Collections.Generic.IDictionary<string , string> GetTerminalAliases
        {
            get
            {
                // The dictionary is created and filled only on first access, and later reads
                // return that same object, so edits through the returned reference persist for
                // every caller. Its ten keys are the terminal identifiers used in Init.
                if(_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string , string>();
                     _terminalAliases[@"L0"] = @"signal";
                     _terminalAliases[@"L1"] = @"cutoff frequency";
                     _terminalAliases[@"L3"] = @"order";
                     _terminalAliases[@"T0"] = @"reset";
                     _terminalAliases[@"R0"] = @"filtered signal";
                     _terminalAliases[@"B0"] = @"sampling frequency";
                     _terminalAliases[@"B1"] = @"passband ripple";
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
