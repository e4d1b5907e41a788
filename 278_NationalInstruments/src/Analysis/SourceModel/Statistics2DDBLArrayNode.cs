/*
 * Defines a block diagram node for a statistics function on a 2D double array, with a signal
 * input, an error input, seven statistic outputs and an error output. The constructor fixes the
 * function target. Create, used by the XML parser, builds the node and calls Init, which adds the
 * default terminals with their types and positions and then lays the node out. While loading,
 * AddParsedComponent swaps a default terminal for the parsed terminal with the same identifier.
 * BuildDfirNode wraps the node in its compiler node, and GetTerminalAliases lazily builds a shared
 * table mapping terminal identifiers to readable names.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Represents an Analyze Statistics instance in a source model block diagram.</summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics")]
    public sealed class Statistics2DDBLArrayNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Hides the base member of the same name. XmlElementName writes this string, and the
        /// parser attribute on Create is registered under the same literal, so the two must change
        /// together or saved diagrams will no longer reach Create.
        /// </summary>
        internal new const string ElementName = "Statistics2DDBLArray";
        /// <summary>
        /// Constructs a new instance of the Statistics2DDBLArrayNode class.
        /// </summary>
        /// <remarks>
        /// Do not call this constructor to create a new Statistics2DDBLArrayNode instance;
        /// use the CreateAndAdd methods on the BlockDiagram class.
        /// </remarks>
        public Statistics2DDBLArrayNode()
        {
            // Runs in the constructor, so the target is already set when Create goes on to call
            // Init. Uses "::" separators, where FunctionIdentifier below uses ":" for the same gvi
            // name.
            Target = global::NationalInstruments.Core.QualifiedName.Parse("NI::Analysis::Statistics::Statistics (2D DBL).gvi".NotLocalized());
        }
        /// <summary>
        /// Returns the XML element name used to persist the Statistics2DDBLArrayNode instance.
        /// </summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get
            {
                // Pairs the element name with the VI source model namespace, which is also the
                // namespace named by the parser attribute on Create.
                return global::System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        /// <summary>
        /// Parses the XML element into a Statistics2DDBLArrayNode instance.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information used to create the Statistics2DDBLArrayNode instance.</param>
        [global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("Statistics2DDBLArray", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static global::NationalInstruments.Analysis.SourceModel.Statistics2DDBLArrayNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor runs first, so Target is in place before any terminal is built.
            var instance = new global::NationalInstruments.Analysis.SourceModel.Statistics2DDBLArrayNode();
            // Init is protected, so this factory is the public path that gives a parsed node its
            // default terminals.
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Parses the XML element into a Statistics2DDBLArray instance.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information used to create the Statistics2DDBLArrayNode instance.</param>
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Each terminal identifier matches the edge the terminal sits on. L identifiers have x
            // 0, R identifiers x 50, T identifiers y 0 and B identifiers y 50. For example, this
            // input is L0 at (0, 5), and the mean output R0 is at (50, 5). AddParsedComponent
            // matches terminals by this identifier, and GetTerminalAliases uses it as the key.
            var signalTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "L0", new global::NationalInstruments.Core.SMPoint(0.0f, 5.0f));
            // Every terminal in this node, input or output, is marked Optional.
            signalTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(signalTerminal);
            // Each statistic output here is a 1D double array, one dimension fewer than the 2D
            // input.
            var meanTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new global::NationalInstruments.Core.SMPoint(50.0f, 5.0f));
            meanTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(meanTerminal);
            // The right-edge statistic outputs are 10 units apart: R0 at y 5, R1 at y 15 and R2 at
            // y 25.
            var standardDeviationTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R1", new global::NationalInstruments.Core.SMPoint(50.0f, 15.0f));
            standardDeviationTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(standardDeviationTerminal);
            var varianceTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R2", new global::NationalInstruments.Core.SMPoint(50.0f, 25.0f));
            varianceTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(varianceTerminal);
            // The top edge holds T1 at x 25 and T2 at x 35. The bottom edge mirrors this with B1
            // at x 25 and B2 at x 35.
            var medianTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "T1", new global::NationalInstruments.Core.SMPoint(25.0f, 0.0f));
            medianTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(medianTerminal);
            var rangeTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "B1", new global::NationalInstruments.Core.SMPoint(25.0f, 50.0f));
            rangeTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(rangeTerminal);
            // The error pair sits low on the sides, L4 at (0, 45) and R4 at (50, 45), below the
            // signal and the right-edge statistics.
            var errorInTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new global::NationalInstruments.Core.SMPoint(0.0f, 45.0f));
            errorInTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(errorInTerminal);
            var modeTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "T2", new global::NationalInstruments.Core.SMPoint(35.0f, 0.0f));
            modeTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(modeTerminal);
            var errorOutTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new global::NationalInstruments.Core.SMPoint(50.0f, 45.0f));
            errorOutTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(errorOutTerminal);
            // Unlike the other statistic outputs, this one is a 2D double array, the same type as
            // the signal input.
            var irqTerminal = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "B2", new global::NationalInstruments.Core.SMPoint(35.0f, 50.0f));
            irqTerminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(irqTerminal);

            // Called only after all ten terminals are added, so the layout is computed with the
            // full terminal set present.
            LayoutMethodCall(global::NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        /// <remarks>Handles the replacement of <see cref="NodeTerminal"/> instances on load.</remarks>
        protected override void AddParsedComponent(global::NationalInstruments.SourceModel.Element component)
        {
            // Components that are not terminals skip the replacement step and go straight to the
            // base method.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on identifier alone, so a parsed terminal replaces the default one even
                // if its data type or position differs. FirstOrDefault finds at most one match to
                // remove.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // If no default terminal has this identifier, the parsed terminal is simply added
                // alongside the rest.
                if (existingTerminal != null)
                {
                    // The default is removed before the base method adds the parsed one, which
                    // leaves a single terminal per identifier.
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler Dfir node for the Statistics2DDBLArray.
        /// </summary>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, global::NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Hands this source node and the terminal info to the compilation node, with null for
            // the second constructor argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.Statistics2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Shared by all instances of this class. It stays null until GetTerminalAliases first runs
        /// and then holds the identifier-to-name table.
        /// </summary>
        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// useful for Dfir BuilderNode
        /// </summary>        
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Concurrent first callers may each build a table. Every table has the same ten
                // entries, so whichever one is stored last is equivalent.
                if (_terminalAliases == null)
                {
                    // Built in a local first, so the shared field never refers to a partly filled
                    // table.
                    var aliases = new global::System.Collections.Generic.Dictionary<string, string>();
                    // The keys are the identifiers given in Init; for example, looking up "R1"
                    // yields "standard deviation".
                    aliases["L0"] = "signal";
                    aliases["R0"] = "mean";
                    aliases["R1"] = "standard deviation";
                    aliases["R2"] = "variance";
                    aliases["T1"] = "median";
                    aliases["B1"] = "range";
                    aliases["L4"] = "error in";
                    aliases["T2"] = "mode";
                    aliases["R4"] = "error out";
                    // B2, the only 2D array output, is named IQR.
                    aliases["B2"] = "IQR";
                    // Volatile.Write publishes the finished dictionary, so a thread that reads the
                    // field sees all ten entries.
                    global::System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }

                // After the first call this returns the same cached dictionary every time. Every
                // caller shares that one instance.
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Names the same gvi as Target, but with single-colon separators. Hides the base member of
        /// the same name.
        /// </summary>
        internal static new readonly string FunctionIdentifier = "NI:Analysis:Statistics:Statistics (2D DBL).gvi".NotLocalized();
    }
}
