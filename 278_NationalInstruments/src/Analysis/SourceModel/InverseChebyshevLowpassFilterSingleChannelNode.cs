#region Using directives

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

#endregion

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Provides a node definition that calls method InverseChebyshevLowpassFilterSingleChannel.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevLowpassFilterSingleChannelNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, Compiler.IDfirBuilderNodeProvider
    {
        internal const string ElementName = "InverseChebyshevLowpassFilterSingleChannel";
        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Lowpass Filter (Waveform).gvi");
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Signal node.
        /// </summary>
        public const string SignalTerminalName = "signal";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Cutoff Frequency node.
        /// </summary>
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Order node.
        /// </summary>
        public const string OrderTerminalName = "order";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Reset node.
        /// </summary>
        public const string ResetTerminalName = "reset";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Filtered Signal node.
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Error in node.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Error out node.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>
        /// The name of the terminal used in typical LabVIEW block diagrams to represent the Stopband attenuation node.
        /// </summary>
        public const string StopbandAttenuationTerminalName = "stopband attenuation";
        
        /// <summary>
        /// Gets the element name for the element that should be used when persisting to XML.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must stay equal to the name and namespace on the XmlParserFactoryMethod
                // attribute of Create, or saved nodes cannot be reloaded.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Initializes a new instance of the NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterSingleChannelNode class.
        /// </summary>
        public InverseChebyshevLowpassFilterSingleChannelNode()
        {
            // Names the same .gvi as FunctionIdentifier in double-colon form.
            Target = Core.QualifiedName.Parse(Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Lowpass Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Reconstructs a InverseChebyshevLowpassFilterSingleChannelNode from an IElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Element Information from the persisted xml element.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run before saved components arrive, so that matching default terminals
            // exist to be replaced.
            var node = new InverseChebyshevLowpassFilterSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Creates the default set of node components. 
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization precedes the terminal setup below.
            base.Init(elementCreateInfo);
            // Signal and filtered signal are analog waveforms. This variant adds no B0 sampling
            // frequency terminal, unlike the scalar and array variants, so only eight terminals
            // exist. B2 remains at (35,50) on the bottom edge, and L0 at (0,5) faces R0 at (50,5).
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(signal);
            var cutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            AddComponent(cutoffFrequency);
            var order = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            AddComponent(order);
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            AddComponent(reset);
            var filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(filteredSignal);
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(errorIn);
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(errorOut);
            var stopbandAttenuation = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new Core.SMPoint(35, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(stopbandAttenuation);
            // Layout runs last, once all eight terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Overrides the default parse logic to account for differences in the terminals on the parse node and the SubVI.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        { 
            // Non-terminal components bypass replacement and go to the base parser.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // A saved terminal overrides the default with the same identifier, so reloading
                // never leaves duplicates. Saved terminals with unknown identifiers are added as
                // they are.
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }
        
        /// <summary>
        /// Creates the Dfir Node based on passed in information
        /// </summary>
        /// <param name="terminalInfo">Object which contains the node diagram terminals relationship with the dfir terminals</param>
        /// <param name="helper">Provides access to clumps and other utilities</param>
        /// <returns>The created Dfir Node</returns>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compilation is delegated to the backend node of the same name, together with this
            // node and the terminal mapping.
            return new Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Retrieves a dictionary keyed with each terminal name in the node's diagram that links to the terminal alias (i.e. short terminal label in English.)
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Created once on first access and shared across all instances.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Values come from the public name constants, so the aliases and those
                    // constants cannot drift apart. There is no B0 entry, matching Init, which
                    // creates no B0 terminal.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = StopbandAttenuationTerminalName;
                }

                return _terminalAliases;
            }
        }    
    }
}
