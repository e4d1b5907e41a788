/*
 * Defines a block diagram node for a statistics function on a 1D array of double analog waveforms,
 * with a signal input, an error input, seven statistic outputs and an error output. The
 * constructor fixes the function target, and Create, registered for XML parsing, builds the node
 * and calls Init. Init adds the default terminals with their types and positions, then lays the
 * node out. While loading, AddParsedComponent replaces a default terminal with the parsed one of
 * the same identifier. BuildDfirNode produces the compiler node, and GetTerminalAliases lazily
 * builds a shared map from terminal identifiers to readable names.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Represents an Analyze Statistics instance in a source model block diagram.</summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics")]
    public sealed class StatisticsMultipleChannelNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Hides the base member of the same name. XmlElementName writes this value, and the parser
        /// attribute on Create repeats the same literal, so renaming one without the other stops
        /// saved diagrams from being routed to Create.
        /// </summary>
        internal new const string ElementName = "StatisticsMultipleChannel";

        /// <summary>
        /// Constructs a new instance of the StatisticsMultipleChannelNode class.
        /// </summary>
        /// <remarks>
        /// Do not call this constructor to create a new StatisticsMultipleChannelNode instance;
        /// use the CreateAndAdd methods on the BlockDiagram class.
        /// </remarks>
        public StatisticsMultipleChannelNode()
        {
            // Set in the constructor, ahead of the Init call that Create makes. The "::" form here
            // names the same gvi as FunctionIdentifier, which uses ":" separators.
            Target = global::NationalInstruments.Core.QualifiedName.Parse("NI::Analysis::Statistics::Statistics (Wfms).gvi".NotLocalized());
        }

        /// <summary>
        /// Returns the XML element name used to persist the StatisticsMultipleChannelNode instance.
        /// </summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get
            {
                // Uses the VI source model namespace, matching the namespace in the parser
                // attribute on Create.
                return global::System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parses the xml element into a StatisticsMultipleChannelNode instance.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information used to create the StatisticsMultipleChannelNode instance.</param>
        [global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("StatisticsMultipleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static global::NationalInstruments.Analysis.SourceModel.StatisticsMultipleChannelNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // Construction sets Target before any terminal exists.
            var instance = new global::NationalInstruments.Analysis.SourceModel.StatisticsMultipleChannelNode();
            // Init is protected, so this factory is the public route to a node with its default
            // terminals.
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Parses the xml element into a StatisticsMultipleChannel instance.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information used to create the StatisticsMultipleChannelNode instance.</param>
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The signal input takes a 1D array of double analog waveforms. The identifier prefix
            // follows the edge: L terminals at x 0, R at x 50, T at y 0 and B at y 50, so L0 sits
            // at (0, 5).
            var signalTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new global::NationalInstruments.Core.SMPoint(0.0f, 5.0f));
            // All ten terminals of this node are marked Optional, inputs and outputs alike.
            signalTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(signalTerminal);
            // Each statistic output is a 1D double array, one dimension above the scalar a single
            // waveform would give per statistic.
            var meanTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new global::NationalInstruments.Core.SMPoint(50.0f, 5.0f));
            meanTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(meanTerminal);
            // Right-edge statistic outputs step by 10 units: R0 at y 5, R1 at y 15 and R2 at y 25.
            var standardDeviationTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R1", new global::NationalInstruments.Core.SMPoint(50.0f, 15.0f));
            standardDeviationTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(standardDeviationTerminal);
            var varianceTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R2", new global::NationalInstruments.Core.SMPoint(50.0f, 25.0f));
            varianceTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(varianceTerminal);
            // The top edge has T1 at x 25 and T2 at x 35. The bottom edge repeats those x
            // positions for B1 and B2.
            var medianTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "T1", new global::NationalInstruments.Core.SMPoint(25.0f, 0.0f));
            medianTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(medianTerminal);
            var rangeTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "B1", new global::NationalInstruments.Core.SMPoint(25.0f, 50.0f));
            rangeTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(rangeTerminal);
            // The error terminals share y 45, L4 on the left edge and R4 on the right.
            var errorInTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new global::NationalInstruments.Core.SMPoint(0.0f, 45.0f));
            errorInTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(errorInTerminal);
            var modeTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "T2", new global::NationalInstruments.Core.SMPoint(35.0f, 0.0f));
            modeTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(modeTerminal);
            var errorOutTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new global::NationalInstruments.Core.SMPoint(50.0f, 45.0f));
            errorOutTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(errorOutTerminal);
            // This output is a 2D double array, one dimension more than the other statistic
            // outputs.
            var irqTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "B2", new global::NationalInstruments.Core.SMPoint(35.0f, 50.0f));
            irqTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(irqTerminal);

            // Runs only once all ten terminals exist, so the layout covers the complete terminal
            // set.
            LayoutMethodCall(global::NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        /// <remarks>Handles the replacement of <see cref="NodeTerminal"/> instances on load.</remarks>
        protected override void AddParsedComponent(global::NationalInstruments.SourceModel.Element component)
        {
            // Components that are not terminals are passed to the base method unchanged.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Compares only TerminalIdentifier, so a parsed terminal replaces the default even
                // when its type or position differs. At most one existing terminal is matched.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // With no default terminal of that identifier, the parsed terminal is just added.
                if (existingTerminal != null)
                {
                    // The default terminal is dropped before the base method adds the parsed one,
                    // so one identifier maps to one terminal.
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler Dfir node for the StatisticsMultipleChannel.
        /// </summary>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, global::NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node from this source node and the terminal info, with null
            // in the second constructor argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.StatisticsMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A static cache shared by every instance. It is null until GetTerminalAliases first runs.
        /// </summary>
        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// useful for Dfir BuilderNode
        /// </summary>        
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built only on the first call. Every later call finds the field set
                // and returns the existing dictionary.
                if (_terminalAliases == null)
                {
                    // The field is assigned before the entries are added, so from this line on it
                    // is non-null, and later calls skip construction.
                    _terminalAliases = new global::System.Collections.Generic.Dictionary<string, string>();
                    // The keys are the identifiers used in Init; for example, "T1" maps to
                    // "median" and "L4" maps to "error in".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "mean";
                    _terminalAliases["R1"] = "standard deviation";
                    _terminalAliases["R2"] = "variance";
                    _terminalAliases["T1"] = "median";
                    _terminalAliases["B1"] = "range";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "mode";
                    _terminalAliases["R4"] = "error out";
                    // B2, the 2D array output, is named IQR.
                    _terminalAliases["B2"] = "IQR";
                }

                // Returns the one shared dictionary instance, the same object on every call after
                // the first.
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Names the same gvi as Target, with ":" in place of "::". Hides the base member of the
        /// same name.
        /// </summary>
        internal static new readonly string FunctionIdentifier = "NI:Analysis:Statistics:Statistics (Wfms).gvi".NotLocalized();
    }
}
