/*
 * Defines a diagram node for a bandpass filter on one-dimensional double arrays. The constructor
 * points the node at its target function, and Create builds a node for the XML loader and runs
 * Init. Init adds eleven fixed terminals and then lays out the call. When a saved node is read
 * back, AddParsedComponent puts each loaded terminal in place of the default terminal with the
 * same identifier, so no identifier appears twice. BuildDfirNode hands the node to a
 * compilation-side node of the same class name, and GetTerminalAliases maps the short terminal
 * identifiers to readable names.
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
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the XmlParserFactoryMethod attribute on Create both use this name, so
        /// saving and loading agree on the same element.
        /// </summary>
        internal const string ElementName = "EquiRippleBandpassFilterDBLArray";

        /// <summary>
        /// All instances share this field. It stays null until GetTerminalAliases is first read and
        /// then holds the one dictionary built there.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Names the function with single-colon separators, while the constructor parses a
        /// double-colon form of the same name into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandpass Filter (DBL).gvi");

        public EquiRippleBandpassFilterDBLArrayNode()
            : base()
        {
            // Target is set here rather than in Init, so it is in place for nodes made by Create
            // and for nodes constructed directly.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Bandpass Filter (DBL).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                 return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            EquiRippleBandpassFilterDBLArrayNode node = new EquiRippleBandpassFilterDBLArrayNode();
            // Init runs before the node is returned, so the caller receives a node that already
            // has its full default terminal set.
            node.Init(elementCreateInfo);
            return node;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, and the terminals below are added on top of whatever
            // it sets up.
            base.Init(elementCreateInfo);

            // Adding Input Terminals
            NodeTerminal _signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f)){Usage = TerminalUsage.Required,};
            // signal (L0) is the only Required terminal, and every other terminal here is
            // Optional.
            AddComponent(_signal);
            // The prefix of each identifier matches the side the terminal sits on: L at x 0, R at
            // x 50, T at y 0 and B at y 50. The left inputs step down by 10 units, so L0 through
            // L4 sit at y = 5, 15, 25, 35 and 45.
            NodeTerminal _lowerPassbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f)){Usage = TerminalUsage.Optional,};
            AddComponent(_lowerPassbandFrequency);
            NodeTerminal _lowerStopbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f)){Usage = TerminalUsage.Optional,};
            AddComponent(_lowerStopbandFrequency);
            NodeTerminal _numberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f)){Usage = TerminalUsage.Optional,};
            AddComponent(_numberOfTaps);
            NodeTerminal _reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)){Usage = TerminalUsage.Optional,};
            AddComponent(_reset);

            // Adding Output Terminals
            NodeTerminal _filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f)){Usage = TerminalUsage.Optional,};
            AddComponent(_filteredSignal);

            // Adding Input/Output Terminals
            NodeTerminal _samplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f)){Usage = TerminalUsage.Optional,};
            // B0, B1 and B2 are plain inputs along the bottom edge at x = 15, 25 and 35. error in
            // (L4) and error out (R4) share the row y = 45 on opposite sides.
            AddComponent(_samplingFrequency);
            NodeTerminal _higherPassbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f)){Usage = TerminalUsage.Optional,};
            AddComponent(_higherPassbandFrequency);
            NodeTerminal _errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)){Usage = TerminalUsage.Optional,};
            AddComponent(_errorIn);
            NodeTerminal _errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)){Usage = TerminalUsage.Optional,};
            AddComponent(_errorOut);
            NodeTerminal _higherStopbandFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f)){Usage = TerminalUsage.Optional,};
            // This is the last terminal added, so the layout call that follows works on all
            // eleven.
            AddComponent(_higherStopbandFrequency);

            // Layout method call
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Only terminals are matched against the defaults; any other parsed component goes
            // straight to the base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Finds the default terminal that Init made with the same identifier. For example,
                // a loaded L3 finds the Init-created L3, which is removed, so the node ends up
                // with one L3 and it is the loaded one.
                Terminal prefab = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (prefab != null)
                {
                    RemoveComponent(prefab);
                }
            }
            // Runs for every parsed component, terminal or not, after any matching default has
            // been removed.
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this source node and the terminal info to the compilation node, with null as
            // the second argument.
            return new NILVB.EquiRippleBandpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built only on the first read, and later reads return that same
                // instance, so a change made through the returned reference is seen by every
                // caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are the identifiers Init gives the terminals, and the values are
                    // display names; for example, B2 maps to "higher stopband frequency".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "lower passband frequency";
                    _terminalAliases["L2"] = "lower stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "higher passband frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "higher stopband frequency";
                }

                return _terminalAliases;
            }
        }
    }
}
