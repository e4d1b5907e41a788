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
    /// Provides a node definition that calls method InverseChebyshevLowpassFilterCDB.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevLowpassFilterCDBNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, Compiler.IDfirBuilderNodeProvider
    {
        internal const string ElementName = "InverseChebyshevLowpassFilterCDB";
        /// <summary>
        /// Names the same .gvi as Target in the constructor, written with single colons where
        /// Target uses double colons. Keep the two in step if the target is renamed.
        /// </summary>
        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Lowpass Filter (Scalar CDB).gvi");
        
        
        /// <summary>
        /// Gets the element name for the element that should be used when persisting to XML.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Saved diagrams are matched on this name and namespace, which must stay equal to
                // those in the XmlParserFactoryMethod attribute on Create. Otherwise a saved node
                // is written but cannot be read back.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Initializes a new instance of the NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterCDBNode class.
        /// </summary>
        public InverseChebyshevLowpassFilterCDBNode()
        {
            // Only the target is set here. Terminals are added in Init, so a node built with this
            // constructor alone has none.
            Target = Core.QualifiedName.Parse(Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Lowpass Filter (Scalar CDB).gvi"));
        }

        /// <summary>
        /// Reconstructs a InverseChebyshevLowpassFilterCDBNode from an IElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Element Information from the persisted xml element.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevLowpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run before the parser adds saved components, so that AddParsedComponent
            // finds the default terminals to replace.
            var node = new InverseChebyshevLowpassFilterCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Creates the default set of node components. 
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, so the terminals below are added to an already
            // initialized node.
            base.Init(elementCreateInfo);
            // Terminal identifiers (L0, L1, L3, T0, R0, B0, L4, R4, B2) must match the keys in
            // GetTerminalAliases and the terminals matched on load. Points are placed on the node
            // edges: x=0 is the left side, x=50 the right, y=0 the top and y=50 the bottom. For
            // example, L0 sits at (0,5) and R0 faces it at (50,5). Only the signal input is
            // required.
            var signal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(signal);
            var cutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            AddComponent(cutoffFrequency);
            var order = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            AddComponent(order);
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            AddComponent(reset);
            var filteredSignal = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(filteredSignal);
            var samplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new Core.SMPoint(15, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(samplingFrequency);
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(errorIn);
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(errorOut);
            var stopbandAttenuation = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new Core.SMPoint(35, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(stopbandAttenuation);
            // Layout runs once, after every terminal has been added, so it sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Overrides the default parse logic to account for differences in the terminals on the parse node and the SubVI.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        { 
            // Components that are not terminals go straight to the base parser.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // A saved terminal with the same identifier replaces the default one from Init, so
                // the node never holds two terminals with one identifier. A saved terminal with a
                // new identifier is simply added.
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
            // Compilation is handed to the backend node of the same name, which receives this node
            // and the terminal mapping.
            return new Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevLowpassFilterCDBNode(this, null, terminalInfo);
        }
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Retrieves a dictionary keyed with each terminal name in the node's diagram that links to the terminal alias (i.e. short terminal label in English.)
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first use and then shared by all instances of this class.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys must match the terminal identifiers created in Init.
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
