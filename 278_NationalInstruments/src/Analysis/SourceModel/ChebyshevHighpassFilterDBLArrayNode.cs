/*
 * Defines the source-model node for the double-array overload of the Chebyshev highpass filter.
 * Its signal input and filtered-signal output are 1D double arrays, and the other terminals use
 * the same identifiers, types and positions as the complex overload. Create builds the node and
 * then calls Init, which runs base initialization, adds the terminals and lays them out, in that
 * order. While XML is read, AddParsedComponent removes a terminal that already holds the incoming
 * terminal's identifier before adding it. BuildDfirNode creates the matching compilation node, and
 * GetTerminalAliases serves display names from a lazily filled static dictionary.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// ChebyshevHighpassFilterDBLArrayNode
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevHighpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML local name shared by XmlElementName and the parser factory attribute, so a saved
        /// element parses back into this class.
        /// </summary>
        internal const string ElementName = "ChebyshevHighpassFilterDBLArray";

        /// <summary>
        /// Activates a new instance of ChebyshevHighpassFilterDBLArrayNode
        /// </summary>
        public ChebyshevHighpassFilterDBLArrayNode() : base()
        {
            // Target names the DBL .gvi with '::' separators; FunctionIdentifier below uses ':'
            // for the same path.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Highpass Filter (DBL).gvi"));
        }

        /// <summary>
        /// The XML element name for this node
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }
        
        /// <summary>
        /// Factory method for parsing an XML element into a new instance of this node.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ChebyshevHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ChebyshevHighpassFilterDBLArrayNode();
            // Terminals are not added by the constructor, so this call is what gives a parsed node
            // its terminals before parsing adds components.
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <summary>
        /// Initializes the state of this node.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Inputs
            var inputsignal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            // The signal input is the only Required terminal; the rest are Optional.
            inputsignal.Usage = TerminalUsage.Required;
            this.AddComponent(inputsignal);

            // Inputs on the left edge share x=0 and differ in y: 5 for L0, 15 for L1, 35 for L3
            // and 45 for L4.
            var inputcutofffrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            inputcutofffrequency.Usage = TerminalUsage.Optional;
            this.AddComponent(inputcutofffrequency);

            var inputorder = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            inputorder.Usage = TerminalUsage.Optional;
            this.AddComponent(inputorder);

            var inputreset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            inputreset.Usage = TerminalUsage.Optional;
            this.AddComponent(inputreset);

            // Outputs
            var outputfilteredsignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            outputfilteredsignal.Usage = TerminalUsage.Optional;
            this.AddComponent(outputfilteredsignal);

            // B0 and B1 are both created with Direction.Input and type double, on the bottom edge
            // at x=15 and x=25.
            var outputsamplingfrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            outputsamplingfrequency.Usage = TerminalUsage.Optional;
            this.AddComponent(outputsamplingfrequency);

            var outputpassbandripple = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            outputpassbandripple.Usage = TerminalUsage.Optional;
            this.AddComponent(outputpassbandripple);

            // Inputs, outputs
            var inputerrorin = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0,45));
            // The error pair sits at y=45, L4 on the left edge and R4 on the right.
            inputerrorin.Usage = TerminalUsage.Optional;
            this.AddComponent(inputerrorin);

            var outputerrorout = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50,45));
            outputerrorout.Usage = TerminalUsage.Optional;
            this.AddComponent(outputerrorout);

            // Called after the last terminal is added, so the layout sees all nine terminals.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Keeps one terminal per identifier while parsing. For instance, a parsed B0 causes the B0
        /// that Init created to be removed before the parsed B0 is added. Components that are not
        /// terminals skip the check.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            //Remove empty input or output terminal parsed that conflicts with optional terminal added in Layout Method Call
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The comparison uses TerminalIdentifier only; a parsed terminal with a different
                // direction or type still replaces the match.
                Terminal duplicateTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (duplicateTerminal!= null)
                    RemoveComponent(duplicateTerminal);
            }

            // The base add runs for every component after at most one duplicate is removed.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// This node provider method is called during compilation.
        /// </summary>
        /// <param name="terminalInfo">Child nodes use this object for determining how to wire.</param>
        /// <param name="helper">Helper class for querying state.</param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {    
            // Returns a new compilation node built from this node and terminalInfo with a null
            // second argument; helper goes unused.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevHighpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Highpass Filter (DBL).gvi");

        /// <summary>
        /// Lazily filled cache for GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The first read fills the dictionary; later reads return that same instance, and
                // callers can change it.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is one of the nine identifiers used in Init, and its value is the
                    // display name, for example R0 maps to "filtered signal".
                    _terminalAliases["L0"] = "signal";
                    
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
    }
}
