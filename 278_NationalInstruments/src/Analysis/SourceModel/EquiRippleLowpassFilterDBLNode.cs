namespace NationalInstruments.Analysis.SourceModel
{
    using DataTypes = NationalInstruments.DataTypes.PFTypes;

    using System.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System.Xml.Linq;
    using NationalInstruments.Dfir.Plugin;
    using System;
    using System.Collections.Generic;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    /// <summary>
    /// Represents a source model VI node that corresponds to node 'NI::Analysis::Filtering::Equi-Ripple Lowpass Filter (Scalar DBL).gvi'.
    /// </summary>
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter")]
    public sealed class EquiRippleLowpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// ElementName is the XML tag this node is saved under and the key the parser factory
        /// attribute uses, so renaming it stops existing files from loading.
        /// </summary>
        internal const string ElementName = "EquiRippleLowpassFilterDBL";

        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Lowpass Filter (Scalar DBL).gvi");

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="EquiRippleLowpassFilterDBLNode"/> class.
        /// </summary>
        public EquiRippleLowpassFilterDBLNode()
        {
            // The target names the single-value overload, which filters one double per call
            // instead of an array.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Lowpass Filter (Scalar DBL).gvi"));
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The namespace must match the one in the XmlParserFactoryMethod attribute on Create,
            // or a saved node will not round-trip back to this class.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a <see cref="EquiRippleLowpassFilterDBLNode"/> in a procedural way.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The related <see cref="IElementCreateInfo"/> that will be used during initialization.
        /// </param>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static EquiRippleLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new EquiRippleLowpassFilterDBLNode();
            // Init adds every terminal, so a node built with the bare constructor alone has no
            // terminals until Init runs.
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Identifiers such as L0 and R4 are the keys in GetTerminalAliases and the IDs matched
            // in AddParsedComponent, so renaming one breaks both.
            var t0 = new NodeTerminal(Direction.Input, DataTypes.Double, "L0", new SMPoint(0f, 5f));
            // Only the signal input is Required; signal and filtered signal are single doubles
            // here.
            t0.Usage = TerminalUsage.Required;
            AddComponent(t0);
            var t1 = new NodeTerminal(Direction.Input, DataTypes.Double, "L1", new SMPoint(0f, 15f));
            t1.Usage = TerminalUsage.Optional;
            AddComponent(t1);
            var t2 = new NodeTerminal(Direction.Input, DataTypes.Double, "L2", new SMPoint(0f, 25f));
            t2.Usage = TerminalUsage.Optional;
            AddComponent(t2);
            var t3 = new NodeTerminal(Direction.Input, DataTypes.Int32, "L3", new SMPoint(0f, 35f));
            t3.Usage = TerminalUsage.Optional;
            AddComponent(t3);
            var t4 = new NodeTerminal(Direction.Input, DataTypes.Boolean, "T0", new SMPoint(15f, 0f));
            t4.Usage = TerminalUsage.Optional;
            AddComponent(t4);
            var t5 = new NodeTerminal(Direction.Output, DataTypes.Double, "R0", new SMPoint(50f, 5f));
            t5.Usage = TerminalUsage.Optional;
            AddComponent(t5);
            var t6 = new NodeTerminal(Direction.Input, DataTypes.Double, "B0", new SMPoint(15f, 50f));
            t6.Usage = TerminalUsage.Optional;
            AddComponent(t6);
            var t7 = new NodeTerminal(Direction.Input, DataTypes.Error, "L4", new SMPoint(0f, 45f));
            t7.Usage = TerminalUsage.Optional;
            AddComponent(t7);
            var t8 = new NodeTerminal(Direction.Output, DataTypes.Error, "R4", new SMPoint(50f, 45f));
            t8.Usage = TerminalUsage.Optional;
            AddComponent(t8);
            // Layout runs after all nine terminals are added so it sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;

            // During parsing of XML any 'dangling wires' are initially added as terminals on
            // the node.  If they have matching terminal IDs (from loading the pallet XML or
            // from VIServer), then discard the parsed node terminal as we already have one.
            if (parsedTerminal != null)
            {
                // Matching is by identifier only; a parsed terminal with the same ID replaces the
                // one made in Init rather than adding a duplicate.
                var terminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            // The parsed component is always added, whether or not an existing terminal was
            // removed.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // No helper is passed on; the compiled node is built from this source node and the
            // terminal info alone.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a dictionary with original, auto-generated names mapped to a friendly name, if a friendly name is available.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled once on first read and shared by every instance; the check and
                // fill are not locked, so concurrent first reads may each build a map.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "passband frequency";
                    _terminalAliases["L2"] = "stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

    }
}
