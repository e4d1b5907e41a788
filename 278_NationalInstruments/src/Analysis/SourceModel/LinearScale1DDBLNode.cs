/*
 * Defines the diagram node that applies a linear scale to a one-dimensional array of doubles.
 * Create builds the node and calls Init, which adds six terminals (signal, scale, offset, scaled
 * signal and an error pair) and then lays out the call. When parsed components are added,
 * AddParsedComponent replaces a terminal that has the same identifier. BuildDfirNode passes the
 * node and its terminal info to the compile-time node of the same name. GetTerminalAliases maps
 * each terminal identifier to its display name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents an instance of the Linear Scale (1D DBL) function.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Linear Scale")]
    public sealed class LinearScale1DDBLNode: BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name used for both writing and reading. XmlElementName is built from it, and the
        /// parser attribute on Create repeats the same text, so an element written under this name
        /// reaches Create only while the two stay equal.
        /// </summary>
        internal const string ElementName = "LinearScale1DDBL";

        /// <remarks>Generated from: NI:Analysis:Conditioning:Linear Scale (1D DBL).gvi</remarks>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Linear Scale (1D DBL).gvi");

        /// <summary>
        /// Get the dictionary for terminal aliases
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public LinearScale1DDBLNode()
        {
            // Sets only the Target name and adds no terminals.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Linear Scale (1D DBL).gvi"));
        }

        /// <remarks>Represents the xml element name, this must be unique within the xsd namespace</remarks>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Init runs right after construction, because the constructor leaves the node with no
        /// terminals; returning before Init would give the parser an empty node.
        /// </summary>
        [XmlParserFactoryMethod("LinearScale1DDBL","http://www.ni.com/LabVIEW.VI")]
        public static LinearScale1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var diagramElement = new LinearScale1DDBLNode();
            diagramElement.Init(elementCreateInfo);
            return diagramElement;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Inputs sit at x 0 and outputs at x 50, so each output lines up with an input: signal
            // and scaled signal are on row y 5, and error in and error out are on row y 45. Only
            // signal is Required; every other terminal, including the outputs, is Optional.
            var terminal_signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required };
            AddComponent(terminal_signal);
            var terminal_scale = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_scale);
            var terminal_offset = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_offset);
            var terminal_scaledSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_scaledSignal);
            var terminal_errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_errorIn);
            var terminal_errorout = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_errorout);
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If a terminal with the same identifier is already present, such as the L1 that
                // Init adds, it is removed first. The node then ends with a single L1 that carries
                // the parsed settings, not two.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            
            base.AddParsedComponent(component);
        }
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compile-time node from this source node and the given terminal info, with
            // null as its second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.LinearScale1DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Get the dictionary for terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first access and kept in the static field, so all
                // instances and callers share one dictionary and see any change made through it.
                // For example, the R0 key gives "scaled signal".
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "scale";
                    _terminalAliases["L2"] = "offset";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                
                return _terminalAliases;
            }
        }
    }
}
