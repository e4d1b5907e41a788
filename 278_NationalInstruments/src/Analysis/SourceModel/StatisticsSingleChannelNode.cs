/*
 * Defines a block diagram node for a statistics function on a single double analog waveform, with
 * a signal input, an error input, seven statistic outputs and an error output. The constructor
 * fixes the function target, and Create, registered for XML parsing, builds the node and calls
 * Init. Init adds the default terminals with their types and positions, then lays the node out.
 * While loading, AddParsedComponent swaps a default terminal for the parsed one with the same
 * identifier. BuildDfirNode produces the compiler node. GetTerminalAliases lazily builds a shared
 * identifier-to-name map from the public terminal name constants declared at the end of the class.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Represents an Analyze Statistics instance in a source model block diagram.</summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics")]
    public sealed class StatisticsSingleChannelNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Hides the base member of the same name. XmlElementName writes this value, and the parser
        /// attribute on Create uses the identical literal, so the two must stay equal for saved
        /// diagrams to load through Create.
        /// </summary>
        internal new const string ElementName = "StatisticsSingleChannel";

        /// <summary>
        /// Constructs a new instance of the StatisticsSingleChannelNode class.
        /// </summary>
        /// <remarks>
        /// Do not call this constructor to create a new StatisticsSingleChannelNode instance;
        /// use the CreateAndAdd methods on the BlockDiagram class.
        /// </remarks>
        public StatisticsSingleChannelNode()
        {
            // Assigned at construction, before Create calls Init. FunctionIdentifier below names
            // the same gvi with ":" separators instead of "::".
            Target = global::NationalInstruments.Core.QualifiedName.Parse("NI::Analysis::Statistics::Statistics (Wfm).gvi".NotLocalized());
        }

        /// <summary>
        /// Returns the XML element name used to persist the StatisticsSingleChannelNode instance.
        /// </summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get
            {
                // Uses the VI source model namespace, which is also the namespace given in the
                // parser attribute on Create.
                return global::System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parses the xml element into a StatisticsSingleChannelNode instance.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information used to create the StatisticsSingleChannelNode instance.</param>
        [global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("StatisticsSingleChannel", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static global::NationalInstruments.Analysis.SourceModel.StatisticsSingleChannelNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target before any terminal is created.
            var instance = new global::NationalInstruments.Analysis.SourceModel.StatisticsSingleChannelNode();
            // Init is protected, so this factory is the public way to get a node with its default
            // terminals.
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Parses the xml element into a StatisticsSingleChannel instance.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information used to create the StatisticsSingleChannelNode instance.</param>
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The signal input is a single double analog waveform. Identifier prefixes follow the
            // edge: L terminals at x 0, R at x 50, T at y 0 and B at y 50. For example, L0 is at
            // (0, 5) and B1 at (25, 50).
            var signalTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new global::NationalInstruments.Core.SMPoint(0.0f, 5.0f));
            // Every one of the ten terminals is marked Optional.
            signalTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(signalTerminal);
            // With a single waveform in, each statistic output is a scalar double.
            var meanTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "R0", new global::NationalInstruments.Core.SMPoint(50.0f, 5.0f));
            meanTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(meanTerminal);
            // Right-edge outputs are spaced 10 units apart: R0 at y 5, R1 at y 15 and R2 at y 25.
            var standardDeviationTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "R1", new global::NationalInstruments.Core.SMPoint(50.0f, 15.0f));
            standardDeviationTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(standardDeviationTerminal);
            var varianceTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "R2", new global::NationalInstruments.Core.SMPoint(50.0f, 25.0f));
            varianceTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(varianceTerminal);
            // The top edge holds T1 at x 25 and T2 at x 35, and the bottom edge uses the same x
            // values for B1 and B2.
            var medianTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "T1", new global::NationalInstruments.Core.SMPoint(25.0f, 0.0f));
            medianTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(medianTerminal);
            var rangeTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "B1", new global::NationalInstruments.Core.SMPoint(25.0f, 50.0f));
            rangeTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(rangeTerminal);
            // The error terminals share y 45, L4 on the left and R4 on the right, below the signal
            // and the right-edge statistics.
            var errorInTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new global::NationalInstruments.Core.SMPoint(0.0f, 45.0f));
            errorInTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(errorInTerminal);
            var modeTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Double, "T2", new global::NationalInstruments.Core.SMPoint(35.0f, 0.0f));
            modeTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(modeTerminal);
            var errorOutTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new global::NationalInstruments.Core.SMPoint(50.0f, 45.0f));
            errorOutTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(errorOutTerminal);
            // This is the one statistic output that is an array (1D double) rather than a scalar.
            var irqTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "B2", new global::NationalInstruments.Core.SMPoint(35.0f, 50.0f));
            irqTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(irqTerminal);

            // Called only after all ten terminals are added, so the layout sees the whole terminal
            // set.
            LayoutMethodCall(global::NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        /// <remarks>Handles the replacement of <see cref="NodeTerminal"/> instances on load.</remarks>
        protected override void AddParsedComponent(global::NationalInstruments.SourceModel.Element component)
        {
            // Components that are not terminals go straight to the base method.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching uses the identifier only, so a parsed terminal replaces the default
                // even if its type or position changed. FirstOrDefault removes at most one match.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // If no default terminal has the identifier, the parsed terminal is added as a new
                // one.
                if (existingTerminal != null)
                {
                    // The default is removed before the base method adds the parsed terminal, so
                    // the node ends with one terminal per identifier.
                    RemoveComponent(existingTerminal);
                }
            }

            // Every component, including a terminal that replaced a default, is handed to the base
            // method here.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler Dfir node for the StatisticsSingleChannel.
        /// </summary>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, global::NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compilation node from this source node and the terminal info, passing
            // null as the second constructor argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.StatisticsSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A static cache shared across instances. It stays null until the first GetTerminalAliases
        /// call fills it.
        /// </summary>
        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// useful for Dfir BuilderNode
        /// </summary>        
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Only the first call builds the table; later calls return the stored dictionary
                // as is.
                if (_terminalAliases == null)
                {
                    // The field is assigned before it is filled, so it is non-null from here, and
                    // later calls take the cached path.
                    _terminalAliases = new global::System.Collections.Generic.Dictionary<string, string>();
                    // The values are the public name constants at the end of the class, so editing
                    // a constant changes the alias too. Being compile-time constants, they are
                    // available even before any static field is initialized. For example, "R2"
                    // maps to VarianceTerminalName, "variance".
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["R0"] = MeanTerminalName;
                    _terminalAliases["R1"] = StandardDeviationTerminalName;
                    _terminalAliases["R2"] = VarianceTerminalName;
                    _terminalAliases["T1"] = MedianTerminalName;
                    _terminalAliases["B1"] = RangeTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T2"] = ModeTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    // B2, the 1D array output, maps to IQRTerminalName.
                    _terminalAliases["B2"] = IQRTerminalName;
                }

                // Returns the same shared dictionary on every call after the first.
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Names the same gvi as Target, but with ":" separators. Hides the base member of the same
        /// name, and its value is fixed when the class is initialized.
        /// </summary>
        internal static new readonly string FunctionIdentifier = "NI:Analysis:Statistics:Statistics (Wfm).gvi".NotLocalized();

        /// <summary>
        /// The name of the Signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// The name of the Mean terminal.
        /// </summary>
        public const string MeanTerminalName = "mean";

        /// <summary>
        /// The name of the Standard Deviation terminal.
        /// </summary>
        public const string StandardDeviationTerminalName = "standard deviation";

        /// <summary>
        /// The name of the Variance terminal.
        /// </summary>
        public const string VarianceTerminalName = "variance";

        /// <summary>
        /// The name of the Median terminal.
        /// </summary>
        public const string MedianTerminalName = "median";

        /// <summary>
        /// The name of the Range terminal.
        /// </summary>
        public const string RangeTerminalName = "range";

        /// <summary>
        /// The name of the Error In terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the Mode terminal.
        /// </summary>
        public const string ModeTerminalName = "mode";

        /// <summary>
        /// The name of the Error Out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the IQR terminal.
        /// </summary>
        public const string IQRTerminalName = "IQR";
    }
}
