/*
 * Models a diagram node that calls a Chebyshev bandstop filter over a two-dimensional double
 * array. The XML parser reaches it through Create, which runs the constructor to set the call
 * target and then Init, which adds ten default terminals and lays out the call. Saved terminals
 * read after that pass through AddParsedComponent, which swaps each one in for the default with
 * the same identifier. At compile time BuildDfirNode hands off to a compilation-layer class, while
 * one static alias table maps terminal identifiers to display names for every instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// SourceModel component for calling Chebyshev Bandstop Filter NChan 
    /// (DBL).gvi Identifier = NI:Analysis:Filtering:Chebyshev Bandstop Filter NChan (DBL).gvi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used by XmlElementName and repeated as the first argument of the parser attribute on
        /// Create, so a saved element with this name is read back as this node.
        /// </summary>
        internal const string ElementName = "ChebyshevBandstopFilter2DDBLArray";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChebyshevBandstopFilter2DDBLArrayNode"/> class.
        /// </summary>
        public ChebyshevBandstopFilter2DDBLArrayNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Bandstop Filter NChan (DBL).gvi"));
        }

        /// <summary>
        /// Gets the XML element name that was used to create this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the same namespace given to XmlParserFactoryMethod; both
                // sides must stay in step for saved elements to map to Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Gets a TerminalAlias dictionary.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read and cached in the static field, so every instance and
                // every later call gets the same dictionary object.
                if (_terminalAliases == null)
                {
                    // Dictionary.Add throws on a duplicate key, so each identifier may appear only
                    // once below.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases.Add("L0", "signal");
                    _terminalAliases.Add("L1", "low cutoff frequency");
                    _terminalAliases.Add("L2", "high cutoff frequency");
                    _terminalAliases.Add("L3", "order");
                    _terminalAliases.Add("T0", "reset");
                    _terminalAliases.Add("R0", "filtered signal");
                    // The keys match the ten identifiers created in Init, including B0 for
                    // sampling frequency.
                    _terminalAliases.Add("B0", "sampling frequency");
                    _terminalAliases.Add("B1", "passband ripple");
                    _terminalAliases.Add("L4", "error in");
                    _terminalAliases.Add("R4", "error out");
                }

                return _terminalAliases;
            }
        }

        [XmlParserFactoryMethod("ChebyshevBandstopFilter2DDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandstopFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            ChebyshevBandstopFilter2DDBLArrayNode element = new ChebyshevBandstopFilter2DDBLArrayNode();
            // The constructor only sets Target; the terminals and layout come from this separate
            // Init call.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Performs the initialization that is common to both the parser-used factory method and the ctor used to
        /// programmatically create an element.
        /// </summary>
        /// <param name="elementCreateInfo">Additional info needed to create the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Positions follow the identifier prefixes: L inputs sit at x 0, stepping down by 10
            // from y 5 to y 45, R outputs at x 50, T0 on the top edge and the B inputs along y 50.
            // All ten terminals, outputs included, get TerminalUsage.Optional.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
            // Only the signal terminal is marked Optional; every other terminal, including both
            // outputs, is marked Optional.
            terminal0.Usage = TerminalUsage.Optional;
            AddComponent(terminal0);
            NodeTerminal terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal1.Usage = TerminalUsage.Optional;
            AddComponent(terminal1);
            NodeTerminal terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);
            NodeTerminal terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);
            // The Boolean reset input sits at (15, 0) on the top edge.
            NodeTerminal terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            NodeTerminal terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            // Sampling frequency at (15, 50) sits beside passband ripple at (25, 50).
            NodeTerminal terminalB0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            terminalB0.Usage = TerminalUsage.Optional;
            AddComponent(terminalB0);
            NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminalB1.Usage = TerminalUsage.Optional;
            AddComponent(terminalB1);
            // The error pair shares row y 45, with L4 in on the left and R4 out on the right.
            NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminalL4.Usage = TerminalUsage.Optional;
            AddComponent(terminalL4);
            NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalR4.Usage = TerminalUsage.Optional;
            AddComponent(terminalR4);

            // Runs once, after all ten terminals have been added, so the layout covers the full
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the lookup and go straight to the base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init has already added a default for each identifier, so a saved terminal with
                // identifier "L3", for example, finds the default order terminal here.
                Terminal currentTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (currentTerminal != null)
                {
                    // Removing the default first leaves one terminal per identifier; without it a
                    // parsed node would hold both the default and the saved terminal. When nothing
                    // matches, the saved terminal is simply added.
                    RemoveComponent(currentTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo for this node.</param>
        /// <param name="helper">An IPluginNodeDfirBuilderHelper to help with building the DFIR node.</param>
        /// <returns>The built DFIR node.</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The global:: qualifier selects the compilation-layer class of the same name, which
            // would otherwise resolve to this class.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandstopFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Uses single colons, unlike the double-colon string parsed into Target in the
        /// constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Bandstop Filter NChan (DBL).gvi");        
    }
}
