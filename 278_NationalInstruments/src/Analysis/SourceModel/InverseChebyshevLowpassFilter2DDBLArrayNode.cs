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
    /// Provides a node definition that calls method InverseChebyshevLowpassFilter2DDBLArray.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevLowpassFilter2DDBLArrayNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, Compiler.IDfirBuilderNodeProvider
    {
        internal const string ElementName = "InverseChebyshevLowpassFilter2DDBLArray";
        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Lowpass Filter NChan (DBL).gvi");
        
        
        /// <summary>
        /// Gets the element name for the element that should be used when persisting to XML.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must equal the name and namespace in the XmlParserFactoryMethod attribute on
                // Create, or saved diagrams with this node cannot be reloaded.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Initializes a new instance of the NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilter2DDBLArrayNode class.
        /// </summary>
        public InverseChebyshevLowpassFilter2DDBLArrayNode()
        {
            // Names the same .gvi as FunctionIdentifier, written with double colons.
            Target = Core.QualifiedName.Parse(Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Lowpass Filter NChan (DBL).gvi"));
        }

        /// <summary>
        /// Reconstructs a InverseChebyshevLowpassFilter2DDBLArrayNode from an IElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Element Information from the persisted xml element.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevLowpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs before saved components are parsed, so the default terminals exist for
            // AddParsedComponent to replace.
            var node = new InverseChebyshevLowpassFilter2DDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Creates the default set of node components. 
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes before the terminals are added.
            base.Init(elementCreateInfo);
            // The signal and filtered signal are 2D double arrays. The other terminals match the
            // scalar complex variant in identifier, type and position, such as L1 at (0,15) and B2
            // at (35,50) on the bottom edge. Identifiers must match the keys in
            // GetTerminalAliases.
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(signal);
            var cutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            AddComponent(cutoffFrequency);
            var order = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            AddComponent(order);
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            AddComponent(reset);
            var filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(filteredSignal);
            var samplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new Core.SMPoint(15, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(samplingFrequency);
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(errorIn);
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(errorOut);
            var stopbandAttenuation = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new Core.SMPoint(35, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(stopbandAttenuation);
            // Called only after all nine terminals are added, so layout covers the whole set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Overrides the default parse logic to account for differences in the terminals on the parse node and the SubVI.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        { 
            // Only terminals take part in replacement. Other components go straight to the base
            // parser.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Drops the default terminal with the same identifier before the saved one is
                // added, so no identifier appears twice after loading.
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
            // The backend node of the same name handles compilation, using this node and the
            // terminal mapping.
            return new Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevLowpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Retrieves a dictionary keyed with each terminal name in the node's diagram that links to the terminal alias (i.e. short terminal label in English.)
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled once on first access and shared by every instance of the class.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys mirror the identifiers used in Init.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }

                return _terminalAliases;
            }
        }    
    }
}
