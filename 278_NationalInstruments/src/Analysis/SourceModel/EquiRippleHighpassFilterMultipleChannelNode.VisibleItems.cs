/*
 * Defines a diagram node for a highpass filter that works on one-dimensional arrays of double
 * analog waveforms. The constructor sets the target function, and Create builds a node for the XML
 * loader and runs Init. Init adds eight fixed terminals and then lays out the call. On load,
 * AddParsedComponent replaces each default terminal with the parsed terminal of the same
 * identifier. BuildDfirNode hands the node to the compilation node of the same class name, and
 * GetTerminalAliases maps the identifiers to readable names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Restricted.Analysis.SourceModel;
using NILVB = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleHighpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser attribute on Create share this name, so the saved element
        /// and the factory that reads it stay matched.
        /// </summary>
        internal const string ElementName = "EquiRippleHighpassFilterMultipleChannel";

        /// <summary>
        /// Stays null until GetTerminalAliases is first read, and from then on all instances share
        /// the one dictionary built there.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The single-colon function name; the constructor parses the double-colon form of the same
        /// name into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Highpass Filter NChan (Waveform).gvi");

        public EquiRippleHighpassFilterMultipleChannelNode()
            : base()
        {
            // Setting Target in the constructor covers nodes built through Create as well as nodes
            // constructed directly.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Highpass Filter NChan (Waveform).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                 return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleHighpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            EquiRippleHighpassFilterMultipleChannelNode node = new EquiRippleHighpassFilterMultipleChannelNode();
            // Init runs before the node is returned, so the loader starts from a node that already
            // has all eight default terminals.
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminals are added.
            base.Init(elementCreateInfo);

            // Adding Input Terminals
            NodeTerminal _signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f)){Usage = TerminalUsage.Required,};
            // signal (L0) is the only Required terminal. It takes an array of waveforms, and
            // filtered signal (R0) returns the same type.
            AddComponent(_signal);
            // The left inputs step down by 10 units, so L0 through L4 sit at y = 5, 15, 25, 35 and
            // 45. T0 sits on the top edge at x 15.
            NodeTerminal _passbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)){Usage = TerminalUsage.Optional,};
            AddComponent(_passbandFrequency);
            NodeTerminal _stopbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)){Usage = TerminalUsage.Optional,};
            AddComponent(_stopbandFrequency);
            NodeTerminal _numberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f)){Usage = TerminalUsage.Optional,};
            AddComponent(_numberOfTaps);
            NodeTerminal _reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)){Usage = TerminalUsage.Optional,};
            AddComponent(_reset);

            // Adding Output Terminals
            NodeTerminal _filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f)){Usage = TerminalUsage.Optional,};
            AddComponent(_filteredSignal);

            // Adding Input/Output Terminals
            NodeTerminal _errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)){Usage = TerminalUsage.Optional,};
            // error in (L4) and error out (R4) face each other on the row y = 45, at x 0 and x 50.
            AddComponent(_errorIn);
            NodeTerminal _errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)){Usage = TerminalUsage.Optional,};
            // With this last terminal added, the layout call that follows sees all eight.
            AddComponent(_errorOut);

            // Layout method call
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Components other than terminals skip the replacement check and go straight to the
            // base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on identifier alone. For example, a loaded R0 removes the default R0 so
                // that only the loaded one remains.
                Terminal prefab = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (prefab != null)
                {
                    RemoveComponent(prefab);
                }
            }
            // Reached for every parsed component after any default terminal with the same
            // identifier has been removed.
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this source node and the terminal info to the compilation node, with null as
            // the second argument.
            return new NILVB.EquiRippleHighpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only on the first read, and every later read returns the same instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are the identifiers Init assigns, and the values are display names;
                    // for example, L3 maps to "number of taps".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "passband frequency";
                    _terminalAliases["L2"] = "stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }
    }
}
