/*
 * Defines the diagram node that linearly scales one double analog waveform. Create constructs the
 * node and runs Init, which adds signal, scale, offset, scaled signal and error terminals and then
 * lays out the call. AddParsedComponent replaces a terminal that has the same identifier as a
 * parsed one. BuildDfirNode hands the node to its compile-time counterpart. GetTerminalAliases and
 * the public name constants both give display names for the terminals.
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
    /// Represents an instance of the Linear Scale (Wfm) function.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Linear Scale")]
    public sealed class LinearScaleSingleChannelNode: BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName is built from this name, and the parser attribute on Create repeats the
        /// text, so both must stay equal for saved elements to reach Create.
        /// </summary>
        internal const string ElementName = "LinearScaleSingleChannel";

        /// <remarks>Generated from: NI:Analysis:Conditioning:Linear Scale (Wfm).gvi</remarks>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Linear Scale (Wfm).gvi");

        /// <summary>
        /// Get the dictionary for terminal aliases
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// These six constants hold the same strings that GetTerminalAliases assigns to the
        /// terminal identifiers. The dictionary uses its own literals, so editing a constant leaves
        /// the dictionary unchanged.
        /// </summary>
        public const string SignalTerminalName = "signal";

        public const string ScaleTerminalName = "scale";

        public const string OffsetTerminalName = "offset";

        public const string ScaledSignalTerminalName = "scaled signal";

        public const string ErrorInTerminalName = "error in";

        public const string ErrorOutTerminalName = "error out";

        public LinearScaleSingleChannelNode()
        {
            // Sets only the Target name; the node has no terminals until Init runs.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Linear Scale (Wfm).gvi"));
        }

        /// <remarks>Represents the xml element name, this must be unique within the xsd namespace</remarks>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        [XmlParserFactoryMethod("LinearScaleSingleChannel","http://www.ni.com/LabVIEW.VI")]
        public static LinearScaleSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is called before returning, so a node from this factory always has its six
            // terminals.
            var diagramElement = new LinearScaleSingleChannelNode();
            diagramElement.Init(elementCreateInfo);
            return diagramElement;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Inputs are at x 0 and outputs at x 50. Signal and scaled signal share row y 5, and
            // error in and error out share row y 45. Signal is the only Required terminal.
            var terminal_signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required };
            AddComponent(terminal_signal);
            var terminal_scale = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_scale);
            var terminal_offset = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Optional };
            AddComponent(terminal_offset);
            // Uses DoubleAnalogWaveform, the same type as the signal input, so a single waveform
            // comes out.
            var terminal_scaledSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Optional };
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
                // A parsed terminal such as L2 first removes the L2 created by Init. The node then
                // holds one L2 with the parsed settings instead of two terminals with the same
                // identifier.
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
            // Builds the compile-time node from this node and the terminal info, with null as its
            // second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.LinearScaleSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Get the dictionary for terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built once, on first access, and cached in the static field,
                // so every instance gets the same object and sees any change made through it. For
                // example, R4 maps to "error out".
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
